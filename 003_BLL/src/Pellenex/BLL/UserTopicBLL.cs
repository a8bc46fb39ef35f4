/*
 * Lists the topics started by one user, defaulting to the signed-in user when no name is given. It
 * writes a header, then one row per TopicInfo from UserTopicDAL with an icon, a linked title and
 * per-topic page links. It then records the viewer's position and writes the footer with the pager
 * text.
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
    public sealed class UserTopicBLL
    {
        public static void Display(int CurrentPage, int PageSize, int SizePerPage, string UserName)
        {
            // Only an exact empty string falls back to the current user, whose name goes through
            // Filter.SafeCode before being passed to the DAL.
            if (UserName == String.Empty)
            {
                UserName = Filter.SafeCode(Session.Name);
            }
            StringBuilder str = new StringBuilder();
            str.Append(Template.UserTopic1);
            str.Replace("{$Bbs_Name}", Forum.BbsName);
            str.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$User_Name}", Filter.ReCode(UserName));
            HttpContext.Current.Response.Write(str.ToString());
            str.Remove(0, str.Length);
            DataBase DB = new DataBase();
            string TopicPage = String.Empty;
            ArrayList TopicList = UserTopicDAL.ReadTopicList(CurrentPage, PageSize, SizePerPage, Forum.StylePath, UserName, out TopicPage, DB);
            string TopicLogo = String.Empty;
            foreach (TopicInfo topic in TopicList)
            {
                str.Append(Template.UserTopic2);
                str.Replace("{$Style_Path}", Forum.StylePath);
                str.Replace("{$ID}", topic.ID.ToString());
                str.Replace("{$Topic_AddUser}", Filter.ReCode(topic.AddUser));
                str.Replace("{$Topic_Click}", topic.Click.ToString());
                str.Replace("{$Topic_Reply}", topic.Reply.ToString());
                str.Replace("{$Topic_LastReplyUser}", Filter.ReCode(topic.LastReplyUser));
                str.Replace("{$Topic_LastReplyTime}", topic.LastReplyTime.ToString());
                // The icon is chosen by overwriting in order, so the last matching rule wins: hot
                // (more than 10 replies) or normal, then good, then vote, then lock. For example,
                // 15 replies with IsGood and VoteNum 3 and no lock gives topic_vote.gif, while any
                // locked topic shows topic_lock.gif.
                if (topic.Reply > 10)
                {
                    TopicLogo = Forum.StylePath + "/topic_hot.gif";
                }
                else
                {
                    TopicLogo = Forum.StylePath + "/topic_normal.gif";
                }
                if (topic.IsGood)
                {
                    // Title is rewritten in place as a link to Topic.aspx carrying the board and
                    // topic IDs; good topics also get the good.gif marker after the link.
                    topic.Title = "<a href=Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + ">" + topic.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                    TopicLogo = Forum.StylePath + "/topic_good.gif";
                }
                else
                {
                    topic.Title = "<a href=Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + ">" + topic.Title + "</a>";
                }
                if (topic.VoteNum != 0)
                {
                    TopicLogo = Forum.StylePath + "/topic_vote.gif";
                }
                if (topic.IsLock)
                {
                    TopicLogo = Forum.StylePath + "/topic_lock.gif";
                }
                // A topic whose year, month and day match the server's current date gets the
                // new.gif marker appended.
                if (topic.AddTime.Year == DateTime.Now.Year && topic.AddTime.Month == DateTime.Now.Month && topic.AddTime.Day == DateTime.Now.Day)
                {
                    topic.Title = topic.Title + "&nbsp;&nbsp;<img src=" + Forum.StylePath + "/new.gif align=absmiddle>";
                }
                str.Replace("{$Topic_Pic}", TopicLogo);
                // The value placed here is the HTML built above, passed through Filter.ReCode as a
                // whole.
                str.Replace("{$Topic_Title}", Filter.ReCode(topic.Title));
                // Page links for each topic are built with 10 replies per page.
                str.Replace("{$Topic_Page}", PageLead.GetFollowPage(topic.BoardID, topic.ID, topic.Reply, 10, Forum.StylePath));
                HttpContext.Current.Response.Write(str.ToString());
                str.Remove(0, str.Length);
            }
            // The position is recorded before the footer is written, on the same connection that
            // is disposed at the end.
            Public.OnlineUpdate(("正在查看下面用户发表的主题" + Filter.ReCode(UserName)), ("User_Topic.aspx?Name=" + Filter.ReCode(UserName)), "0", "0", DB);
            str.Append(Template.UserTopic3);
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Pellenex_Foot}", Template.Foot);
            str.Replace("{$UserTopic_Page}", TopicPage);
            HttpContext.Current.Response.Write(str.ToString());
            DB.Dispose();
        }
    }
}
