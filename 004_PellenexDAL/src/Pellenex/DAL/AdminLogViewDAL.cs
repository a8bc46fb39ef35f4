/*
 * Loads one operation log entry by ID into a LogInfo. Columns are read by position, so the select
 * list and the indexes below must change together.
 */
using System;
using System.Data;

using Pellenex.Model;
using Pellenex.Function;
using Pellenex.Enum;

namespace Pellenex.DAL
{
    /// <summary>
    /// 查看操作日志详情操作类
    /// </summary>
    public class AdminLogViewDAL
    {
        /// <summary>
        /// 读取操作日志详细数据
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        public LogInfo ReadLogInfo(int ID, DataBase db)
        {
            LogInfo log = new LogInfo();

            using (var _read = db.ExecuteReader("Select Log_Type,Log_BoardID,Log_TopicID,Log_ReplyID,Log_Title,Log_Content,Log_CoinNum,Log_PointNum,Log_DealUser,Log_User,Log_Reason,Log_AddTime " +
                "From Pellenex_Log Where ID=" + ID.ToString()))
            {
                if (_read.Read())
                {
                    // Fields are set only when the row exists; otherwise the LogInfo is returned
                    // as constructed.
                    log.ID = ID;
                    log.Type = _read[0].ToString();
                    // GetInt32 and GetDateTime need non-NULL values in the board, topic, reply,
                    // coin, point and time columns. The text fields use ToString, which turns NULL
                    // into an empty string.
                    log.BoardID = _read.GetInt32(1);
                    log.TopicID = _read.GetInt32(2);
                    log.ReplyID = _read.GetInt32(3);
                    log.Title = _read[4].ToString();
                    log.Content = _read[5].ToString();
                    log.CoinNum = _read.GetInt32(6);
                    log.PointNum = _read.GetInt32(7);
                    log.DealUser = _read[8].ToString();
                    log.User = _read[9].ToString();
                    log.Reason = _read[10].ToString();
                    log.AddTime = _read.GetDateTime(11);
                }
            }

            return log;
        }
    }
}
