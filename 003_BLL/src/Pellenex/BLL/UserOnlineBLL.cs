/*
 * Lists the users currently online for a board. It checks the ViewOnlineList power, writes the
 * header with the board title, then one row per OnlineInfo from UserOnlineDAL, then a footer with
 * the pager text. Last, it records the viewer's own position in the online list and releases the
 * connection.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using Pellenex.DAL;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.BLL
{
    public sealed class UserOnlineBLL
    {
        public static void Display(int BoardID, int CurrentPage, int PageSize, int SizePerPage)
        {
            if (!Public.CheckPower(Session.Power, Pellenex.Enum.Power.ViewOnlineList))
            {
                Script.Alert("没有权限");
            }
            StringBuilder str = new StringBuilder();
            str.Append(Template.UserOnline1);
            str.Replace("{$Bbs_Name}", Forum.BbsName);
            str.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            str.Replace("{$Style_Path}", Forum.StylePath);
            DataBase DB = new DataBase();
            string BoardTitle = UserOnlineDAL.ReadBoardTitle(BoardID, DB);
            // The board title is used twice: with a trailing separator in the heading, and with a
            // fixed suffix as the page title.
            str.Replace("{$Board_Title}", (BoardTitle + "--"));
            str.Replace("{$Title}", (BoardTitle + "--在线用户列表"));
            HttpContext.Current.Response.Write(str.ToString());
            str.Remove(0, str.Length);
            string OnlinePage = String.Empty;
            ArrayList OnlineList = UserOnlineDAL.ReadOnlineList(BoardID, CurrentPage, PageSize, SizePerPage, Forum.StylePath, out OnlinePage, DB);

            foreach (OnlineInfo onlineUser in OnlineList)
            {
                str.Append(Template.UserOnline2);
                str.Replace("{$Style_Path}", Forum.StylePath);
                // Guests, recorded under the name 访客, are shown as plain text. Other names become
                // links to User_Info.aspx, URL-encoded in the query string and passed through
                // Filter.ReCode for the visible text.
                if (onlineUser.Name == "访客") {
                    str.Replace("{$User_Name}", "访客");
                }
                else
                {
                    str.Replace("{$User_Name}", ("<a href=User_Info.aspx?Name=" + HttpUtility.UrlEncode(onlineUser.Name) + ">" + Filter.ReCode(onlineUser.Name) + "</a>"));
                }
                str.Replace("{$User_Possition}", onlineUser.Possition);
                str.Replace("{$User_Link}", onlineUser.Link);
                str.Replace("{$User_ActiveTime}", onlineUser.ActiveTime.ToString());
                // The IP column is filled only for viewers holding ViewOnlineUserIP; for everyone
                // else the placeholder becomes an empty string.
                if (!Public.CheckPower(Session.Power, Pellenex.Enum.Power.ViewOnlineUserIP))
                {
                    str.Replace("{$User_IP}", String.Empty);
                }
                else
                {
                    str.Replace("{$User_IP}", onlineUser.IP);
                }
                HttpContext.Current.Response.Write(str.ToString());
                str.Remove(0, str.Length);
            }
            str.Append(Template.UserOnline3);
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$UserOnline_Page}", OnlinePage);
            str.Replace("{$Pellenex_Foot}", Template.Foot);
            HttpContext.Current.Response.Write(str.ToString());
            // The viewer's entry is updated after the list was read and written, so the list shown
            // does not include this visit's update.
            Public.OnlineUpdate("正在查看在线用户列表", ("User_Online.aspx?BoardID=" + BoardID.ToString()), "0", "0",DB);
            DB.Dispose();
        }
    }
}
