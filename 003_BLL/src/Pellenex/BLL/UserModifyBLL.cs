/*
 * Shows and saves the signed-in user's profile. Display loads the user by Session.ID, fills the
 * modify template with encoded profile values and the forum's picture limits, and writes it out.
 * ModifyUser trims the submitted text, saves it through UserModifyDAL and refreshes the avatar
 * held in Session. In integration mode it also forwards the change to an external user class
 * loaded by reflection.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public sealed class UserModifyBLL
    {
        public static void Display()
        {
            DataBase DB = new DataBase();
            Public.OnlineUpdate("正在修改个人资料", "User_Modify.aspx", "0", "0", DB);
            StringBuilder str = new StringBuilder();
            str.Append(Template.UserModify);
            str.Replace("{$Bbs_Name}", Forum.BbsName);
            str.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Pellenex_Foot}", Template.Foot);
            str.Replace("{$Max_PicWidth}", Forum.MaxPicWidth);
            str.Replace("{$Max_PicHeight}", Forum.MaxPicHeight);
            str.Replace("{$Face_UploadCoin}", Forum.FaceUploadCoin);
            UserInfo user = UserModifyDAL.ReadUserInfo(Session.ID, DB);
            // ReadUserInfo signals a missing user with ID 0; the connection is disposed before
            // Err.Deal reports it.
            if (user.ID != 0)
            {
                str.Replace("{$User_Name}", Filter.ReCode(Session.Name));
                str.Replace("{$User_Question}", Filter.ReCode(user.Question));
                str.Replace("{$User_Mail}", Filter.ReCode(user.Mail));
                str.Replace("{$User_Web}", Filter.ReCode(user.Web));
                str.Replace("{$User_QQ}", Filter.ReCode(user.QQ));
                str.Replace("{$User_Pic}", Filter.ReCode(user.Pic));
                // Only the exact value 男 checks the male option; any other stored value, including
                // empty, checks the female one.
                if (user.Sex == "男")
                {
                    str.Replace("{$Boy_Checked}", "checked");
                    str.Replace("{$Girl_Checked}", String.Empty);
                }
                else
                {
                    str.Replace("{$Boy_Checked}", String.Empty);
                    str.Replace("{$Girl_Checked}", "checked");
                }
                str.Replace("{$User_Sign}", Filter.ReCode(user.Sign));
                str.Replace("{$User_Ts}", Filter.ReCode(user.Ts));
                str.Replace("{$User_PicWidth}", user.PicWidth.ToString());
                str.Replace("{$User_PicHeight}", user.PicHeight.ToString());
            }
            else
            {
                DB.Dispose();
                Err.Deal("数据不存在");
            }
            HttpContext.Current.Response.Write(str.ToString());
            DB.Dispose();
        }
        /// <summary>
        /// 修改个人资料保存
        /// </summary>
        /// <param name="user">用户信息类</param>
        public static void ModifyUser(UserInfo user)
        {   
            // The ID is taken from Session.ID, not from the submitted object, so the save targets
            // the signed-in account.
            user.ID = Convert.ToInt32(Session.ID);
            // Ts is cut to its first 20 characters and Sign to its first 250, so a 300-character
            // signature keeps characters 0 to 249.
            if (user.Ts.Length > 20)
            {
                user.Ts = user.Ts.Substring(0, 20);
            }
            if (user.Sign.Length > 250)
            {
                user.Sign = user.Sign.Substring(0, 250);
            }
            using (DataBase DB = new DataBase())
            {
                UserModifyDAL.ModifyUser(user, DB);
            }
            // Session.Pic is refreshed so that later pages show the new avatar without a new
            // login.
            Session.Pic = user.Pic;
            //如果为整合则修改完成后自动调用修改接口
            if (System.Configuration.ConfigurationSettings.AppSettings["BbsType"].ToLower() == "interface")
            {
                try
                {
                    System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("PellenexUserClass");
                    Pellenex.Interface.IUser newUser = (Pellenex.Interface.IUser)myAssembly.CreateInstance("PellenexUserClass.OutUserClass");
                    newUser.outModify(user);
                }
                catch
                {
                    Script.Alert("资料已修改，但整合接口调用失败", "User_Modify.aspx");
                }
            }
            Script.Alert("修改成功", "User_Modify.aspx");
        }
    }
}
