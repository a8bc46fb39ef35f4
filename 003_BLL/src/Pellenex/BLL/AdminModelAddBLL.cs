using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public class AdminModelAddBLL
    {
        public ModelInfo ReadModelInfo(int ID)
        {
            using (DataBase db = new DataBase())
            {
                return new AdminModelAddDAL().ReadModelInfo(ID, db);
            }
        }

        public void Add(ModelInfo model)
        {
            using (DataBase db = new DataBase())
            {
                new AdminModelAddDAL().Add(model, db);
                if (model.ID == 0)
                {
                    Script.Alert("添加成功", "Admin_Model.aspx");
                }
                else
                {
                    PublicDAL.Refresh_Template(Forum.ModelID,db);
                    Script.Alert("修改成功", "Admin_Model.aspx");
                }
            }
        }
    }
}
