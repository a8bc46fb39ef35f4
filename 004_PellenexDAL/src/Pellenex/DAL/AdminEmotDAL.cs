/*
 * Manages the mood icon table Pellenex_Emot for the admin pages. It provides a paged listing
 * ordered by Emot_Order, batch deletion from a comma-separated ID list, and moving one icon up or
 * down by trading order values with its nearest neighbour. Each method that changes rows ends with
 * PublicDAL.Refresh_Emot, so whatever is rebuilt from the table sees the change; the listing calls
 * no refresh. The caller supplies the DataBase connection, and the class keeps no state of its
 * own.
 */
using System.Data;

using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
    /// <summary>
    /// 心情图标基础操作类
    /// </summary>
    public class AdminEmotDAL
    {
        /// <summary>
        /// 读取心情图标列表
        /// </summary>
        /// <param name="Page">当前页码</param>
        /// <param name="PageSize">每页记录条数</param>
        /// <param name="SizePerPage">动态记录条数</param>
        /// <param name="OutString">输出分页</param>
        /// <param name="db">数据库连接</param>
        /// <returns></returns>
        public DataTable ReadEmotList(int Page, int PageSize, int SizePerPage, ref string OutString, DataBase db)
        {
            // The pager reads ID, URL and order value in ascending Emot_Order. GetPage fills
            // OutString with the page navigation before ExecuteDataTable returns the rows of the
            // requested page.
            PagerClass Pager = new PagerClass();
            Pager.TableName = "Pellenex_Emot";
            Pager.Fields = "ID,Emot_URL,Emot_Order";
            Pager.OrderField = "Emot_Order";
            Pager.OrderType = "Asc";
            Pager.PageSize = PageSize;
            Pager.CurrentPage = Page;
            Pager.SizePerPage = SizePerPage;
            OutString = Pager.GetPage(db);
            return Pager.ExecuteDataTable(db);
        }

        /// <summary>
        /// 删除心情图标数据
        /// </summary>
        /// <param name="DelID">心情图标ID</param>
        /// <param name="db">数据库连接</param>
        public void DelEmot(string DelID, DataBase db)
        {
            // IdList rewrites the raw DelID into a list of integers before it is placed inside the
            // IN clause.
            db.ExecuteNonQuery("Delete From Pellenex_Emot Where ID In (" + IdList(DelID) + ")");

            PublicDAL.Refresh_Emot(db);
        }

        /// <summary>
        /// Splits on commas and writes each part back as the integer int.Parse reads from it. For
        /// example, " 3, 07" becomes "3,7". A part that is not an integer throws a FormatException
        /// before any statement runs. That includes the single empty part left by null, by "" or by
        /// a trailing comma.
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
        /// 心情图标ID上移一次
        /// </summary>
        /// <param name="ID">心情图标ID</param>
        /// <param name="OrderID">心情图标顺序ID</param>
        /// <param name="db">数据库连接</param>
        public void MoveUpEmot(int ID, int OrderID, DataBase db)
        {
            int theID = 0, theOrder = 0;
            // Takes the row with the largest Emot_Order below OrderID, which is the icon just
            // above this one in the ascending list.
            using (var _read = db.ExecuteReader("Select Top 1 ID,Emot_Order From Pellenex_Emot Where Emot_Order<" + OrderID.ToString() + " Order By Emot_Order Desc"))
            {
                if (_read.Read())
                {
                    theID = _read.GetInt32(0);
                    theOrder = _read.GetInt32(1);
                }
                else
                {
                    // No icon has a smaller order value; the alert tells the admin the icon is
                    // already at the top.
                    Script.Alert("已经是最顶了");
                }
            }

            // Suppose this icon has order 5 and the neighbour above has 3. The neighbour goes to 4
            // and this icon takes 3, so the two trade places. theOrder was captured before either
            // update, so the order of the two updates does not change the result.
            db.ExecuteNonQuery("Update Pellenex_Emot Set Emot_Order=Emot_Order+1 Where ID=" + theID.ToString());
            db.ExecuteNonQuery("Update Pellenex_Emot Set Emot_Order=" + theOrder.ToString() + " Where ID=" + ID.ToString());

            PublicDAL.Refresh_Emot(db);
        }

        /// <summary>
        /// 心情图标ID下移一次
        /// </summary>
        /// <param name="ID">心情图标ID</param>
        /// <param name="OrderID">心情图标顺序ID</param>
        /// <param name="db">数据库连接</param>
        public void MoveDownEmot(int ID, int OrderID, DataBase db)
        {
            int theID = 0, theOrder = 0;
            // Mirror of the move up: takes the row with the smallest Emot_Order above OrderID, the
            // icon just below this one.
            using (var _read = db.ExecuteReader("Select Top 1 ID,Emot_Order From Pellenex_Emot Where Emot_Order>" + OrderID.ToString() + " Order By Emot_Order Asc"))
            {
                if (_read.Read())
                {
                    theID = _read.GetInt32(0);
                    theOrder = _read.GetInt32(1);
                }
                else
                {
                    Script.Alert("已经是最底了");
                }
            }

            // Suppose this icon has order 5 and the neighbour below has 8. The neighbour drops to
            // 7 and this icon takes 8, which puts it after the neighbour in the ascending order.
            db.ExecuteNonQuery("Update Pellenex_Emot Set Emot_Order=Emot_Order-1 Where ID=" + theID.ToString());
            db.ExecuteNonQuery("Update Pellenex_Emot Set Emot_Order=" + theOrder.ToString() + " Where ID=" + ID.ToString());

            PublicDAL.Refresh_Emot(db);
        }
    }
}
