using System;
using System.Collections;
using Pellenex.Model;
using Pellenex.Function;
using Pellenex.Enum;
using System.Data;
using System.Data.OleDb;

namespace Pellenex.DAL
{
    public class AdminBoardDAL
    {
        /// <summary>
        /// 获取所属论坛列表，第一项为"作为大版面"(ID为0)
        /// </summary>
        /// <param name="db">数据库对象</param>
        /// <returns>ID,Board_Name 两列的数据表</returns>
        public DataTable ReadBigBoardList(DataBase db)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Board_Name", typeof(string));
            dt.Rows.Add(0, Language.AsBigBoard);
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,Board_Title,Board_Depth From Pellenex_Board Order By Board_RootID,Board_Order"))
            {
                while (dr.Read())
                {
                    int depth = dr.GetInt32(2);
                    string title = string.Empty;
                    switch (depth)
                    {
                        case 0:
                            title += "╋";
                            break;
                        case 1:
                            title += "│ ├";
                            break;
                        default:
                            break;
                    }
                    if (depth > 1)
                    {
                        title += "│";
                        for (int i = 1; i < depth; i++)
                        {
                            title += " │";
                        }
                        title += " ├";
                    }
                    title += Filter.ReCode(dr[1].ToString());
                    dt.Rows.Add(dr.GetInt32(0), title);
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取论坛列表
        /// </summary>
        /// <param name="db">数据库对象</param>
        /// <returns>BoardInfo 数组</returns>
        public ArrayList ReadBoardList(DataBase db)
        {
            ArrayList list = new ArrayList();
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,Board_Title,Board_Master,Board_IsLock,Board_Order,Board_FatherID From Pellenex_Board Order By Board_RootID,Board_Order"))
            {
                while (dr.Read())
                {
                    BoardInfo board = new BoardInfo();
                    board.ID = dr.GetInt32(0);
                    board.Title = dr[1].ToString();
                    board.Master = dr[2].ToString();
                    board.IsLock = dr.GetBoolean(3);
                    board.Order = dr.GetInt32(4);
                    board.FatherID = dr.GetInt32(5);
                    list.Add(board);
                }
            }
            return list;
        }
        /// <summary>
        /// 删除论坛及其权限数据，含有子版面时不允许删除
        /// </summary>
        /// <param name="ID">论坛ID</param>
        /// <param name="db">数据库对象</param>
        public void DelBoard(int ID, DataBase db)
        {
            object o = db.ExecuteScalar("Select Board_FatherID From Pellenex_Board Where ID=" + ID);
            if ((o == null) || (o == System.DBNull.Value))
            {
                Script.Alert("数据不存在");
            }
            int fatherid = Convert.ToInt32(o);
            if (PublicDAL.GetNum("Select Count(ID) From Pellenex_Board Where Board_FatherID=" + ID, db) > 0)
            {
                Script.Alert(Language.WithChild);
            }
            db.ExecuteNonQuery("Delete From Pellenex_Board Where ID=" + ID);
            db.ExecuteNonQuery("Delete From Pellenex_Permision Where Permision_BoardID=" + ID);
            if (fatherid > 0)
            {
                db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum-1 Where ID=" + fatherid);
            }
            // 更新论坛缓存
            PublicDAL.Refresh_BoardCache(db);
            PublicDAL.Refresh_BoardPower(db);
        }
        /// <summary>
        /// 论坛上移一位(大版面交换Board_RootID，子版面在同一父版面内交换Board_Order)
        /// </summary>
        /// <param name="ID">论坛ID</param>
        /// <param name="OrderID">论坛顺序ID</param>
        /// <param name="FatherID">父论坛ID</param>
        /// <param name="db">数据库对象</param>
        public void MoveUpBoard(int ID, int OrderID, int FatherID, DataBase db)
        {
            MoveBoard(ID, OrderID, FatherID, "<", "Desc", "已经是最顶了", db);
        }
        /// <summary>
        /// 论坛下移一位(大版面交换Board_RootID，子版面在同一父版面内交换Board_Order)
        /// </summary>
        public void MoveDownBoard(int ID, int OrderID, int FatherID, DataBase db)
        {
            MoveBoard(ID, OrderID, FatherID, ">", "Asc", "已经是最底了", db);
        }
        /// <summary>
        /// 与上一个(Compare为"<")或下一个(">")同级版面交换位置
        /// </summary>
        private void MoveBoard(int ID, int OrderID, int FatherID, string Compare, string Sort, string Msg, DataBase db)
        {
            if (FatherID == 0)
            {
                int rootid = ReadRootID(ID, db);
                object o = db.ExecuteScalar("Select Top 1 Board_RootID From Pellenex_Board Where Board_FatherID=0 And Board_RootID" + Compare + rootid + " Order By Board_RootID " + Sort);
                if ((o == null) || (o == System.DBNull.Value))
                {
                    Script.Alert(Msg);
                }
                SwapRootID(rootid, Convert.ToInt32(o), db);
            }
            else
            {
                int theID = 0, theOrder = 0;
                using (OleDbDataReader dr = db.ExecuteReader("Select Top 1 ID,Board_Order From Pellenex_Board Where Board_FatherID=" + FatherID + " And Board_Order" + Compare + OrderID + " Order By Board_Order " + Sort))
                {
                    if (dr.Read())
                    {
                        theID = dr.GetInt32(0);
                        theOrder = dr.GetInt32(1);
                    }
                    else
                    {
                        Script.Alert(Msg);
                    }
                }
                if (Compare == "<")
                {
                    SwapOrder(theID, theOrder, ID, OrderID, db);
                }
                else
                {
                    SwapOrder(ID, OrderID, theID, theOrder, db);
                }
            }
            // 更新论坛缓存
            PublicDAL.Refresh_BoardCache(db);
        }
        /// <summary>
        /// 读取大版面的Board_RootID
        /// </summary>
        private int ReadRootID(int ID, DataBase db)
        {
            object o = db.ExecuteScalar("Select Board_RootID From Pellenex_Board Where ID=" + ID);
            if ((o == null) || (o == System.DBNull.Value))
            {
                Script.Alert("数据不存在");
            }
            return Convert.ToInt32(o);
        }
        /// <summary>
        /// 交换两个大版面(连同其下属版面)的Board_RootID
        /// </summary>
        private void SwapRootID(int RootID1, int RootID2, DataBase db)
        {
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=0 Where Board_RootID=" + RootID1);
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=" + RootID1 + " Where Board_RootID=" + RootID2);
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=" + RootID2 + " Where Board_RootID=0");
        }
        /// <summary>
        /// 交换两个相邻同级子版面(连同其下属版面)的Board_Order，UpID在前，DownID在后
        /// </summary>
        private void SwapOrder(int UpID, int UpOrder, int DownID, int DownOrder, DataBase db)
        {
            int upmax = Convert.ToInt32(db.ExecuteScalar("Select Max(Board_Order) From Pellenex_Board Where ID=" + UpID + " Or Board_FatherPath Like '%|" + UpID + "|%'"));
            int downmax = Convert.ToInt32(db.ExecuteScalar("Select Max(Board_Order) From Pellenex_Board Where ID=" + DownID + " Or Board_FatherPath Like '%|" + DownID + "|%'"));
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=Board_Order+" + (downmax - upmax) + " Where ID=" + UpID + " Or Board_FatherPath Like '%|" + UpID + "|%'");
            db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=Board_Order-" + (DownOrder - UpOrder) + " Where ID=" + DownID + " Or Board_FatherPath Like '%|" + DownID + "|%'");
        }
    }
}
