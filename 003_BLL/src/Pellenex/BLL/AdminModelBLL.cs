using System.Data;
using Pellenex.Function;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class AdminModelBLL
    {
        public void DelModel(int ID)
        {
            if (ID.ToString() == Forum.ModelID)
            {
                Script.Alert("操作失败");
            }
            using (DataBase db = new DataBase())
            {
                new AdminModelDAL().DelModel(ID, db);
            }
            Script.Alert("删除成功", "Admin_Model.aspx");
        }

        public DataTable ReadModelList()
        {
            using (DataBase db = new DataBase())
            {
                DataTable dt = new AdminModelDAL().ReadModelList(db);
                for (int i = 0;i<dt.Rows.Count;i++)
                {
                    if (dt.Rows[i]["ID"].ToString() == Forum.ModelID)
                    {
                        dt.Rows[i]["Model_Name"] = dt.Rows[i]["Model_Name"] + "&nbsp;<font color=red>[ 当前正在使用 ]</font>";
                    }
                }
                return dt;
            }
        }
    }
}
