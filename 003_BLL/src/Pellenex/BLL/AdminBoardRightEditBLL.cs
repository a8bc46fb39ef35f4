using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminBoardRightEditBLL
    {
         public PermisionInfo ReadPermisionInfo(int ID)
         {
             using (DataBase db = new DataBase())
             {
                 return new AdminBoardRightEditDAL().ReadPermisionInfo(ID,db);
             }
         }

         public void Update(string boardname,string groupname, PermisionInfo permision)
         {
             using (DataBase db = new DataBase())
             {
                 new AdminBoardRightEditDAL().Update(permision, db);
             }
             Script.Alert("操作成功", "Admin_BoardRightEdit.aspx?ID=" + permision.ID + "&BoardName=" + boardname + "&GroupName=" + groupname);
         }
    }
}
