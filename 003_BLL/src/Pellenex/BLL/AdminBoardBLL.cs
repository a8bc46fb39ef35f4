using System;
using System.Text;
using System.Collections;
using Pellenex.Model;
using Pellenex.Function;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class AdminBoardBLL
    {
        public string ShowBoard()
        {
            DataBase db = new DataBase();
            StringBuilder str = new StringBuilder();
            ArrayList list = new AdminBoardDAL().ReadBoardList(db);
            foreach (BoardInfo board in list)
            {
                str.Append("<tr class=forumRow>");
                str.Append("<td width=45% height=27>" + Filter.ReCode(board.Title) + "</td>");
                str.Append("<td width=15% height=27>版主：" + Filter.ReCode(board.Master.Replace("|", "&nbsp;")) + "</td>");
                str.Append("<td width=10% height=27>锁定："+board.IsLock+"</td>");
                str.Append("<td width=10% height=27><a href='Admin_BoardRight.aspx?ID=" + board.ID + "&Name=" + Filter.ReCode(board.Title) + "'><font color=red>本版户组权限</font></a></td>");
                str.Append("<td width=25% height=27>");
                str.Append("<a href=Admin_Board.aspx?Action=MoveUp&ID=" + board.ID.ToString() + "&Order=" + board.Order.ToString() + "&FatherID=" + board.FatherID.ToString() + ">上移</a>&nbsp;");
                str.Append("<a href=Admin_Board.aspx?Action=MoveDown&ID=" + board.ID.ToString() + "&Order=" + board.Order.ToString() + "&FatherID=" + board.FatherID.ToString() + ">下移</a>&nbsp;");
                str.Append("<a href=Admin_BoardAdd.aspx?ID=" + board.ID.ToString() + ">修改</a>&nbsp;");
                str.Append("<a href=Admin_Board.aspx?Action=Del&ID=" + board.ID.ToString() + " onclick='return check()'>删除</a></td>");
                str.Append("</tr>");
            }
            db.Dispose();
            return str.ToString();
        }

        public void DelBoard(int ID)
        {
            using (DataBase db = new DataBase())
            {
                AdminBoardDAL add = new AdminBoardDAL();
                add.DelBoard(ID, db);
            }
            Script.Alert("删除成功","Admin_Board.aspx");
        }

        public void MoveUpBoard(int ID, int OrderID, int FatherID)
        {
            using (DataBase db = new DataBase())
            {
                AdminBoardDAL add = new AdminBoardDAL();
                add.MoveUpBoard(ID, OrderID, FatherID, db);
            }
            Script.Alert("上移成功","Admin_Board.aspx");
        }

        public void MoveDownBoard(int ID, int OrderID, int FatherID)
        {
            using (DataBase db = new DataBase())
            {
                AdminBoardDAL add = new AdminBoardDAL();
                add.MoveDownBoard(ID, OrderID, FatherID, db);
            }
            Script.Alert("下移成功", "Admin_Board.aspx");
        }
    }
}
