/*
 * Posts a new topic: CheckBoard reads the target board's lock and confirmation settings, AddTopic
 * writes the topic with its optional vote and its content row, and ReadGroup lists user groups.
 * AddTopic inserts rows and then reads their IDs back by matching board, author and add time, so
 * those three values must pick out the row just written. Once the topic ID is known it writes the
 * content row, raises site, board and author counters, stamps each board on the path with this
 * topic as the newest, and attaches the author's pending uploads to the topic.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.Enum;

namespace Pellenex.DAL
{

    public sealed class TopicAddDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="Value">原始字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlText(string Value)
        {
            // Same quote doubling as in the reply code; null gives an empty string.
            return Value == null ? string.Empty : Value.Replace("'", "''");
        }
        /// <summary>
        /// 验证板块信息
        /// </summary>
        /// <param name="BoardID">板块编号</param>
        /// <returns>验证结果</returns>
        public static BoardInfo CheckBoard(int BoardID, DataBase db)
        {
            // An unknown board comes back as a fresh BoardInfo with ID and flags left at their
            // defaults.
            BoardInfo board = new BoardInfo();
            using (OleDbDataReader dr = db.ExecuteReader("Select Board_IsLock,Board_NeedConfirm From Pellenex_Board Where ID=" + BoardID))
            {
                if (dr.Read())
                {
                    board.ID = BoardID;
                    board.IsLock = dr.GetBoolean(0);
                    // NeedConfirm is read as an integer, while IsLock is a boolean.
                    board.NeedConfirm = dr.GetInt32(1);
                }
            }
            return board;
        }
        /// <summary>
        /// 更新并发表主题
        /// </summary>
        /// <param name="topic">主题实体</param>
        /// <param name="vote">投票实体</param>
        /// <param name="board">板块实体</param>
        /// <param name="TopicCoin">各种参数</param>
        /// <param name="TopicPoint">各种参数</param>
        /// <param name="TableID">数据表编号</param>
        /// <param name="db">数据库链接</param>
        public static void AddTopic(ref TopicInfo topic, VoteInfo vote, BoardInfo board, string TopicCoin, string TopicPoint, int TableID, DataBase db)
        {
            string sql = string.Empty;
            // The vote branch runs only for vote-mode topics whose vote text is not blank;
            // otherwise the plain insert below is used and VoteNum comes from the topic itself.
            if (topic.Mode == TopicMode.Vote && vote.Content.Trim() != string.Empty)
            {
                db.ExecuteNonQuery("Insert Into Pellenex_Vote (Vote_BoardID,Vote_Content,Vote_Vote,Vote_Click,Vote_Type,Vote_AddUser,Vote_AddTime) Values (" + vote.BoardID + ",'" + SqlText(vote.Content) + "','" + SqlText(vote.Vote) + "',0," + vote.Type + ",'" + SqlText(vote.AddUser) + "','" + vote.AddTime.ToString() + "')");
                // The insert gives back no ID, so the vote is looked up by board, author and add
                // time, the time written as a date literal between # marks.
                object objvoteID = db.ExecuteScalar("Select ID From Pellenex_Vote Where Vote_BoardID=" + vote.BoardID + " And Vote_AddUser='" + SqlText(vote.AddUser) + "' And Vote_AddTime=#" + vote.AddTime.ToString() + "#");
                if (objvoteID == null)
                {
                    Script.Alert("操作失败");
                }
                else
                {
                    // vote.ID feeds Topic_VoteNum below; if the lookup found nothing it keeps the
                    // value it came in with.
                    vote.ID = Convert.ToInt32(objvoteID);
                }
                // This variant stores the vote ID in Topic_VoteNum, writes Topic_Mode as quoted
                // text, and leaves out the title color and coin columns that the other branch
                // sets.
                sql = "Insert Into Pellenex_Topic (Topic_BoardID,Topic_Title,Topic_AddUser,Topic_AddUserID,Topic_IP,Topic_LastReplyUser,Topic_AddTime,Topic_VoteNum,Topic_Mode,Topic_LastReplyTime,Topic_Active,Topic_Click,Topic_Reply,Topic_IsTop,Topic_IsLock,Topic_IsConfirm,Topic_IsDel,Topic_Table) values (" + topic.BoardID + ",'" + SqlText(topic.Title) + "'";
                // The author is also stored as the last replier and the add time as the last reply
                // time; Topic_IsDel starts at 0, and TableID goes into Topic_Table, which
                // ReadTable later uses to find the reply table.
                sql += ",'" + SqlText(topic.AddUser) + "'," + topic.AddUserID + ",'" + SqlText(topic.IP) + "','" + SqlText(topic.AddUser) + "','" + topic.AddTime.ToString() + "'," + vote.ID + ",'" + topic.Mode + "','" + topic.AddTime.ToString() + "'," + topic.Active + "," + topic.Click + "," + topic.Reply + "," + Convert.ToInt32(topic.IsTop) + "," + Convert.ToInt32(topic.IsLock) + "," + topic.IsConfirm + ",0," + TableID + ")";
            }
            else
            {
                sql = "Insert Into Pellenex_Topic (Topic_BoardID,Topic_Title,Topic_AddUser,Topic_AddUserID,Topic_IP,Topic_LastReplyUser,Topic_AddTime,Topic_LastReplyTime,Topic_Active,Topic_Click,Topic_Reply,Topic_IsTop,Topic_IsLock,Topic_Mode,Topic_VoteNum,Topic_TitleColor,Topic_Coin,Topic_IsConfirm,Topic_IsDel,Topic_Table) values (" + topic.BoardID + ",'" + SqlText(topic.Title) + "'";
                // IsTop and IsLock go in as 1 or 0 through Convert.ToInt32, and Mode is unquoted
                // here.
                sql += ",'" + SqlText(topic.AddUser) + "'," + topic.AddUserID + ",'" + SqlText(topic.IP) + "','" + SqlText(topic.AddUser) + "','" + topic.AddTime.ToString() + "','" + topic.AddTime.ToString() + "'," + topic.Active + "," + topic.Click + "," + topic.Reply + "," + Convert.ToInt32(topic.IsTop) + "," + Convert.ToInt32(topic.IsLock) + "," + topic.Mode + "," + topic.VoteNum + ",'" + SqlText(topic.TitleColor) + "'," + topic.Coin + "," + topic.IsConfirm + ",0," + TableID + ")";
            }
            db.ExecuteNonQuery(sql);
            // The new topic's ID is found the same way as the vote's; because topic is passed by
            // ref, the caller sees this ID.
            object objtopicID = db.ExecuteScalar("Select ID From Pellenex_Topic Where Topic_BoardID=" + topic.BoardID + " And Topic_AddUser='" + SqlText(topic.AddUser) + "' And Topic_AddTime=#" + topic.AddTime.ToString() + "#");
            if (objtopicID == null || objtopicID == DBNull.Value)
            {
                Script.Alert("操作失败");
            }
            else
            {
                topic.ID = Convert.ToInt32(objtopicID);
            }
            // The content row reuses the topic ID as its key, which is how TopicDAL joins the two
            // tables, so this insert must follow the ID lookup.
            db.ExecuteNonQuery("Insert Into Pellenex_Content (ID,Topic_BoardID,Topic_Content,Topic_State,Topic_ReplyUser,Topic_BuyUser) Values (" + topic.ID + "," + topic.BoardID + ",'" + SqlText(topic.Content) + "','" + SqlText(topic.State) + "','" + SqlText(topic.ReplyUser) + "','" + SqlText(topic.BuyUser) + "')");
            db.ExecuteNonQuery("Update Pellenex_Config Set Total_Topic=Total_Topic+1,Today_Topic=Today_Topic+1");
            // Board_TopicCount rises only on the posting board, while the loop below raises the
            // totals on each board ID taken from the path.
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount+1 Where ID=" + board.ID);
            string[] BoardFatherIDs = Pellenex.Function.StrDeal.MakeID(board.FatherPath + board.ID + "|").Split(',');
            foreach (string strid in BoardFatherIDs)
            {
                // Every listed board has its newest-topic fields overwritten with this topic's
                // title, board, author, time and ID.
                db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic+1,Board_TodayTopic=Board_TodayTopic+1,Board_ActiveTopicTiTle='" + SqlText(topic.Title) + "',Board_ActiveBoardID=" + board.ID + ",Board_ActiveUser='" + SqlText(topic.AddUser) + "',Board_ActiveTime='" + topic.AddTime.ToString() + "',Board_ActiveTopicID=" + topic.ID + " Where ID=" + strid);
            }
            // TopicCoin and TopicPoint arrive as strings and are parsed here; null parses as 0,
            // and non-numeric text throws after the topic and counters are already written.
            db.ExecuteNonQuery("Update Pellenex_User Set User_Topic=User_Topic+1,User_Coin=User_Coin+" + Convert.ToInt32(TopicCoin) + ",User_Point=User_Point+" + Convert.ToInt32(TopicPoint) + " Where ID=" + topic.AddUserID);
            // The author's uploads that are still unattached (Upload_TopicID 0) and marked with
            // the topic-posting action are linked to this topic, matched by user name, so every
            // such pending row of that user is claimed.
            db.ExecuteNonQuery("Update Pellenex_Upload Set Upload_TopicID=" + topic.ID + " Where Upload_TopicID=0 And Upload_Action='发表主题' And Upload_User='" + SqlText(topic.AddUser) + "'");
        }
        /// <summary>
        /// 读取用户组权限
        /// </summary>
        /// <returns>用户组数据集</returns>
        public static DataTable ReadGroup(DataBase db)
        {
            // Sorted by group type, then by order within the type.
            return db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Order By Group_Type,Group_Order");
        }
    }
}
