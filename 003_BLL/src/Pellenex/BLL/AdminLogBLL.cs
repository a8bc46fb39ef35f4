using System.Data;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminLogBLL
    {
        public DataTable ReadLogList(int CurrentPage, out string PageString)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminLogDAL().ReadLogList(CurrentPage, out  PageString, db);
            }
        }

        public void DelLog(string DelID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminLogDAL().DelLog(DelID, db);
            }
            Script.Alert("删除成功", "Admin_Log.aspx");
        }
    }
}
