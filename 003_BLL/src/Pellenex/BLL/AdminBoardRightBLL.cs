using System;
using System.Data;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminBoardRightBLL
    {
        public string Display(int BoardID, string boardname)
        {
            string str = string.Empty;
            bool f1 = false;
            bool f2 = false;
            bool f3 = false;
            System.Collections.ArrayList list = null;
            boardname = System.Web.HttpUtility.UrlEncode(boardname);
            using (DataBase db = new DataBase())
            {
                 list = new AdminBoardRightDAL().ReadGroupList(BoardID, db);
            }
            foreach (PermisionInfo permision in list)
            {
                string gname = System.Web.HttpUtility.HtmlEncode(permision.GroupName);
                string gurl = System.Web.HttpUtility.UrlEncode(permision.GroupName);
                if (permision.Type == 2)
                {
                    gname = gname + "&nbsp;(<font color=red>采用了自定义权限</font>)";
                }
                if (permision.GroupType == 1)
                {
                    if (f1 == false) { str = str + "[ <font color=red><strong>系统用户组</strong></font> ]<br><br>"; }
                    f1 = true;
                    str = str + "&nbsp;&nbsp;&nbsp+ " + gname + "&nbsp;&nbsp;<a href='Admin_BoardRightEdit.aspx?ID=" + permision.ID + "&BoardName=" + boardname + "&GroupName=" + gurl + "'>修改</a>&nbsp;&nbsp;<a href='Admin_BoardRight.aspx?DelID=" + permision.ID + "&ID=" + BoardID + "&Name=" + boardname + "'>删除</a><br><br>";
                }
                if (permision.GroupType == 2)
                {
                    if (f2 == false) { str = str + "[ <font color=blue><strong>注册用户组</strong></font> ]<br><br>"; }
                    f2 = true;
                    str = str + "&nbsp;&nbsp;&nbsp+ " + gname + "&nbsp;&nbsp;<a href='Admin_BoardRightEdit.aspx?ID=" + permision.ID + "&BoardName=" + boardname + "&GroupName=" + gurl + "'>修改</a>&nbsp;&nbsp;<a href='Admin_BoardRight.aspx?DelID=" + permision.ID + "&ID=" + BoardID + "&Name=" + boardname + "'>删除</a><br><br>";
                }
                if (permision.GroupType == 3)
                {
                    if (f3 == false) { str = str + "[ <font color=black><strong>特殊用户组</strong></font> ]<br><br>"; }
                    f3 = true;
                    str = str + "&nbsp;&nbsp;&nbsp+ " + gname + "&nbsp;&nbsp;<a href='Admin_BoardRightEdit.aspx?ID=" + permision.ID + "&BoardName=" + boardname + "&GroupName=" + gurl + "'>修改</a>&nbsp;&nbsp;<a href='Admin_BoardRight.aspx?DelID=" + permision.ID + "&ID=" + BoardID + "&Name=" + boardname + "'>删除</a><br><br>";
                }
            }
            return str;
        }

        public DataTable ReadGroup()
        {
            using (DataBase db = new DataBase())
            {
                return new AdminBoardRightDAL().ReadGroup(db);
            }
        }

        public void Del(int BoardID, int ID, string BoardName)
        {
            using (DataBase db = new DataBase())
            {
                new AdminBoardRightDAL().Del(ID, db);
            }
            Script.Alert("删除成功", "Admin_BoardRight.aspx?ID=" + BoardID + "&Name=" + System.Web.HttpUtility.UrlEncode(BoardName));
        }

        public void Add(int GroupID, int BoardID, string BoardName)
        {
            int n = 0;
            using (DataBase db = new DataBase())
            {
               n = new AdminBoardRightDAL().Add(GroupID, BoardID, db);
            }
            if (n == 1)
            {
                Script.Alert("该用户组已经存在");
                return;
            }
            System.Web.HttpContext.Current.Response.Redirect("Admin_BoardRight.aspx?ID=" + BoardID + "&Name=" + System.Web.HttpUtility.UrlEncode(BoardName));
        }
    }
}
