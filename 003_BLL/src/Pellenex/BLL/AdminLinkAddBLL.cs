using Pellenex.Model;
using Pellenex.Function;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class AdminLinkAddBLL
    {
        public LinkInfo ReadLinkInfo(int ID)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminLinkAddDAL().ReadLinkInfo(ID,db);
            }
        }

        public void Add(LinkInfo link)
        {
            using (DataBase db = new DataBase())
            {
                new AdminLinkAddDAL().Add(link, db);
            }
            if (link.ID == 0)
            {
                Script.Alert("添加成功","Admin_Link.aspx");
            }
            else
            {
                Script.Alert("修改成功", "Admin_Link.aspx");
            }
        }
    }
}
