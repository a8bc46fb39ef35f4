/*
 * Supports moderation of one board's unapproved topics: listing them page by page, approving a set
 * of them, and soft-deleting a set while adjusting forum statistics. Approval and deletion take a
 * comma-separated ID string, which SafeIDList first reduces to digits and commas before it is
 * placed in an In (...) clause. Deletion reads the reply counts and author IDs of the
 * still-undeleted topics first. It then updates the per-user, per-board, path-board and site-wide
 * counters, marks the topics deleted, and finally calls PublicDAL.Refresh_BoardActive.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
	/// <summary>
	/// 版块审核DAL
	/// </summary>
	public sealed class BoardConfirmDAL
	{
        #region 论坛版块管理函数——审核主题

        /// <summary>
        /// 读取帖子列表 审核
        /// </summary>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="SizePerPage">每页大小</param>
        /// <param name="StylePath">模板路径</param>
        /// <param name="BoardID">版块ID</param>
        /// <param name="PageString">分页</param>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static System.Collections.ArrayList ReadTopicList(int CurrentPage, int PageSize, int SizePerPage, string StylePath, int BoardID, out string PageString, DataBase db)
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
            p.QueryString = "BoardID=" + BoardID;
            // Lists only topics in the given board that are not deleted and not yet confirmed;
            // once Confirm sets Topic_IsConfirm to 1, a topic drops out of this list.
            p.Condition = "Where Topic_IsDel=0 And Topic_IsConfirm=0 And Topic_BoardID=" + BoardID;
            ArrayList TopicList = new ArrayList();
            using (OleDbDataReader read = p.ExecuteReader(db))
            {
                while (read.Read())
                {
                    TopicInfo info = new TopicInfo();
                    // The column ordinals follow the order of the Fields list above.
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
            PageString = p.GetPage(db);
            return TopicList;
        }

        /// <summary>
        /// 审核帖子
        /// </summary>
        /// <param name="TopicID">帖子ID</param>
        /// <param name="db">数据库</param>
        public static void Confirm(string TopicID, DataBase db)
        {
            TopicID = SafeIDList(TopicID);
            // Only the confirmation flag changes here; no board or site counters are touched.
            db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsConfirm=1 Where ID In (" + TopicID + ")");
        }

        /// <summary>
        /// 删除帖子
        /// </summary>
        /// <param name="DelID">帖子ID</param>
        /// <param name="BoardID">版块ID</param>
        /// <param name="FatherPath">父路径</param>
        /// <param name="db">数据库</param>
        public static void Del(string DelID, int BoardID, string FatherPath, DataBase db)
        {
            DelID = SafeIDList(DelID);
            int TopicCount = 0;
            int ReplyCount = 0;
            string TopicUser = string.Empty;
            // The Topic_IsDel=0 filter keeps topics that are already deleted from being counted
            // again. This read must come before the update that sets Topic_IsDel=1, or every count
            // would be zero.
            using (OleDbDataReader read = db.ExecuteReader("Select Topic_Reply,Topic_AddUserID From Pellenex_Topic Where ID In (" + DelID + ") And Topic_IsDel=0"))
            {
                while (read.Read())
                {
                    TopicCount++;
                    // For example, three topics with 2, 0 and 5 replies give TopicCount 3 and
                    // ReplyCount 7.
                    ReplyCount = ReplyCount + Convert.ToInt32(read[0]);
                    if (TopicUser == string.Empty)
                    {
                        TopicUser = read[1].ToString();
                    }
                    else
                    {
                        // Author IDs are kept with repeats, so a user who wrote two of the deleted
                        // topics appears twice and gets User_TopicDel raised by 2.
                        TopicUser = TopicUser + "," + read[1].ToString();
                    }
                }
            }
            foreach (string UserID in TopicUser.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                db.ExecuteNonQuery("Update Pellenex_User Set User_TopicDel=User_TopicDel+1 Where ID=" + UserID);
            }
            // Board_TopicCount is lowered only on this board, while the loop below lowers the
            // running totals on every board ID taken from the path.
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount-" + TopicCount + " Where ID=" + BoardID);
            // The board's own ID and a "|" are appended to the parent path before StrDeal.MakeID.
            // The result is then split on commas, and each part is used as a board ID.
            FatherPath = FatherPath + BoardID + "|";
            FatherPath = StrDeal.MakeID(FatherPath);
            foreach (string Path in FatherPath.Split(','))
            {
                db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic-" + TopicCount + ",Board_TotalReply=Board_TotalReply-" + ReplyCount + " Where ID=" + Path);
            }
            db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsDel=1 Where ID In (" + DelID + ")");
            // The site-wide totals fall by the same topic and reply counts that were used for the
            // boards.
            db.ExecuteNonQuery("Update Pellenex_Config Set Total_Topic=Total_Topic-" + TopicCount + ",Total_Reply=Total_Reply-" + ReplyCount);
            // Board activity is refreshed only after all counters and flags have been written.
            PublicDAL.Refresh_BoardActive(db);
        }

        /// <summary>
        /// 只保留ID列表中的数字和逗号
        /// </summary>
        /// <param name="IDList">ID列表</param>
        /// <returns></returns>
        private static string SafeIDList(string IDList)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(IDList)) { return IDList; }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in IDList)
            {
                // Every other character, including spaces and minus signs, is dropped; for
                // example, "12, 15;x" becomes "12,15".
                if ((ch >= '0' && ch <= '9') || ch == ',') { sb.Append(ch); }
            }
            return sb.ToString();
        }

        #endregion
    }
}
