/*
 * Deletes a forum template together with its skins, and lists every template by ID for the admin
 * page.
 */
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 论坛模板基础操作类
    /// </summary>
    public class AdminModelDAL
    {
        /// <summary>
        /// 删除指定论坛模板
        /// </summary>
        /// <param name="ID">论坛模板ID</param>
        /// <param name="db">数据库连接</param>
        public void DelModel(int ID, DataBase db)
        {
            // Skins that point at the template through Skin_ModelID are deleted first, then the
            // template row itself. No cache refresh runs here.
            db.ExecuteNonQuery("Delete From Pellenex_Skin Where Skin_ModelID=" + ID.ToString());
            db.ExecuteNonQuery("Delete From Pellenex_Model Where ID=" + ID.ToString());
        }

        /// <summary>
        /// 读取论坛模板列表
        /// </summary>
        /// <param name="db">数据库连接</param>
        /// <returns>数据表</returns>
        public DataTable ReadModelList(DataBase db)
        {
            return db.ExecuteDataTable("Select ID,Model_Name From Pellenex_Model Order By ID");
        }
    }
}
