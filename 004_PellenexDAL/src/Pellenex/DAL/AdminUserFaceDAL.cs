/*
 * Manages the list of user face images. It deletes a set of rows by ID and moves one row up or
 * down the display order by trading order values with its nearest neighbour. It also reads one
 * page of the list, sorted by UserFace_Order, through PagerClass.
 */
using System.Data.OleDb;
using Pellenex.Function;
using System.Data;

namespace Pellenex.DAL
{
    public class AdminUserFaceDAL
    {
        /// <summary>
        /// Normalises a comma-separated ID list by parsing each part as an int and joining the
        /// results, so " 3, 7" becomes "3,7". An empty or non-numeric part makes int.Parse throw
        /// FormatException, and a null argument fails at Split, both before any SQL runs.
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        public void DelUserFace(string DelID,DataBase db)
        {
            db.ExecuteNonQuery("Delete From Pellenex_UserFace Where ID In (" + IdList(DelID) + ")");
        }

        public void MoveUpFace(int ID, int OrderID, DataBase db)
        {
            int upid = 0;
            int uporder = 0;
            // Finds the face with the highest order below OrderID, which is the face shown just
            // before this one.
            using (OleDbDataReader dr = db.ExecuteReader("Select Top 1 ID,UserFace_Order From Pellenex_UserFace Where UserFace_Order<" + OrderID.ToString() + " Order By UserFace_Order Desc"))
            {
                if (dr.Read())
                {
                    upid = dr.GetInt32(0);
                    uporder = dr.GetInt32(1);
                }
                else
                {
                    dr.Close();
                    Script.Alert("已经是最顶了");
                }
            }
            // For adjacent orders, with the neighbour at 4 and the current face at 5, the
            // neighbour becomes 5 and the current face takes 4.
            db.ExecuteNonQuery("Update Pellenex_UserFace Set UserFace_Order=UserFace_Order+1 Where ID=" + upid.ToString());
            db.ExecuteNonQuery("Update Pellenex_UserFace Set UserFace_Order=" + uporder.ToString() + " Where ID=" + ID.ToString());
        }

        public void MoveDownFace(int ID, int OrderID, DataBase db)
        {
            int downid = 0;
            int downorder = 0;
            // Mirrors MoveUpFace by picking the lowest order above OrderID. With the current face
            // at 5 and the neighbour at 6, the neighbour becomes 5 and the current face takes 6.
            using (OleDbDataReader dr = db.ExecuteReader("Select Top 1 ID,UserFace_Order From Pellenex_UserFace Where UserFace_Order>" + OrderID.ToString() + " Order By UserFace_Order Asc"))
            {
                if (dr.Read())
                {
                    downid = dr.GetInt32(0);
                    downorder = dr.GetInt32(1);
                }
                else
                {
                    Script.Alert("已经是最底了");
                }
            }
            db.ExecuteNonQuery("Update Pellenex_UserFace Set UserFace_Order=UserFace_Order-1 Where ID=" + downid.ToString());
            db.ExecuteNonQuery("Update Pellenex_UserFace Set UserFace_Order=" + downorder.ToString() + " Where ID=" + ID.ToString());
        }

        public DataTable ReadFaceList(int Page,int PageSize,int SizePerPage, ref string OutString,DataBase db)
        {
            PagerClass p = new PagerClass();
            p.TableName = "Pellenex_UserFace";
            p.Fields = "ID,UserFace_URL,UserFace_Order";
            p.OrderField = "UserFace_Order";
            p.OrderType = "Asc";
            p.PageSize = PageSize;
            p.CurrentPage = Page;
            p.SizePerPage = SizePerPage;
            // The pager is fully configured before GetPage fills OutString, and the same instance
            // then returns that page's rows.
            OutString = p.GetPage(db);
            return p.ExecuteDataTable(db);
        }
    }
}
