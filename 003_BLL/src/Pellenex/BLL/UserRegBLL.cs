/*
 * Shows the registration form and saves new accounts, with both methods gated by Forum.IsUserReg.
 * RegSave rejects taken names, sets the confirmation flag from forum settings and stores the user
 * through UserRegDAL, then updates the cached member counters. An account awaiting approval is
 * signed out. A confirmed one gets the login cookie, and in integration mode an external user
 * class is notified.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class UserRegBLL
    {
        public static void Display()
        {
            if (!Forum.IsUserReg)
            {
                Err.Deal("当前论坛设置不允许注册新用户");
            }
            using (DataBase DB = new DataBase())
            {
                Public.OnlineUpdate("正在注册新用户", "User_Reg.aspx", "0", "0", DB);
            }
            StringBuilder str = new StringBuilder();
            str.Append(Template.UserReg);
            str.Replace("{$Bbs_Name}", Forum.BbsName);
            str.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Pellenex_Foot}", Template.Foot);
            HttpContext.Current.Response.Write(str.ToString());
            str.Remove(0, str.Length);
        }
        /// <summary>
        /// 注册保存
        /// </summary>
        /// <param name="user">用户信息类</param>
        public static void RegSave(UserInfo user)
        {
            // The setting is checked again on save, so a post that skips Display meets the same
            // rule.
            if (!Forum.IsUserReg)
            {
                Err.Deal("当前论坛设置不允许注册新用户");
            }
            DataBase DB = new DataBase();
            // CheckUser returns true when the name is already taken.
            if (UserRegDAL.CheckUser(user.Name, DB))
            {
                DB.Dispose();
                Script.Alert("此用户名已经存在，请重新注册");
            }
            // UserNeedConfirm 1 stores the account as unconfirmed (IsConfirm 0); any other value
            // confirms it at once.
            if (Forum.UserNeedConfirm == 1)
            {
                user.IsConfirm = 0;
            }
            else
            {
                user.IsConfirm = 1;
            }
            // RegSave returns the new ID, with 0 meaning failure. The user is passed by ref, so
            // values it sets are the ones used below for the cookie and the integration call.
            int UserID = UserRegDAL.RegSave(ref user, DB);
            DB.Dispose();
            if (UserID == 0)
            {
                Script.Alert("注册失败，请重新注册");
            }
            else
            {
                // The counters are kept as strings, so each is parsed, incremented and written
                // back under CacheLock to stop concurrent registrations losing a count. For
                // example, UserBoy 41 becomes 42, and TotalUser rises by one as well. Any Sex
                // other than 男 is counted in UserGirl.
                lock (Forum.CacheLock)
                {
                    if (user.Sex == "男")
                    {
                        Forum.UserBoy = (Convert.ToInt32(Forum.UserBoy) + 1).ToString();
                    }
                    else
                    {
                        Forum.UserGirl = (Convert.ToInt32(Forum.UserGirl) + 1).ToString();
                    }
                    Forum.TotalUser = (Convert.ToInt32(Forum.TotalUser) + 1).ToString();
                }
                Forum.NewUser = Filter.ReCode(user.Name);
                // An account awaiting approval has its session and cookie values cleared, so
                // registering does not sign it in.
                if (user.IsConfirm == 0)
                {
                    HttpContext.Current.Session.Abandon();
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserName"] = String.Empty;
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserPass"] = String.Empty;
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserCode"] = String.Empty;
                    HttpContext.Current.Response.Cookies["Pellenex"]["IPUserCode"] = String.Empty;
                    Err.Deal("你的用户名需要审核，请等待审核通过");
                }
                else
                {
                    // The cookie gets the raw name and whatever Pass holds after RegSave; no
                    // expiry is set here, unlike at login.
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserName"] = user.Name;
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserPass"] = user.Pass;
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserCode"] = Session.UserCode;
                    HttpContext.Current.Response.Cookies["Pellenex"]["IPUserCode"] = Session.IPUserCode;
                    //如果为整合则修改完成后自动调用注册接口
                    if (System.Configuration.ConfigurationSettings.AppSettings["BbsType"].ToLower() == "interface")
                    {
                        // Any failure loading PellenexUserClass or inside outAdd is caught and
                        // reported, after the account already exists.
                        try
                        {
                            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("PellenexUserClass");
                            Pellenex.Interface.IUser newUser = (Pellenex.Interface.IUser)myAssembly.CreateInstance("PellenexUserClass.OutUserClass");
                            newUser.outAdd(user);
                        }
                        catch
                        {
                            Script.Alert("注册成功，但整合接口调用失败", "Index.aspx");
                        }
                    }
                    Script.Alert("注册成功", "Index.aspx");
                }
            }
        }
    }
}
