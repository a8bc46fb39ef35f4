using System.Data;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminFileBLL
    {
        public DataTable ReadFile(int CurrentPage, string FileName, out string PageString)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminFileDAL().ReadFile(CurrentPage, FileName, out  PageString, db);
            }
        }

        public void DelFile(string UploadID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminFileDAL().DelFile(UploadID, db);
            }
            Script.Alert("删除成功", "Admin_File.aspx");
        }
    }
}
