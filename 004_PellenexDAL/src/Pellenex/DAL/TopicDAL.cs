/*
 * Reads what a topic page shows: the topic with its content, a user profile, a vote, and one page
 * of replies with each replier's profile. ReadTopicInfo joins the topic and content rows by their
 * shared ID and raises the click count on every call. ReadReply pages through the reply table
 * numbered by TableID and fills two parallel lists, replies through the ref argument and users as
 * the return value, so index i in both belongs to the same reply. Some text fields pass through
 * Filter.ReCode on the way out, others are returned as stored.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Pellenex.Function;
using Pellenex.Model;

#region 命名空间

namespace Pellenex.DAL
{
    #region 讨论帖数据操作类

    public sealed class TopicDAL
    {
        /// <summary>
        /// 读取讨论帖信息
        /// </summary>
        /// <param name="BoardID">板块编号</param>
        /// <param name="TopicID">主题编号</param>
        /// <param name="db">数据库链接</param>
        /// <returns>主题实体</returns>
        public static TopicInfo ReadTopicInfo(int BoardID, int TopicID, DataBase db)
        {
            // If no undeleted topic matches both board and ID, this empty TopicInfo is returned,
            // yet the click update below still runs.
            TopicInfo topicinfo = new TopicInfo();
            // Columns are read by position: indexes 0 to 14 come from the topic table A and 15 to
            // 18 from the content table B, so changing the select list means changing every index
            // below.
            using (OleDbDataReader dr = db.ExecuteReader("Select A.Topic_Title,A.Topic_VoteNum,A.Topic_Reply,A.Topic_IsLock,A.Topic_IsHide,A.Topic_Mode,A.Topic_Coin,A.Topic_AddUser,A.Topic_AddTime,A.Topic_EditUser,A.Topic_EditTime,A.Topic_AddUserID,A.Topic_IsConfirm,A.Topic_Click,A.Topic_Table,B.Topic_Content,B.Topic_State,B.Topic_ReplyUser,B.Topic_BuyUser From Pellenex_Topic A Inner Join Pellenex_Content B ON A.ID=B.ID Where A.Topic_BoardID=" + BoardID + " And A.ID=" + TopicID + " And A.Topic_IsDel=0"))
            {
                if (dr.Read())
                {
                    topicinfo.ID = TopicID;
                    topicinfo.BoardID = BoardID;
                    topicinfo.Title = Filter.ReCode(dr[0].ToString());
                    topicinfo.VoteNum = dr.GetInt32(1);
                    topicinfo.Reply = dr.GetInt32(2);
                    topicinfo.IsLock = dr.GetBoolean(3);
                    topicinfo.IsHide = dr.GetBoolean(4);
                    topicinfo.Mode = dr.GetInt32(5);
                    topicinfo.Coin = dr.GetInt32(6);
                    topicinfo.AddUser = Filter.ReCode(dr[7].ToString());
                    topicinfo.AddTime = dr.GetDateTime(8);
                    // Edit details are copied only when an editor name is stored; EditTime is kept
                    // as text here, whereas ReadReply reads a reply's edit time as a DateTime.
                    if (dr[9].ToString() != string.Empty)
                    {
                        topicinfo.EditUser = dr[9].ToString();
                        topicinfo.EditTime = dr[10].ToString();
                    }
                    topicinfo.AddUserID = dr.GetInt32(11);
                    topicinfo.IsConfirm = dr.GetInt32(12);
                    topicinfo.Click = dr.GetInt32(13);
                    topicinfo.Table = dr.GetInt32(14);
                    // Content, state and the reply and buyer lists are returned without ReCode,
                    // unlike title and author.
                    topicinfo.Content = dr[15].ToString();
                    topicinfo.State = dr[16].ToString();
                    topicinfo.ReplyUser = dr[17].ToString();
                    topicinfo.BuyUser = dr[18].ToString();
                }
            }
            // Runs after the reader's using block has closed it, for any TopicID, found or not.
            db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_Click=Topic_Click+1 Where ID=" + TopicID);
            return topicinfo;
        }
        /// <summary>
        /// 读取用户实体
        /// </summary>
        /// <param name="UserID">用户编号</param>
        /// <returns>用户实体</returns>
        public static UserInfo ReadUserInfo(int UserID, DataBase db)
        {
            // An unknown user yields this default UserInfo.
            UserInfo userinfo = new UserInfo();
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,User_Pic,User_Ts,User_Level,User_Coin,User_Topic,User_Reply,User_Point,User_RegTime,User_Sex,User_Sign,User_PicWidth,User_PicHeight,User_Web,User_Mail,User_QQ,User_GroupID From Pellenex_User Where ID=" + UserID))
            {
                if (dr.Read())
                {
                    userinfo.ID = dr.GetInt32(0);
                    userinfo.Pic = dr[1].ToString();
                    // Only Ts and Sign pass through ReCode; the other text fields are copied as
                    // stored.
                    userinfo.Ts = Filter.ReCode(dr[2].ToString());
                    userinfo.Level = dr[3].ToString();
                    userinfo.Coin = dr.GetInt32(4);
                    userinfo.Topic = dr.GetInt32(5);
                    userinfo.Reply = dr.GetInt32(6);
                    userinfo.Point = dr.GetInt32(7);
                    userinfo.RegTime = dr.GetDateTime(8);
                    userinfo.Sex = dr[9].ToString();
                    userinfo.Sign = Filter.ReCode(dr[10].ToString());
                    userinfo.PicWidth = dr.GetInt32(11);
                    userinfo.PicHeight = dr.GetInt32(12);
                    userinfo.Web = dr[13].ToString();
                    userinfo.Mail = dr[14].ToString();
                    userinfo.QQ = dr[15].ToString();
                    userinfo.GroupID = dr.GetInt32(16);
                }
            }
            return userinfo;
        }
        /// <summary>
        /// 读取投票信息
        /// </summary>
        /// <param name="VoteID">投票编号</param>
        /// <returns>投票实体</returns>
        public static VoteInfo ReadVoteInfo(int VoteID, DataBase db)
        {
            VoteInfo voteinfo = new VoteInfo();
            // Vote text fields are returned as stored, with no parsing here.
            using (OleDbDataReader dr = db.ExecuteReader("Select Vote_Content,Vote_Vote,Vote_Click,Vote_Type From Pellenex_Vote Where ID=" + VoteID))
            {
                if (dr.Read())
                {
                    voteinfo.Content = dr[0].ToString();
                    voteinfo.Vote = dr[1].ToString();
                    voteinfo.Click = dr.GetInt32(2);
                    voteinfo.Type = dr.GetInt32(3);
                }
            }
            return voteinfo;
        }
        /// <summary>
        /// 读取回复
        /// </summary>
        /// <param name="TopicID">主题编号</param>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="PageSize">分页大小</param>
        /// <returns>讨论帖集合</returns>
        public static ArrayList ReadReply(int TopicID, int CurrentPage, int PageSize, ref ArrayList replylist, int TableID, DataBase db)
        {
            // userlist and replylist grow in step, one entry each per row read, so their indexes
            // line up.
            ArrayList userlist = new ArrayList();
            string sql = string.Empty;
            if (CurrentPage == 1)
            {
                // Page 1 takes the first PageSize replies by ascending ID; the inner join drops
                // any reply whose user row is missing.
                sql = "SELECT Top " + PageSize + " A.ID, A.Reply_User, A.Reply_UserID, A.Reply_AddTime, A.Reply_Content, A.Reply_EditUser, A.Reply_EditTime, A.Reply_IsHide,A.Reply_Floor, B.User_Ts, B.User_Level, B.User_Coin, B.User_Point,B.User_Topic, B.User_Reply, B.User_RegTime, B.User_Sex, B.User_Sign,  B.User_Pic,B.User_PicWidth, B.User_PicHeight,B.User_Web,B.User_Mail,B.User_QQ,B.User_GroupID FROM Pellenex_Reply" + TableID + " A INNER JOIN Pellenex_User B ON A.Reply_UserID = B.ID Where A.Reply_TopicID=" + TopicID + " ORDER BY A.ID";
            }
            else
            {
                // Later pages skip the first PageSize*(CurrentPage-1) replies of the topic by
                // taking the largest ID among them and reading the next PageSize rows above it;
                // e.g. PageSize 10 on page 3 takes the first 20 IDs, finds their max, then returns
                // the next 10. If the topic has fewer replies than that, the max covers them all
                // and the page comes back empty.
                sql = "SELECT Top " + PageSize + " A.ID, A.Reply_User, A.Reply_UserID, A.Reply_AddTime, A.Reply_Content, A.Reply_EditUser, A.Reply_EditTime, A.Reply_IsHide,A.Reply_Floor, B.User_Ts, B.User_Level, B.User_Coin, B.User_Point,B.User_Topic, B.User_Reply, B.User_RegTime, B.User_Sex, B.User_Sign,  B.User_Pic,B.User_PicWidth, B.User_PicHeight,B.User_Web,B.User_Mail,B.User_QQ,B.User_GroupID FROM Pellenex_Reply" + TableID + " A INNER JOIN Pellenex_User B ON A.Reply_UserID = B.ID Where A.Reply_TopicID=" + TopicID + " And A.ID>(Select Max(ID) From (Select Top " + (PageSize * (CurrentPage - 1)) + " ID From Pellenex_Reply" + TableID + " Where Reply_TopicID=" + TopicID + " Order By ID) Temp) ORDER BY A.ID";
            }
            using (OleDbDataReader dr = db.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    UserInfo userinfo = new UserInfo();
                    ReplyInfo replyinfo = new ReplyInfo();
                    replyinfo.ID = dr.GetInt32(0);
                    replyinfo.User = Filter.ReCode(dr[1].ToString());
                    replyinfo.UserID = dr.GetInt32(2);
                    replyinfo.AddTime = dr.GetDateTime(3);
                    replyinfo.Content = Filter.ReCode(dr[4].ToString());
                    // EditUser and EditTime are set only when an editor name is stored, so a reply
                    // that was never edited keeps their defaults.
                    if (dr[5].ToString() != string.Empty)
                    {
                        replyinfo.EditUser = Filter.ReCode(dr[5].ToString());
                        replyinfo.EditTime = dr.GetDateTime(6);
                    }
                    replyinfo.IsHide = dr.GetBoolean(7);
                    replyinfo.Floor = dr.GetInt32(8);
                    // From index 9 onward the columns come from the joined user row B.
                    userinfo.Ts = Filter.ReCode(dr[9].ToString());
                    userinfo.Level = dr[10].ToString();
                    userinfo.Coin = dr.GetInt32(11);
                    userinfo.Point = dr.GetInt32(12);
                    userinfo.Topic = dr.GetInt32(13);
                    userinfo.Reply = dr.GetInt32(14);
                    userinfo.RegTime = dr.GetDateTime(15);
                    userinfo.Sex = dr[16].ToString();
                    userinfo.Sign = Filter.ReCode(dr[17].ToString());
                    userinfo.Pic = dr[18].ToString();
                    userinfo.PicWidth = dr.GetInt32(19);
                    userinfo.PicHeight = dr.GetInt32(20);
                    userinfo.Web = dr[21].ToString();
                    userinfo.Mail = dr[22].ToString();
                    userinfo.QQ = dr[23].ToString();
                    userinfo.GroupID = dr.GetInt32(24);
                    userlist.Add(userinfo);
                    replylist.Add(replyinfo);
                }
            }
            // The reply list was filled through ref; only the user list is returned.
            return userlist;
        }
    }

    #endregion
}

#endregion
