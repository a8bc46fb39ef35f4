using System.Data;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminModelSelectBLL
    {
        public DataTable ReadModelList()
        {
            using (DataBase db = new DataBase())
            {
                return new AdminModelSelectDAL().ReadModelList(db);
            }
        }

        public DataTable ReadSkinList(string ModelID)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminModelSelectDAL().ReadSkinList(ModelID, db);
            }
        }

        public void UpdateModelAndSkin(string ModelID, string SkinID)
        {
            string StylePath;
            using (DataBase db = new DataBase())
            {
                AdminModelSelectDAL select = new AdminModelSelectDAL();
                StylePath = select.ReadStylePath(SkinID, db);
                select.UpdateModelAndSkin(ModelID, SkinID, StylePath, db);
            }
            Forum.ModelID = ModelID;
            Forum.SkinID = SkinID;
            Forum.StylePath = StylePath;
            Script.Alert("操作成功");
        }
    }
}
