/*
 * Renders a forum topic list page straight into the HTTP response in three template stages: a
 * header whose title depends on the action, one row per topic read through BbsTopicDAL, and a
 * footer carrying the pager markup that the same DAL call returns through an out parameter. A
 * single StringBuilder is reused for every stage. Each time it is filled from a template, has its
 * placeholders replaced, is written out and is then emptied, so each write carries only its own
 * stage.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pellenex.DAL;
using Pellenex.Enum;
using Pellenex.Function;
using Pellenex.Interface;
using Pellenex.Model;

// ReSharper disable once CheckNamespace
namespace Pellenex.BLL
{
    /// <summary>
    ///     贴子管理
    /// </summary>
    public sealed class BbsTopicBLL
    {
        /// <summary>
        ///     显示贴子列表
        /// </summary>
        /// <param name="Action">操作名</param>
        /// <param name="BoardID">版面ID</param>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="PageSize">每页显示贴子数</param>
        /// <param name="SizePerPage">分页显示按钮数</param>
        public static void Display(string Action, int BoardID, int CurrentPage, int PageSize, int SizePerPage)
        {
            var StrTitle = string.Empty;
            // Maps the action to the heading that replaces {$Title}; any action other than New,
            // Hot or Good goes to Err.Deal, and the title stays empty if that call returns.
            switch (Action)
            {
                case "New":
                    StrTitle = "最新贴子";
                    break;

                case "Hot":
                    StrTitle = "热门贴子";
                    break;

                case "Good":
                    StrTitle = "精华区";
                    break;

                default:
                    Err.Deal("参数错误");
                    break;
            }
            var Sb = new StringBuilder();
            Sb.Append(Template.BbsTopic1);
            Sb.Replace("{$Bbs_Name}", Forum.BbsName);
            Sb.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            Sb.Replace("{$Style_Path}", Forum.StylePath);
            Sb.Replace("{$Title}", StrTitle);
            HttpContext.Current.Response.Write(Sb.ToString());
            // Emptied so the row template appended next is the only text in the buffer; without
            // this the header would be written again with every row.
            Sb.Remove(0, Sb.Length);

            var strPage = string.Empty;
            var topicList = new ArrayList();
            using (var db = new DataBase())
            {
                // The database object is disposed as soon as the topic list and the pager HTML in
                // strPage are read, before any row is built.
                topicList = BbsTopicDAL.ReadTopicList(Action, BoardID, CurrentPage, PageSize, SizePerPage, Forum.StylePath, out strPage, db);
            }

            var strPic = string.Empty;
            foreach (TopicInfo topic in topicList)
            {
                Sb.Append(Template.BbsTopic2);
                Sb.Replace("{$Style_Path}", Forum.StylePath);
                Sb.Replace("{$ID}", topic.ID.ToString());
                Sb.Replace("{$Topic_AddUser}", Filter.ReCode(topic.AddUser));
                Sb.Replace("{$Topic_Click}", topic.Click.ToString());
                Sb.Replace("{$Topic_Reply}", topic.Reply.ToString());
                Sb.Replace("{$Topic_LastReplyUser}", Filter.ReCode(topic.LastReplyUser));
                Sb.Replace("{$Topic_LastReplyTime}", topic.LastReplyTime.ToString());
                //设置图标
                if (topic.Reply > 10)
                {
                    strPic = Forum.StylePath + "/topic_hot.gif";
                }
                else
                {
                    strPic = Forum.StylePath + "/topic_normal.gif";
                }
                // The title is rebuilt as a link to Topic.aspx carrying the board and topic IDs,
                // and good topics also get the good badge after the link.
                if (topic.IsGood)
                {
                    topic.Title = "<a href=Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + ">" + topic.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                    strPic = Forum.StylePath + "/topic_good.gif";
                }
                else
                {
                    topic.Title = "<a href=Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + ">" + topic.Title + "</a>";
                }
                if (topic.VoteNum != 0)
                {
                    strPic = Forum.StylePath + "/topic_vote.gif";
                }
                if (topic.IsLock)
                {
                    strPic = Forum.StylePath + "/topic_lock.gif";
                }
                // Adds the new badge only when the topic was added on today's calendar date,
                // comparing year, month and day in turn.
                if (topic.AddTime.Year == DateTime.Now.Year)
                {
                    if (topic.AddTime.Month == DateTime.Now.Month)
                    {
                        if (topic.AddTime.Day == DateTime.Now.Day)
                        {
                            topic.Title = topic.Title + "&nbsp;&nbsp;<img src=" + Forum.StylePath + "/new.gif align=absmiddle>";
                        }
                    }
                }
                Sb.Replace("{$Topic_Pic}", strPic);
                Sb.Replace("{$Topic_Title}", topic.Title);
                // The per-row page links come from PageLead and are built from the topic's reply
                // count.
                Sb.Replace("{$Topic_Page}", PageLead.GetFollowPage(topic.BoardID, topic.ID, topic.Reply, 10, Forum.StylePath));
                HttpContext.Current.Response.Write(Sb.ToString());
                Sb.Remove(0, Sb.Length);
            }
            // The footer stage fills in the pager HTML obtained from the DAL call.
            Sb.Append(Template.BbsTopic3);
            Sb.Replace("{$Style_Path}", Forum.StylePath);
            Sb.Replace("{$Pellenex_Foot}", Template.Foot);
            Sb.Replace("{$BbsTopic_Page}", strPage);
            HttpContext.Current.Response.Write(Sb.ToString());
        }
    }
}
