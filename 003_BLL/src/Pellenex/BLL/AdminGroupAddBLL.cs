using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminGroupAddBLL
    {
        public void Add(GroupInfo group) 
        {
            using (DataBase db = new DataBase())
            {
                new AdminGroupAddDAL().Add(group, db);
            }
            Script.Alert("操作成功","Admin_Group.aspx");
        }

        public GroupInfo ReadGroupInfo(int ID)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminGroupAddDAL().ReadGroupInfo(ID,db);
            }
        }
    }
}
