/*
 * Pages the operation log newest ID first, 20 entries per page, and deletes entries by a
 * comma-separated ID list. Unlike the link and icon handlers, it calls no PublicDAL refresh after
 * deleting.
 */
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 操作日志基础操作类
    /// </summary>
    public class AdminLogDAL
    {
        /// <summary>
        /// 读取操作日志列表
        /// </summary>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="PageString">分页字符</param>
        /// <param name="db">数据库连接</param>
        /// <returns></returns>
        public DataTable ReadLogList(int CurrentPage, out string PageString, DataBase db)
        {
            DataTable _table = new DataTable();

            PagerClass Pager = new PagerClass();
            Pager.TableName = "Pellenex_Log";
            Pager.Fields = "ID,Log_Type,Log_User,Log_DealUser,Log_Reason,Log_CoinNum,Log_PointNum,Log_AddTime";
            Pager.OrderField = "ID";
            Pager.OrderType = "Desc";
            Pager.PageSize = 20;
            Pager.CurrentPage = CurrentPage;
            Pager.SizePerPage = 20;
            Pager.StylePath = "css";
            // The literal "None" is passed to PagerClass as the condition. The other listings in
            // these files leave Condition unset when no filter applies.
            Pager.Condition = "None";
            // The rows are read first, and then GetPage builds the navigation string from the same
            // settings.
            _table = Pager.ExecuteDataTable(db);
            PageString = Pager.GetPage(db);

            return _table;

        }

        /// <summary>
        /// 删除操作日志操作
        /// </summary>
        /// <param name="DelID">删除ID集合</param>
        /// <param name="db">数据库连接</param>
        public void DelLog(string DelID, DataBase db)
        {
            // IdList turns DelID into an integer list for the IN clause.
            db.ExecuteNonQuery("Delete From Pellenex_Log Where ID In (" + IdList(DelID) + ")");
        }

        /// <summary>
        /// Parses each comma-separated part as an integer, for example " 8,15" becomes "8,15". An
        /// empty or invalid part throws.
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = (ids ?? string.Empty).Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }
    }
}
