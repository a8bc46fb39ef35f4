/*
 * Reads, updates and inserts rows of the Pellenex_Emot table through a caller-supplied DataBase,
 * building SQL text in which URLs pass through Escape. New rows get an order one past the current
 * maximum Emot_Order, or 1 on an empty table. Add and FolderAdd both call PublicDAL.Refresh_Emot
 * after writing.
 */
using System;
using System.IO;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 心情图标插入/更新操作类
    /// </summary>
    public class AdminEmotAddDAL
    {
        /// <summary>
        /// 读取心情图标数据
        /// </summary>
        /// <param name="ID">心情图标ID</param>
        /// <param name="db">数据库连接</param>
        /// <returns></returns>
        public EmotInfo ReadEmotInfo(int ID, DataBase db)
        {
            // If no row matches, the returned object keeps its default ID and URL.
            EmotInfo emot = new EmotInfo();

            object obj = db.ExecuteScalar("Select Emot_URL From Pellenex_Emot Where ID=" + ID.ToString());
            if (obj != null && obj != DBNull.Value)
            {
                emot.ID = ID;
                emot.URL = obj.ToString();
            }

            return emot;
        }

        /// <summary>
        /// 插入/更新心情图标数据
        /// </summary>
        /// <param name="emot">心情图标数据</param>
        /// <param name="db">数据库连接</param>
        public void Add(EmotInfo emot, DataBase db)
        {
            // A nonzero ID updates that existing row and leaves its order alone; zero inserts a
            // new row.
            if (emot.ID != 0)
            {
                db.ExecuteNonQuery("Update Pellenex_Emot Set Emot_URL='" + Escape(emot.URL) + "' Where ID=" + emot.ID.ToString());
            }
            else
            {
                emot.Order = 1;
                // Max over an empty table yields DBNull, so the order stays 1.
                object obj = db.ExecuteScalar("Select Max(Emot_Order) From Pellenex_Emot");
                if (obj != null && obj != DBNull.Value)
                {
                    emot.Order = Convert.ToInt32(obj) + 1;
                }

                db.ExecuteNonQuery("Insert Into Pellenex_Emot (Emot_URL,Emot_Order) Values ('" + Escape(emot.URL) + "'," + emot.Order.ToString() + ")");
            }

            PublicDAL.Refresh_Emot(db);
        }

        /// <summary>
        /// 文件夹批量插入心情图标数据
        /// </summary>
        /// <param name="files">心情图标全称集合</param>
        /// <param name="Path">心情图标相对目录</param>
        /// <param name="db">数据库连接</param>
        public void FolderAdd(string[] files, string Path, DataBase db)
        {
            int OldOrder = 1;
            string NewFileName = string.Empty;
            object obj = db.ExecuteScalar("Select Max(Emot_Order) From Pellenex_Emot");
            if (obj != null && obj != DBNull.Value)
            {
                OldOrder = Convert.ToInt32(obj) + 1;
            }

            int index;
            foreach (string str in files)
            {
                // LastIndexOf returns -1 when there is no separator, giving index 0 and the whole
                // string; with '/' as separator, "a/b.gif" gives index 2 and name "b.gif".
                index = str.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
                NewFileName = Path + str.Substring(index, (str.Length - index));
                db.ExecuteNonQuery("Insert Into Pellenex_Emot (Emot_URL,Emot_Order) Values ('" + Escape(NewFileName) + "'," + OldOrder + ")");
                // Each file gets the next order, so files are numbered consecutively in array
                // order.
                OldOrder++;
            }

            PublicDAL.Refresh_Emot(db);
        }

        private static string Escape(string value)
        {
            // Null becomes empty, and each single quote is doubled, so "it's" becomes "it''s".
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
