using System.Data;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminFaceBLL
    {
        public DataTable   ReadFace(int CurrentPage,string FileName,out string PageString)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminFaceDAL().ReadFace(CurrentPage, FileName, out  PageString, db);
            }
        }

        public void DelFace(string UploadID)
        {
            using (DataBase db = new DataBase())
            {
                new AdminFaceDAL().DelFace(UploadID, db);
            }
            Script.Alert("删除成功", "Admin_Face.aspx");
        }
    }
}
