using System;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminGroupBLL
    {
        public string Display()
        {
            string str = string.Empty;
            bool f1 = false;
            bool f2 = false;
            bool f3 = false;
            System.Collections.ArrayList list = null;
            using (DataBase db = new DataBase())
            {
                list = new AdminGroupDAL().ReadGroupList(db);
            }
            foreach (GroupInfo group in list)
            {
                if (group.Type == 1)
                {
                    if (f1 == false) { str = str + "[ <font color=red><strong>系统用户组</strong></font> ]<br><br>"; }
                    f1 = true;
                    str = str + "&nbsp;&nbsp;&nbsp+ " + Filter.ReCode(group.Name) + "&nbsp;&nbsp;<a href=Admin_GroupAdd.aspx?ID=" + group.ID + ">修改</a><br><br>";
                }
                if (group.Type == 2)
                {
                    if (f2 == false) { str = str + "[ <font color=blue><strong>注册用户组</strong></font> ]<br><br>"; }
                    f2 = true;
                    str = str + "&nbsp;&nbsp;&nbsp+ " + Filter.ReCode(group.Name) + "&nbsp;&nbsp;积分：" + group.Point + "&nbsp;&nbsp;<a href=Admin_RegGroupAdd.aspx?ID=" + group.ID + ">修改</a>&nbsp;&nbsp;<a href=?ID=" + group.ID + " onclick='return check()'>删除</a><br><br>";
                }
                if (group.Type == 3)
                {
                    if (f3 == false) { str = str + "[ <font color=black><strong>特殊用户组</strong></font> ]<br><br>"; }
                    f3 = true;
                    str = str + "&nbsp;&nbsp;&nbsp+ " + Filter.ReCode(group.Name) + "&nbsp;&nbsp;<a href=Admin_GroupAdd.aspx?ID=" + group.ID + ">修改</a>&nbsp;&nbsp;<a href=?ID=" + group.ID + " onclick='return check()'>删除</a><br><br>";
                }
            }
            return str;
        }

        public void Del(int ID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminGroupDAL().Del(ID, db);
            }
            Script.Alert("删除成功", "Admin_Group.aspx");
        }
    }
}
