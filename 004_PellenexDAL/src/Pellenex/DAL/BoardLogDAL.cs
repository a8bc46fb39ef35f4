/*
 * Reads one page of management log entries for one board through a PagerClass on Pellenex_Log,
 * maps each row onto a LogInfo, and returns the pager's page string through the out parameter.
 * Entries come newest ID first. The reader is disposed before GetPage runs on the same pager.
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
	/// 版块日志DAL
	/// </summary>
	public sealed class BoardLogDAL
	{
        #region 论坛版块管理函数——相关日志

        /// <summary>
        /// 读取管理日志
        /// </summary>
        /// <param name="CurrentPage">当前页</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="SizePerPage">每页大小</param>
        /// <param name="StylePath">模板路径</param>
        /// <param name="BoardID">版块ID</param>
        /// <param name="PageString">分页</param>
        /// <param name="db">数据库</param>
        /// <returns></returns>
        public static System.Collections.ArrayList ReadLogList(int CurrentPage, int PageSize, int SizePerPage, string StylePath, int BoardID, out string PageString, DataBase db)
        {
            ArrayList LogList = new ArrayList();
            PagerClass p = new PagerClass();
            p.TableName = "Pellenex_Log";
            p.Fields = "Log_Type,Log_User,Log_DealUser,Log_Reason,Log_CoinNum,Log_PointNum,Log_AddTime";
            // The pager sorts by ID even though ID is not in Fields, so no LogInfo carries an ID.
            p.OrderField = "ID";
            p.OrderType = "Desc";
            p.PageSize = PageSize;
            p.CurrentPage = CurrentPage;
            p.SizePerPage = SizePerPage;
            p.StylePath = StylePath;
            // Condition holds a full Where clause built from the integer board ID, and QueryString
            // carries the same BoardID. For example, BoardID 5 gives "Where Log_BoardID=5" and
            // "BoardID=5".
            p.Condition = "Where Log_BoardID=" + BoardID;
            p.QueryString = "BoardID=" + BoardID;
            using (OleDbDataReader read = p.ExecuteReader(db))
            {
                while (read.Read())
                {
                    LogInfo info = new LogInfo();
                    info.Type = read[0].ToString();
                    info.User = read[1].ToString();
                    info.DealUser = read[2].ToString();
                    info.Reason = read[3].ToString();
                    // CoinNum, PointNum and AddTime use typed getters that throw on DBNull, while
                    // the text columns use ToString, which accepts DBNull.
                    info.CoinNum = read.GetInt32(4);
                    info.PointNum = read.GetInt32(5);
                    info.AddTime = read.GetDateTime(6);
                    LogList.Add(info);
                }
            }
            PageString = p.GetPage(db);
            return LogList;
        }

        #endregion
    }
}
