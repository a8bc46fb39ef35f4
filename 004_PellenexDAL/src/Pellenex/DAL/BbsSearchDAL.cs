/*
 * Runs a paged topic search that matches the keyword with Like against either topic titles or
 * author names, optionally within one board, and keeps only topics whose delete flag is 0. A
 * PagerClass is set up with the table, columns, sort and filter. Its reader is turned into a list
 * of TopicInfo objects. Once that reader has been closed, the same pager produces the paging
 * string that is handed back through the out parameter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Pellenex.Function ;
using Pellenex.Model ;

namespace Pellenex.DAL
{
	/// <summary>
	/// 搜索DAL
	/// </summary>
	public sealed class BbsSearchDAL
	{
        #region 论坛搜索函数

        /// <summary>
        /// 搜索主题--管理
        /// </summary>
        /// <param name="KeyWord">关键字</param>
        /// <param name="SearchType">搜索类型</param>
        /// <param name="BoardID">版块ID</param>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="SizePerPage">每页大小</param>
        /// <param name="StylePath">模板路径</param>
        /// <param name="PageString">分页</param>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static System.Collections.ArrayList ReturnSearch(string KeyWord, string SearchType, int BoardID, int CurrentPage, int PageSize, int SizePerPage, string StylePath, out string PageString, DataBase db)
        {
            PagerClass p = new PagerClass();
            p.TableName = "Pellenex_Topic";
            p.Fields = "ID,Topic_BoardID,Topic_Title,Topic_AddUser,Topic_Click,Topic_Reply,Topic_LastReplyUser,Topic_LastReplyTime,Topic_Mode,Topic_IsLock,Topic_AddTime,Topic_VoteNum";
            p.OrderField = "ID";
            p.OrderType = "Desc";
            p.PageSize = PageSize;
            p.CurrentPage = CurrentPage;
            p.SizePerPage = SizePerPage;
            p.StylePath = StylePath;
            // QueryString is built from the raw inputs, with only the keyword passed through
            // Filter.ReCode; the SQL filter below uses a separately escaped copy.
            p.QueryString = "KeyWord=" + Filter.ReCode(KeyWord) + "&SearchType=" + SearchType + "&BoardID=" + BoardID;
            // Doubling each single quote keeps the keyword inside the quoted Like literal, e.g.
            // O'Neil becomes O''Neil; a null keyword is treated as an empty string.
            string SafeKeyWord = (KeyWord ?? string.Empty).Replace("'", "''");
            switch (SearchType)
            {
                // SearchType "0" matches titles and "1" matches the author name; BoardID 0 means
                // all boards, and any other value adds a board filter.
                case "0":
                    if (BoardID == 0)
                    {
                        p.Condition = "Where Topic_Title Like '%" + SafeKeyWord + "%'";
                    }
                    else
                    {
                        p.Condition = "Where Topic_Title Like '%" + SafeKeyWord + "%' And Topic_BoardID=" + BoardID;
                    }
                    break;
                case "1":
                    if (BoardID == 0)
                    {
                        p.Condition = "Where Topic_AddUser Like '%" + SafeKeyWord + "%'";
                    }
                    else
                    {
                        p.Condition = "Where Topic_AddUser Like '%" + SafeKeyWord + "%' And Topic_BoardID=" + BoardID;
                    }
                    break;
                default:
                    Script.Alert("参数错误");
                    break;
            }
            p.Condition += " And Topic_IsDel=0";
            System.Collections.ArrayList TopicList = new System.Collections.ArrayList();
            using (OleDbDataReader read = p.ExecuteReader(db))
            {
                while (read.Read())
                {
                    TopicInfo info = new TopicInfo(); ;
                    // The ordinals 0 to 11 follow the order of the Fields list above, so
                    // reordering or inserting a column there means shifting these indexes. Text
                    // columns go through ToString, while the typed getters need non-null values in
                    // their columns.
                    info.ID = read.GetInt32(0);
                    info.BoardID = read.GetInt32(1);
                    info.Title = read[2].ToString();
                    info.AddUser = read[3].ToString();
                    info.Click = read.GetInt32(4);
                    info.Reply = read.GetInt32(5);
                    info.LastReplyUser = read[6].ToString();
                    info.LastReplyTime = read.GetDateTime(7);
                    info.Mode = read.GetInt32(8);
                    info.IsLock = read.GetBoolean(9);
                    info.AddTime = read.GetDateTime(10);
                    info.VoteNum = read.GetInt32(11);
                    TopicList.Add(info);
                }
            }
            // GetPage is called only after the using block has disposed the reader, so no reader
            // is still open on db at that point.
            PageString = p.GetPage(db);
            return TopicList;
        }

        #endregion
    }
}
