/*
 * Loads, edits, hides and deletes a single reply that lives in one of several numbered reply
 * tables. ReadTable finds that number from the topic row, and the other methods build the reply
 * table name by appending reply.Table, so that field has to hold the number ReadTable returns.
 * DelReply removes the reply's uploaded files from disk, deletes the row, lowers the site, topic
 * and board reply counters by one, then adjusts the author's coin and point totals from the log
 * values.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.IO;
using Pellenex.Model;
using Pellenex.Enum;

namespace Pellenex.DAL
{

    public sealed class ReplyEditDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="Value">原始字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlText(string Value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null becomes an empty string.
            return Value == null ? string.Empty : Value.Replace("'", "''");
        }
        /// <summary>
        /// 读取数据表编号
        /// </summary>
        /// <param name="TopicID">主题编号</param>
        /// <param name="db">数据库链接</param>
        /// <returns>数据表编号</returns>
        public static int ReadTable(int TopicID, DataBase db)
        {
            // Defaults to table 1, so a TopicID with no row or a null Topic_Table yields 1 rather
            // than an error.
            int Value = 1;
            object obj = db.ExecuteScalar("Select Topic_Table From Pellenex_Topic Where ID=" + TopicID);
            if (obj != null && obj != DBNull.Value)
            {
                Value = Convert.ToInt32(obj);
            }
            return Value;
        }
        /// <summary>
        /// 读取回复信息
        /// </summary>
        /// <param name="reply">回复实体</param>
        /// <param name="db">数据库链接</param>
        /// <returns>回复实体</returns>
        public static ReplyInfo ReadReplyInfo(ref ReplyInfo reply, DataBase db)
        {
            // Matches both reply ID and topic ID, so a reply ID from another topic leaves the
            // entity unchanged; fields are read by position, so the select order must match the
            // indexes below.
            using (OleDbDataReader dr = db.ExecuteReader("Select Reply_Content,Reply_AddTime,Reply_User,Reply_UserID From Pellenex_Reply" + reply.Table + " Where ID=" + reply.ID.ToString() + " And Reply_TopicID=" + reply.TopicID.ToString()))
            {
                if (dr.Read())
                {
                    reply.Content = dr[0].ToString();
                    reply.AddTime = dr.GetDateTime(1);
                    reply.User = dr[2].ToString();
                    reply.UserID = dr.GetInt32(3);
                }
            }
            // Returns the same object updated through ref, unchanged when no row matched.
            return reply;
        }
        /// <summary>
        /// 修改回复
        /// </summary>
        /// <param name="reply">回复实体</param>
        /// <param name="db">数据库链接</param>
        public static void EditReply(ReplyInfo reply, DataBase db)
        {
            // Only content, editor and edit time are written, with EditTime as its default
            // ToString text, which follows the current culture; unlike ReadReplyInfo, the row is
            // matched by ID alone.
            db.ExecuteNonQuery("Update Pellenex_Reply" + reply.Table + " Set Reply_Content='" + SqlText(reply.Content) + "',Reply_EditUser='" + SqlText(reply.EditUser) + "',Reply_EditTime='" + reply.EditTime.ToString() + "' Where ID=" + reply.ID);
        }
        /// <summary>
        /// 删除回复
        /// </summary>
        /// <param name="reply">回复实体</param>
        /// <param name="BoardFatherPath">板块路径</param>
        /// <param name="db">数据库链接</param>
        public static void DelReply(ReplyInfo reply, LogInfo log, string BoardFatherPath, DataBase db)
        {
            // Files are removed first, while the reply's upload rows can still be found; stored
            // names are mapped through the current request's server, so an active HttpContext is
            // required.
            using (OleDbDataReader dr = db.ExecuteReader("Select Upload_FileName From Pellenex_Upload Where Upload_ReplyID=" + reply.ID))
            {
                while (dr.Read())
                {
                    string f = HttpContext.Current.Server.MapPath(dr[0].ToString());
                    if (File.Exists(f))
                    {
                        // A file that cannot be deleted is skipped silently, so the database steps
                        // below still run.
                        try
                        {
                            File.Delete(f);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            db.ExecuteNonQuery("Delete From Pellenex_Reply" + reply.Table + " Where ID=" + reply.ID.ToString());
            db.ExecuteNonQuery("Update Pellenex_Config Set Total_Reply=Total_Reply-1");
            db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_Reply=Topic_Reply-1 Where ID=" + reply.TopicID.ToString());
            // The board's parent path plus its own ID and a trailing bar goes to MakeID, and each
            // comma-separated piece of the result is used as a board ID to decrement.
            string BoardFatherIDs = Function.StrDeal.MakeID(BoardFatherPath + reply.BoardID + "|");
            foreach (string strid in BoardFatherIDs.Split(','))
            {
                db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalReply=Board_TotalReply-1 Where ID=" + strid);
            }
            // The log values are added, so a deduction needs negative numbers; e.g. CoinNum -5
            // makes the SQL read User_Coin=User_Coin+-5.
            db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin+" + log.CoinNum.ToString() + ",User_Point=User_Point+" + log.PointNum.ToString() + " Where ID=" + reply.UserID);
        }
        /// <summary>
        /// 公开或隐藏回复
        /// </summary>
        /// <param name="Value">布尔值</param>
        /// <param name="reply">回复实体</param>
        /// <param name="db">数据库链接</param>
        public static void HideReply(int Value, ReplyInfo reply, DataBase db)
        {
            // Value is concatenated as an integer into Reply_IsHide, and only the reply's ID is
            // matched.
            db.ExecuteNonQuery("Update Pellenex_Reply" + reply.Table + " Set Reply_IsHide=" + Value + " Where ID=" + reply.ID.ToString());
        }
    }
}
