/*
 * Batch-deletes links from a comma-separated ID list and pages the link table in ascending ID
 * order. Deletion refreshes the link data through PublicDAL.Refresh_Link. The listing returns its
 * navigation string through the ref parameter.
 */
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 友情链接基础操作类
    /// </summary>
    public class AdminLinkDAL
    {
        /// <summary>
        /// 友情链接批量删除操作
        /// </summary>
        /// <param name="DelID">友情链接删除ID</param>
        /// <param name="db">数据库连接</param>
        public void DelLink(string DelID, DataBase db)
        {
            // The IDs are normalised by IdList before being spliced into the IN clause, and the
            // refresh runs only after the delete succeeds.
            db.ExecuteNonQuery("Delete From Pellenex_Link Where ID In (" + IdList(DelID) + ")");
            PublicDAL.Refresh_Link(db);
        }

        /// <summary>
        /// Each comma-separated part is parsed as an integer and rejoined, for example "1, 2,3"
        /// becomes "1,2,3". A trailing comma or a non-numeric part throws FormatException.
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

        /// <summary>
        /// 友情链接列表
        /// </summary>
        /// <param name="Page">当前页码</param>
        /// <param name="PageSize">每页记录个数</param>
        /// <param name="SizePerPage">Pager宽度</param>
        /// <param name="OutString">输出分页</param>
        /// <param name="db">数据库连接</param>
        /// <returns>数据表</returns>
        public DataTable ReadLinkList(int Page, int PageSize, int SizePerPage, ref string OutString, DataBase db)
        {
            PagerClass Pager = new PagerClass();
            Pager.TableName = "Pellenex_Link ";
            Pager.Fields = "ID,Link_Title,Link_Url,Link_Logo";
            Pager.OrderField = "ID";
            Pager.OrderType = "Asc";
            Pager.PageSize = PageSize;
            Pager.CurrentPage = Page;
            Pager.SizePerPage = SizePerPage;
            // GetPage runs before ExecuteDataTable on the same pager. The page size and the width
            // of the navigation bar come from the caller.
            OutString = Pager.GetPage(db);
            return Pager.ExecuteDataTable(db);
        }
    }
}
