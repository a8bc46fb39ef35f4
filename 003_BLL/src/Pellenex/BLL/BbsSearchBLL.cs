/*
 * Renders the forum search form and the search results page by filling placeholders in Template
 * strings and writing them straight to the current HTTP response. Results are sent in three parts:
 * the header from BbsSearchResult1, then one BbsSearchResult2 row for each topic returned by
 * BbsSearchDAL, then BbsSearchResult3 with the pager text that the DAL call filled. One
 * StringBuilder is emptied after each write and reused, so each part is sent as soon as it is
 * built.
 */
using System.Text;
using System.Collections;
using System.Web;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
    /// <summary>
    /// 搜索功能
    /// </summary>
    public sealed class BbsSearchBLL
    {
        /// <summary>
        /// 显示搜索页
        /// </summary>
        public static void Display()
        {
            // Runs before any template text is built or written.
            Public.CheckIP();
            StringBuilder str = new StringBuilder();
            str.Append(Template.BbsSearch);
            str.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
            str.Replace("{$Bbs_Name}",Forum.BbsName);
            str.Replace("{$Style_Path}",Forum.StylePath);
            str.Replace("{$Board_List}",Forum.BoardNoSelect);
            str.Replace("{$Pellenex_Foot}",Template.Foot);
            HttpContext.Current.Response.Write(str.ToString());
        }

        /// <summary>
        /// 返回搜索结果
        /// </summary>
        /// <param name="KeyWord">关键字</param>
        /// <param name="SearchType">搜索类型</param>
        /// <param name="BoardID">版面编号</param>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="PageSize">分页量</param>
        /// <param name="SizePerPage">每页行数</param>
        public static void ReturnSearch(string KeyWord,string SearchType,int BoardID,int CurrentPage,int PageSize,int SizePerPage)
        {
            StringBuilder str = new StringBuilder();
            str.Append(Template.BbsSearchResult1);
            str.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
            str.Replace("{$Bbs_Name}",Forum.BbsName);
            str.Replace("{$Style_Path}",Forum.StylePath);
            HttpContext.Current.Response.Write(str.ToString());
            // Empties the buffer so it can hold the first row. Without this, the header would be
            // written a second time with that row.
            str.Remove(0,str.Length);
            string PageString = string.Empty;
            ArrayList list = new ArrayList();
            using (DataBase data = new DataBase())
            {
                // The keyword passes through Filter.SafeCode before it reaches the DAL. PageString
                // is set by this call and is used only in the footer.
                list = BbsSearchDAL.ReturnSearch(Filter.SafeCode(KeyWord), SearchType, BoardID, CurrentPage, PageSize, SizePerPage, Forum.StylePath, out PageString, data);
            }
            string TopicPic = string.Empty;
            foreach (TopicInfo topic in list)
            {
                str.Append(Template.BbsSearchResult2);
                str.Replace("{$Style_Path}",Forum.StylePath);
                str.Replace("{$ID}",topic.ID.ToString());
                str.Replace("{$Topic_AddUser}",Filter.ReCode(topic.AddUser));
                str.Replace("{$Topic_Click}",topic.Click.ToString());
                str.Replace("{$Topic_Reply}",topic.Reply.ToString());
                str.Replace("{$Topic_LastReplyUser}",Filter.ReCode(topic.LastReplyUser));
                str.Replace("{$Topic_LastReplyTime}",topic.LastReplyTime.ToString());
                // The icon is chosen in steps, and each later match overwrites the earlier one:
                // reply count first, then good, vote and lock. A topic with 15 replies that is
                // both good and locked shows topic_lock.gif. A topic with 5 replies and no flags
                // shows topic_normal.gif.
                if (topic.Reply > 10)
			    {
                    TopicPic = Forum.StylePath + "/topic_hot.gif";
			    }
			    else
			    {
                    TopicPic = Forum.StylePath + "/topic_normal.gif";
			    }
                if (topic.IsGood)
                {
                    topic.Title = "<a href=Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + ">" + topic.Title + "</a>&nbsp;&nbsp;<img src='" + Forum.StylePath + "/good.gif' border=0>";
                    TopicPic = Forum.StylePath + "/topic_good.gif";
                }
                else
                {
                    topic.Title = "<a href=Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + ">" + topic.Title + "</a>";
                }
                if (topic.VoteNum != 0)
                {
                    TopicPic = Forum.StylePath + "/topic_vote.gif";
                }
                if(topic.IsLock) 
                {
                    TopicPic = Forum.StylePath + "/topic_lock.gif";
                }
                // Compares year, month and day with the server clock, so any topic added earlier
                // today gets the new icon whatever the hour.
                if(topic.AddTime.Year == System.DateTime.Now.Year && topic.AddTime.Month == System.DateTime.Now.Month && topic.AddTime.Day == System.DateTime.Now.Day)
                {
                    topic.Title += "&nbsp;&nbsp;<img src=" + Forum.StylePath + "/new.gif align=absmiddle>";
                }
                str.Replace("{$Topic_Pic}",TopicPic);
                str.Replace("{$Topic_Title}",topic.Title);
                // Passes 10 as the posts per page for the topic's own page links, separate from
                // the search PageSize.
                str.Replace("{$Topic_Page}",PageLead.GetFollowPage(topic.BoardID,topic.ID,topic.Reply,10,Forum.StylePath));
                HttpContext.Current.Response.Write(str.ToString());
                str.Remove(0,str.Length);
            }
            // When there are no results, a single no-data row spanning six columns sits between
            // the header and the footer.
            if (list.Count < 1)
            {
                HttpContext.Current.Response.Write("<tr><td align=center colspan=6><b><font color=red>没有数据</font></b></td></tr>");
            }            
            str.Append(Template.BbsSearchResult3);	
            str.Replace("{$Style_Path}",Forum.StylePath);
            str.Replace("{$Pellenex_Foot}",Template.Foot);
            str.Replace("{$SearchResult_Page}",PageString);
            HttpContext.Current.Response.Write(str.ToString());      
        }
    }
}
