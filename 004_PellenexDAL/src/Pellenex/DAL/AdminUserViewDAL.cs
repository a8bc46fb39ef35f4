/*
 * Reads one user's profile for an admin edit page, writes the edited profile back, and lists
 * groups for selection. UpdateUser first looks up the group type for the chosen GroupID, so the
 * user row stores both values. It then builds a single UPDATE statement field by field, escaping
 * text through SqlText. When the new password or answer is blank, the stored value is left
 * unchanged.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    public class AdminUserViewDAL
    {
        /// <summary>
        /// Doubles single quotes so the text can go inside a quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public UserInfo ReadUserInfo(int ID, DataBase db)
        {
            UserInfo user = new UserInfo();
            // The reader ordinals below follow this column order exactly, so adding or moving a
            // column means renumbering the reads.
            using (OleDbDataReader dr = db.ExecuteReader("Select User_Name,User_Pic,User_PicWidth,User_PicHeight,User_Web,User_QQ,User_Ts,User_Mail,User_Coin,User_Reply,User_Topic,User_Question,User_Sex,User_Level,User_Sign,User_Point,User_TopicDel,User_ReplyDel,User_LogIP,User_LogTime,User_RegTime,User_GroupID From Pellenex_User Where ID=" + ID.ToString()))
            {
                // With no matching user, the returned object keeps its defaults and ID is not set.
                // GetInt32 and GetDateTime throw on a NULL column, while string columns go through
                // ToString instead.
                if (dr.Read())
                {
                    user.ID = ID;
                    user.Name = dr[0].ToString();
                    user.Pic = dr[1].ToString();
                    user.PicWidth = dr.GetInt32(2);
                    user.PicHeight = dr.GetInt32(3);
                    user.Web = dr[4].ToString();
                    user.QQ = dr[5].ToString();
                    user.Ts = dr[6].ToString();
                    user.Mail = dr[7].ToString();
                    user.Coin = dr.GetInt32(8);
                    user.Reply = dr.GetInt32(9);
                    user.Topic = dr.GetInt32(10);
                    user.Question = dr[11].ToString();
                    user.Sex = dr[12].ToString();
                    user.Level = dr[13].ToString();
                    user.Sign = dr[14].ToString();
                    user.Point = dr.GetInt32(15);
                    user.TopicDel = dr.GetInt32(16);
                    user.ReplyDel = dr.GetInt32(17);
                    user.LogIP = dr[18].ToString();
                    user.LogTime = dr.GetDateTime(19);
                    user.RegTime = dr.GetDateTime(20);
                    user.GroupID = dr.GetInt32(21);
                }
            }
            return user;
        }

        public void UpdateUser(UserInfo user, DataBase db)
        {
            try
            {
                // Any exception from the lookup or the conversion, such as a NULL Group_Type,
                // leaves GroupType at the fallback value 2.
                user.GroupType = Convert.ToInt32(db.ExecuteScalar("Select Group_Type From Pellenex_Group Where ID=" + user.GroupID));
            }
            catch
            {
                user.GroupType = 2;
            }
            string strSql = "Update Pellenex_User Set User_Pic='" + SqlText(user.Pic) + "',User_PicWidth=" + user.PicWidth + ",User_PicHeight=" + user.PicHeight + "";
            // A blank or whitespace-only Pass or Answer is left out of the SET list, so the stored
            // value is kept.
            if (user.Pass != null && user.Pass.Trim() != string.Empty)
            {
                strSql = strSql + ",User_Pass='" + SqlText(user.Pass) + "'";
            }
            if (user.Answer != null && user.Answer.Trim() != string.Empty)
            {
                strSql = strSql + ",User_Answer='" + SqlText(user.Answer) + "'";
            }
            strSql = strSql + ",User_Web='" + SqlText(user.Web) + "',User_QQ='" + SqlText(user.QQ) + "'";
            strSql = strSql + ",User_Ts='" + SqlText(user.Ts) + "',User_Mail='" + SqlText(user.Mail) + "'";
            strSql = strSql + ",User_Coin=" + user.Coin + ",User_Reply=" + user.Reply + ",User_Topic=" + user.Topic + "";
            strSql = strSql + ",User_Question='" + SqlText(user.Question) + "',User_Sex='" + SqlText(user.Sex) + "'";
            strSql = strSql + ",User_Level='" + SqlText(user.Level) + "',User_Sign='" + SqlText(user.Sign) + "',User_Point=" + user.Point + "";
            strSql = strSql + ",User_TopicDel=" + user.TopicDel + ",User_ReplyDel=" + user.ReplyDel + ",User_LogIP='" + SqlText(user.LogIP) + "'";
            // Dates go in as quoted text from DateTime.ToString(), so their format follows the
            // current culture.
            strSql = strSql + ",User_LogTime='" + user.LogTime.ToString() + "',User_RegTime='" + user.RegTime.ToString() + "',User_GroupID=" + user.GroupID + ",User_GroupType=" + user.GroupType + " Where ID=" + user.ID.ToString();
            db.ExecuteNonQuery(strSql);
        }

        public DataTable ReadGroup(DataBase db)
        {
            // Rows are sorted by Group_Type, then by Group_Order within each type.
            return db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Order By Group_Type,Group_Order");
        }
    }
}
