using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public class AdminLogViewBLL
    {
        public LogInfo ReadLogInfo(int ID)
        {
           using (DataBase db = new DataBase())
           {
               return new AdminLogViewDAL().ReadLogInfo(ID, db);
           }
        }
    }
}
