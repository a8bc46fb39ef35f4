/*
 * Builds JavaScript that an outside page can include to list forum topics. BbsQuoteDAL returns up
 * to Num topics of the chosen Type for a board. Each topic becomes one document.write call holding
 * the List prefix and a link to Topic.aspx. The link shows the title cut to Length characters and,
 * when requested, the author and the add time.
 */
using System;
using System.Collections;
using System.Web;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
    /// <summary>
    /// 外部引用论坛业务逻辑
    /// </summary>
    public sealed class BbsQuoteBLL
    {
        /// <summary>
        /// 外部引用方法
        /// </summary>
        /// <param name="BoardID">版面编号</param>
        /// <param name="Num">读取数量</param>
        /// <param name="Length">字符长度</param>
        /// <param name="Type">读取方式 0：帖子 1：精华 2：置顶 3：置顶精华 4：最新加入</param>
        /// <param name="IsUser">是否显示发表人 0：隐藏 1：显示</param>
        /// <param name="IsTime">是否显示时间 0：隐藏 1：显示</param>
        /// <param name="BbsPath">论坛程序目录 开头不需要/ 结尾需要 可以为空</param>
        /// <param name="Target">目标窗口</param>
        /// <param name="List">列表样式 可以为空</param>
        /// <returns>html代码</returns>
        public static string Quote(int BoardID,int Num,int Length,int Type,int IsUser,int IsTime,string BbsPath,string Target,string List)
        {
            string outstr = string.Empty;
            ArrayList list = new ArrayList();
            using (DataBase data = new DataBase())
            {
                list = BbsQuoteDAL.Quote(BoardID, Num, Type, data);
            }
            foreach (TopicInfo topic in list)
            {
                topic.Title = Filter.ReCode(topic.Title);
                topic.Title = topic.Title.Replace("\"", "&quot;");
                // Adds a trailing slash to a non-empty path, so "bbs" becomes "bbs/" and the link
                // reads bbs/Topic.aspx. After the first topic the slash is present and the check
                // does nothing. An empty path leaves the link as plain Topic.aspx.
                if (BbsPath.Trim() != string.Empty && BbsPath.Substring(BbsPath.Length - 1, 1) != "/")
                {
                    BbsPath += "/";
                }
                outstr += "document.write(\"" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlAttributeEncode(List.Replace("\"", ""))) + "<a href=" + Uri.EscapeUriString(BbsPath) + "Topic.aspx?BoardID=" + topic.BoardID + "&TopicID=" + topic.ID + " target=" + HttpUtility.UrlEncode(Target) + ">";
                // The cut counts characters of the title after ReCode and quote replacement. With
                // Length 10, a 25-character title keeps its first 10 characters.
                if (topic.Title.Length > Length)
                {
                    topic.Title = topic.Title.Substring(0, Length);
                }
                outstr += HttpUtility.JavaScriptStringEncode(topic.Title) + "</a>";
                if (IsUser == 1)
                {
                    outstr += "&nbsp;-" + HttpUtility.JavaScriptStringEncode(Filter.ReCode(topic.AddUser));
                }
                if (IsTime == 1)
                {
                    outstr += "(" + topic.AddTime.ToString() + ")";
                }
                // Each entry ends with a line break and closes its own write call, giving one
                // script line per topic. With no topics the method returns an empty string.
                outstr += "<br>\");\n";
            }
            return outstr;
        }
    }
}
