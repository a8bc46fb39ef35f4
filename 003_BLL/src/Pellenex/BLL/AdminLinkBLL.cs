using System.Data;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminLinkBLL
    {
        public void DelLink(string DelID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminLinkDAL().DelLink(DelID, db);
            }
            Script.Alert("删除成功", "Admin_Link.aspx");
        }

        public DataTable ReadLinkList(int Page,int PageSize,int SizePerPage,ref string OutString)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminLinkDAL().ReadLinkList(Page, PageSize, SizePerPage, ref OutString, db);
            }
        }
    }
}
