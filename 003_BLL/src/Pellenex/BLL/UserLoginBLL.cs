/*
 * Handles the login page and the login post. Display clears the current session, records the
 * visitor as logging in, and writes the login template with the return URL filled in. Check
 * verifies the one-time verification code and hashes the password, then asks UserLoginDAL to match
 * the user. On a match it copies the user's profile, level and limits into the Session class,
 * writes the Pellenex login cookie and redirects to the requested page or to Index.aspx. Failures
 * are reported through Script.Alert, mostly pointing back to User_Login.aspx, or through Err.Deal.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public sealed class UserLoginBLL
    {
        public static void Display(string FromURL)
        {
            Public.GetAD();
            // Abandoning the session before rendering signs out whoever is logged in, so the form
            // starts a fresh login.
            HttpContext.Current.Session.Abandon();
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            using (DataBase DB = new DataBase())
            {
                // The connection is opened only for the online-list update and is released at the
                // end of the using block, before the template is built.
                Public.OnlineUpdate("正在登录论坛", "User_Login.aspx", "0", "0", DB);
            }
            str.Append(Template.UserLogin);
            str.Replace("{$Bbs_Name}", Forum.BbsName);
            str.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Pellenex_Foot}", Template.Foot);
            // The return URL is HTML-attribute encoded because it is placed inside an attribute of
            // the login form; Check checks it again before redirecting.
            str.Replace("{$URL}", HttpUtility.HtmlAttributeEncode(FromURL));
            HttpContext.Current.Response.Write(str.ToString());
        }
        public static void Check(Model.UserInfo user, string UserCode, string UserCookies, string URL)
        {
            // The expected code is kept in the ASP.NET session under PellenexCode. A missing entry
            // is reported with the same message as a wrong code.
            if (HttpContext.Current.Session["PellenexCode"] == null)
            {
                Script.Alert("验证码错误", "User_Login.aspx");
            }
            else
            {
                if (HttpContext.Current.Session["PellenexCode"].ToString() != UserCode)
                {
                    Script.Alert("验证码错误", "User_Login.aspx");
                }
            }
            // The stored code is cleared whatever the outcome, so each generated code can be
            // compared only once.
            HttpContext.Current.Session["PellenexCode"] = null;
            if (user.Name == String.Empty || user.Pass == String.Empty)
            {
                Script.Alert("参数错误", "User_Login.aspx");
            }
            else
            {
                // MD5 yields 32 hex characters, and Substring(8, 16) keeps the middle 16
                // (characters 8 to 23), lower-cased. This 16-character value is what the DAL
                // compares and what is later written to the UserPass cookie.
                user.Pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(user.Pass, "MD5").Substring(8, 16).ToLower();
                user.LogIP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                DataBase DB = new DataBase();
                // The user is passed by ref, and on a match the DAL fills in the profile fields
                // copied below. The connection is not in a using block, so each branch disposes it
                // itself.
                if (UserLoginDAL.Check(ref user, Forum.LoginCoin, Forum.LoginPoint, DB))
                {
                    // An unconfirmed or locked account has its session and cookie values blanked
                    // before the error is raised. When both conditions apply, the lock message
                    // comes first.
                    if (user.IsConfirm == 0 || user.IsLock)
                    {
                        HttpContext.Current.Session.Abandon();
                        HttpContext.Current.Response.Cookies["Pellenex"]["UserName"] = String.Empty;
                        HttpContext.Current.Response.Cookies["Pellenex"]["UserPass"] = String.Empty;
                        HttpContext.Current.Response.Cookies["Pellenex"]["UserCode"] = String.Empty;
                        HttpContext.Current.Response.Cookies["Pellenex"]["IPUserCode"] = String.Empty;
                        if (user.IsLock)
                        {
                            Err.Deal("你的用户名为锁定状态，无法登录论坛");
                        }
                        if (user.IsConfirm == 0)
                        {
                            Err.Deal("你的用户名需要审核，请等待审核通过");
                        }
                    }
                    Session.ID = user.ID.ToString();
                    Session.Name = Filter.ReCode(user.Name);
                    Session.Sex = user.Sex;
                    Session.Point = user.Point.ToString();
                    Session.Topic = user.Topic.ToString();
                    Session.Coin = user.Coin.ToString();
                    Session.Pic = user.Pic;
                    Session.RegTime = user.RegTime.ToString();
                    Session.Level = user.Level;
                    Session.Power = user.Power;
                    Session.AllowUploadNum = user.AllowUploadNum;
                    Session.AllowUploadSize = user.AllowUploadSize;
                    Session.TopicEditDay = user.TopicEditDay;
                    Session.ReplyEditDay = user.ReplyEditDay;
                    Session.TopicDelDay = user.TopicDelDay;
                    Session.ReplyDelDay = user.ReplyDelDay;
                    Session.GroupID = user.GroupID;
                    Session.GroupType = user.GroupType;
                    //管理级别
                    if (Session.Level == "管理员")
                    {
                        Session.GroupPic = Forum.AdminPic;
                        Session.UserOrder = "1";
                    }
                    if (Session.Level == "超级版主")
                    {
                        Session.GroupPic = Forum.SuperMasterPic;
                        Session.UserOrder = "2";
                    }
                    if (Session.Level == "版主")
                    {
                        Session.GroupPic = Forum.MasterPic;
                        Session.UserOrder = "3";
                    }
                    if (Session.Level == "论坛贵宾")
                    {
                        Session.GroupPic = Forum.HonourPic;
                        Session.UserOrder = "4";
                    }
                    //用户组类型
                    if (Session.GroupType == 3)
                    {
                        Session.GroupPic = Forum.OtherPic;
                        Session.UserOrder = "5";
                    }
                    if (Session.GroupType == 2)
                    {
                        Session.GroupPic = Forum.RegPic;
                        Session.UserOrder = "6";
                    }
                    //Cookies
                    HttpContext.Current.Response.Cookies["Pellenex"].Value = "Pellenex";
                    // 1 and 7 are days, 30 is one month and 360 is one year. Any other value
                    // leaves Expires unset, so the browser keeps the cookie only for its session.
                    if (UserCookies == "1")
                    {
                        HttpContext.Current.Response.Cookies["Pellenex"].Expires = DateTime.Now.AddDays(1);
                    }
                    if (UserCookies == "7")
                    {
                        HttpContext.Current.Response.Cookies["Pellenex"].Expires = DateTime.Now.AddDays(7);
                    }
                    if (UserCookies == "30")
                    {
                        HttpContext.Current.Response.Cookies["Pellenex"].Expires = DateTime.Now.AddMonths(1);
                    }
                    if (UserCookies == "360")
                    {
                        HttpContext.Current.Response.Cookies["Pellenex"].Expires = DateTime.Now.AddYears(1);
                    }
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserName"] = Filter.ReCode(user.Name);
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserPass"] = user.Pass;
                    // UserCode and IPUserCode are taken from the Session class, not computed here.
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserCode"] = Session.UserCode;
                    HttpContext.Current.Response.Cookies["Pellenex"]["IPUserCode"] = Session.IPUserCode;
                    //判断从外部链接登陆，或者链接指向本论坛以外的地址
                    Uri to;
                    // The target falls back to Index.aspx in three cases: it names the login,
                    // registration, reply or error pages; it cannot be resolved against the
                    // current request URL; or it resolves to a different host and port. A relative
                    // value such as Topic.aspx?TopicID=5 resolves to the current host and is kept.
                    if (URL.ToLower().IndexOf("user_login.aspx") > -1 || URL.ToLower().IndexOf("user_reg.aspx") > -1 || URL.ToLower().IndexOf("topic_reply.aspx") > -1 || URL.ToLower().IndexOf("error.aspx") > -1
                        || !Uri.TryCreate(HttpContext.Current.Request.Url, URL, out to) || to.Authority != HttpContext.Current.Request.Url.Authority)
                    {
                        URL = "Index.aspx";
                    }
                    // The connection is disposed before Redirect because Response.Redirect(string)
                    // ends the response, and code after it does not run.
                    DB.Dispose();
                    HttpContext.Current.Response.Redirect(URL);
                }
                else
                {
                    DB.Dispose();
                    Script.Alert("登录失败，用户名或者密码错误", "User_Login.aspx");
                }
            }
        }
    }
}
