using System.Data;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminEmotBLL
    {
        public DataTable ReadEmotList(int Page, int PageSize, int SizePerPage, ref string OutString)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminEmotDAL().ReadEmotList(Page, PageSize, SizePerPage, ref OutString, db);
            }
        }

        public void DelEmot(string DelID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminEmotDAL().DelEmot(DelID, db);
            }
            Script.Alert("删除成功","Admin_Emot.aspx");
        }

        public void MoveUpEmot(int ID, int OrderID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminEmotDAL().MoveUpEmot(ID, OrderID, db);
            }
            Script.Alert("上移成功", "Admin_Emot.aspx");
        }

        public void MoveDownEmot(int ID, int OrderID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminEmotDAL().MoveDownEmot(ID, OrderID, db);
            }
            Script.Alert("下移成功", "Admin_Emot.aspx");
        }
    }
}
