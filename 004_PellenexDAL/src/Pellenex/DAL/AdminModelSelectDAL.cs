/*
 * Supports choosing the active forum template and skin. It lists templates, lists the skins of one
 * template, reads a skin's style path, and writes the chosen template, skin and path into
 * Pellenex_Config before calling PublicDAL.Refresh_Template.
 */
using System;
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 论坛模板/风格设置操作类
    /// </summary>
    public class AdminModelSelectDAL
    {
        /// <summary>
        /// 读取论坛模板列表
        /// </summary>
        /// <param name="db">数据库连接</param>
        /// <returns>数据集</returns>
        public DataTable ReadModelList(DataBase db)
        {
            return db.ExecuteDataTable("Select ID,Model_Name From Pellenex_Model Order By ID");
        }

        /// <summary>
        /// 读取风格列表
        /// </summary>
        /// <param name="ModelID">论坛模板ID</param>
        /// <param name="db">数据库连接</param>
        /// <returns>数据集</returns>
        public DataTable ReadSkinList(string ModelID, DataBase db)
        {
            // ModelID is trimmed and parsed as an integer, so " 3 " becomes 3. A null value throws
            // from Trim, and a non-numeric value throws from int.Parse.
            return db.ExecuteDataTable("Select ID,Skin_Name From Pellenex_Skin Where Skin_ModelID=" + int.Parse(ModelID.Trim()).ToString() + " Order By ID");
        }

        /// <summary>
        /// 读取论坛样式路径
        /// </summary>
        /// <param name="SkinID">论坛风格ID</param>
        /// <param name="db">数据库连接</param>
        /// <returns>论坛样式路径</returns>
        public string ReadStylePath(string SkinID, DataBase db)
        {
            string StylePath = string.Empty;
            // SkinID is trimmed and parsed the same way before it is placed in the query.
            object obj = db.ExecuteScalar("Select Skin_Path From Pellenex_Skin Where ID=" + int.Parse(SkinID.Trim()).ToString());
            // Both a null result and a DBNull value fall through to the empty string.
            if (obj != null && obj != DBNull.Value)
            {
                StylePath = obj.ToString();
            }

            return StylePath;
        }

        /// <summary>
        /// 更新风格/模板操作
        /// </summary>
        /// <param name="ModelID">模板ID</param>
        /// <param name="SkinID">风格ID</param>
        /// <param name="StylePath">风格样式相对路径</param>
        public void UpdateModelAndSkin(string ModelID, string SkinID, string StylePath, DataBase db)
        {
            // The UPDATE has no Where clause, so it applies to every row of Pellenex_Config. Both
            // IDs are parsed as integers, and the path has its quotes doubled, with null written
            // as empty.
            db.ExecuteNonQuery("Update Pellenex_Config Set ModelID=" + int.Parse(ModelID.Trim()).ToString() + ",SkinID=" + int.Parse(SkinID.Trim()).ToString() + ",Style_Path='" + (StylePath ?? string.Empty).Replace("'", "''") + "'");
            // Refresh_Template receives the original ModelID string, not the parsed integer.
            PublicDAL.Refresh_Template(ModelID, db);
        }
    }
}
