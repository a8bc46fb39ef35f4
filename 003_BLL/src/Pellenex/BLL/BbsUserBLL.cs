/*
 * Renders a user ranking page into the HTTP response in the same three-stage way: a header whose
 * title depends on the action, one row per user read through BbsUserDAL, and a footer with the
 * pager markup returned by that call. One StringBuilder is filled, written and cleared for each
 * stage, so no output is repeated.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pellenex.DAL;
using Pellenex.Function;
using Pellenex.Interface;
using Pellenex.Model;

// ReSharper disable once CheckNamespace
namespace Pellenex.BLL
{
    /// <summary>
    ///     用户群管理
    /// </summary>
    public sealed class BbsUserBLL
    {
        /// <summary>
        ///     显示用户列表
        /// </summary>
        /// <param name="Action">操作名</param>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="PageSize">每页显示用户数</param>
        /// <param name="SizePerPage">分页显示按钮数</param>
        public static void Display(string Action, int CurrentPage, int PageSize, int SizePerPage)
        {
            var StrTitle = string.Empty;
            // New, Point and Coin select the heading; any other action is passed to Err.Deal, and
            // the title stays empty if that call returns.
            switch (Action)
            {
                case "New":
                    StrTitle = "最新注册用户排行";
                    break;

                case "Point":
                    StrTitle = "用户积分排行榜";
                    break;

                case "Coin":
                    StrTitle = "用户金币排行榜";
                    break;

                default:
                    Err.Deal("参数错误");
                    break;
            }

            var Sb = new StringBuilder();
            Sb.Append(Template.BbsUser1);
            Sb.Replace("{$Bbs_Name}", Forum.BbsName);
            Sb.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            Sb.Replace("{$Style_Path}", Forum.StylePath);
            Sb.Replace("{$Title}", StrTitle);
            HttpContext.Current.Response.Write(Sb.ToString());
            // Cleared so each row starts from a fresh copy of the row template.
            Sb.Remove(0, Sb.Length);

            var strPage = string.Empty;
            var userList = new ArrayList();
            using (var db = new DataBase())
            {
                // The DAL chooses the ranking order from the action, and the database object is
                // disposed once the list and strPage are read.
                userList = BbsUserDAL.ReadUserList(Action, CurrentPage, PageSize, SizePerPage, Forum.StylePath, out strPage, db);
            }
            foreach (UserInfo user in userList)
            {
                Sb.Append(Template.BbsUser2);
                Sb.Replace("{$Style_Path}", Forum.StylePath);
                Sb.Replace("{$ID}", user.ID.ToString());
                // Only the exact value 男 gets the boy icon; every other value, including empty or
                // null, falls through to the girl icon.
                if (user.Sex == "男")
                {
                    Sb.Replace("{$User_Sex}", "<img src=" + Forum.StylePath + "/boy.gif>");
                }
                else
                {
                    Sb.Replace("{$User_Sex}", "<img src=" + Forum.StylePath + "/girl.gif>");
                }
                // The user name passes through Filter.ReCode before it is inserted, while the
                // numeric and date fields use their default ToString formatting.
                Sb.Replace("{$User_Name}", Filter.ReCode(user.Name));
                Sb.Replace("{$User_Topic}", user.Topic.ToString());
                Sb.Replace("{$User_Reply}", user.Reply.ToString());
                Sb.Replace("{$User_LogTime}", user.LogTime.ToString());
                Sb.Replace("{$User_RegTime}", user.RegTime.ToString());
                Sb.Replace("{$User_Coin}", user.Coin.ToString());
                Sb.Replace("{$User_Point}", user.Point.ToString());
                HttpContext.Current.Response.Write(Sb.ToString());
                Sb.Remove(0, Sb.Length);
            }
            // The footer stage inserts the shared footer template and the pager HTML from the DAL
            // call.
            Sb.Append(Template.BbsUser3);
            Sb.Replace("{$Pellenex_Foot}", Template.Foot);
            Sb.Replace("{$Style_Path}", Forum.StylePath);
            Sb.Replace("{$BbsUser_Page}", strPage);
            HttpContext.Current.Response.Write(Sb.ToString());
        }
    }
}
