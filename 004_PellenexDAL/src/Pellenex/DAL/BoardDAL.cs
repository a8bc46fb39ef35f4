/*
 * Provides the read-only queries behind a board view: an online-user count, the pinned topics, and
 * one page of ordinary topics. Each method builds its SQL by concatenating the integer board and
 * paging values, runs it through the given DataBase, and maps reader columns by position onto
 * TopicInfo. The pinned list combines global topics from every board with board-level topics from
 * this board. The ordinary list uses Top queries nested in a subquery to page on
 * Topic_LastReplyTime.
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
	/// 版块DAL
	/// </summary>
	public sealed class BoardDAL
	{
        #region 论坛版块查看函数

        /// <summary>
        /// 当前版块总在线
        /// </summary>
        /// <param name="BoardID">版块ID</param>
        /// <param name="db">数据库</param>
        /// <returns>总在线</returns>
        public static string ReadBoardOnline(int BoardID, DataBase db)
        {
            // "0" is returned when the scalar comes back null or DBNull. The count is returned as
            // a string, not a number.
            string Online = "0" ;
            // Count(UserID) counts only rows whose UserID is not null, among the online rows that
            // have this BoardID.
            object obj = db.ExecuteScalar("Select Count(UserID) From Pellenex_Online Where BoardID=" + BoardID);
            if(obj != null && obj != DBNull.Value)
            {
                Online = obj.ToString();
            }
            return Online;
        }

        /// <summary>
        /// 读取置顶帖子 Active=1 全局置顶 Active=2 版块置顶
        /// </summary>
        /// <param name="BoardID">版块ID</param>
        /// <param name="db">数据库</param>
        public static System.Collections.ArrayList ReadTopTopic(int BoardID, DataBase db)
        {
            ArrayList TopTopicList = new ArrayList();
            // Rows with Topic_Active=1 match regardless of board, while Topic_Active=2 rows must
            // belong to BoardID. Deleted topics are excluded. Sorting by Topic_Active ascending
            // puts global topics (1) before board topics (2), and each group runs newest reply
            // first.
            using (OleDbDataReader read = db.ExecuteReader("Select ID,Topic_BoardID,Topic_AddUser,Topic_Title,Topic_LastReplyUser,Topic_Click,Topic_Active,Topic_Reply,Topic_Mode,Topic_AddTime,Topic_LastReplyTime,Topic_TitleColor,Topic_IsGood,Topic_IsConfirm,Topic_AddUserID From Pellenex_Topic Where ((Topic_BoardID=" + BoardID + " And Topic_Active=2) Or Topic_Active=1) And Topic_IsDel=0 Order By Topic_Active,Topic_LastReplyTime Desc"))
            {
                while (read.Read())
                {
                    TopicInfo info = new TopicInfo();
                    info.ID = read.GetInt32(0);
                    info.BoardID = read.GetInt32(1);
                    // AddUser and Title are passed through Filter.ReCode before they are stored.
                    info.AddUser = Filter.ReCode(read[2].ToString());
                    info.Title = Filter.ReCode(read[3].ToString());
                    info.LastReplyUser = read[4].ToString();
                    info.Click = read.GetInt32(5);
                    info.Active = read.GetInt32(6);
                    info.Reply = read.GetInt32(7);
                    info.Mode = read.GetInt32(8);
                    info.AddTime = read.GetDateTime(9);
                    info.LastReplyTime = read.GetDateTime(10);
                    info.TitleColor = read[11].ToString() ;
                    // Convert.ToBoolean accepts either a boolean or a numeric column value for
                    // IsGood, while IsConfirm is read as an integer.
                    info.IsGood = Convert.ToBoolean(read[12]);
                    info.IsConfirm = read.GetInt32(13);
                    info.AddUserID = read.GetInt32(14);
                    TopTopicList.Add(info);
                }
            }
            return TopTopicList;
        }

        /// <summary>
        /// 读取普通帖子
        /// </summary>
        /// <param name="BoardID">版块ID</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="db">数据库</param>
        public static System.Collections.ArrayList ReadNormalTopic(int BoardID, int PageSize, int CurrentPage, DataBase db)
        {
            ArrayList NormalTopicList = new ArrayList();
            string sql = string.Empty;
            // The first page needs no offset, so a plain Top PageSize query by latest reply is
            // enough.
            if (CurrentPage == 1)
            {
                sql = "Select Top " + PageSize + " ID,Topic_AddUser,Topic_Title,Topic_LastReplyUser,Topic_Click,Topic_Reply,Topic_Mode,Topic_AddTime,Topic_IsLock,Topic_VoteNum,Topic_LastReplyTime,Topic_TitleColor,Topic_IsGood,Topic_IsConfirm,Topic_AddUserID from Pellenex_Topic Where Topic_BoardID=" + BoardID + " And Topic_IsTop=0 And Topic_IsDel=0 Order By Topic_LastReplyTime Desc";
            }
            else
            {
                // The inner query takes the first PageSize*(CurrentPage-1) rows in reply order,
                // and the outer query returns up to PageSize rows with an earlier
                // Topic_LastReplyTime than the oldest of them. For example, with PageSize 20 and
                // CurrentPage 3, the inner query takes Top 40 and the outer query returns up to 20
                // older rows. A row whose time equals that minimum is not returned by the strict
                // comparison. Both levels keep the same board, Topic_IsTop=0 and Topic_IsDel=0
                // filters, so pages are cut from the same set of rows.
                sql = "Select Top " + PageSize + " ID,Topic_AddUser,Topic_Title,Topic_LastReplyUser,Topic_Click,Topic_Reply,Topic_Mode,Topic_AddTime,Topic_IsLock,Topic_VoteNum,Topic_LastReplyTime,Topic_TitleColor,Topic_IsGood,Topic_IsConfirm,Topic_AddUserID from Pellenex_Topic Where Topic_LastReplyTime<(Select Min(Topic_LastReplyTime) From (Select Top " + PageSize * (CurrentPage - 1) + " Topic_LastReplyTime From Pellenex_Topic Where Topic_BoardID=" + BoardID + " And Topic_IsTop=0 And Topic_IsDel=0 Order By Topic_LastReplyTime Desc) t) And Topic_BoardID=" + BoardID + " And Topic_IsTop=0 And Topic_IsDel=0 Order By Topic_LastReplyTime Desc";
            }
            using (OleDbDataReader read = db.ExecuteReader(sql))
            {
                while (read.Read())
                {
                    TopicInfo info = new TopicInfo();
                    // The indexes follow this query's own select list, which has no BoardID or
                    // Active column, so they differ from the ones ReadTopTopic uses.
                    info.ID = read.GetInt32(0);
                    info.AddUser = Filter.ReCode(read[1].ToString());
                    info.Title = Filter.ReCode(read[2].ToString());
                    info.LastReplyUser = Filter.ReCode(read[3].ToString());
                    info.Click = read.GetInt32(4);
                    info.Reply = read.GetInt32(5);
                    info.Mode = read.GetInt32(6);
                    info.AddTime = read.GetDateTime(7);
                    // GetBoolean requires Topic_IsLock to be a boolean column that is not null,
                    // and it throws otherwise.
                    info.IsLock = read.GetBoolean(8);
                    info.VoteNum = read.GetInt32(9);
                    info.LastReplyTime = read.GetDateTime(10);
                    info.TitleColor = read[11].ToString();
                    info.IsGood = Convert.ToBoolean(read[12]);
                    info.IsConfirm = read.GetInt32(13);
                    info.AddUserID = read.GetInt32(14);
                    NormalTopicList.Add(info);
                }
            }
            return NormalTopicList;
        }

        #endregion
    }
}
