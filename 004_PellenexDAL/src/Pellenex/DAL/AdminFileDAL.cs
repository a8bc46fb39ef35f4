/*
 * Lists and deletes general uploads in Pellenex_Upload, with the same flow as the avatar handler.
 * The listing pages newest ID first, 20 rows per page, optionally filtered by file name. Deletion
 * removes each stored file from disk through the current HTTP context before deleting the database
 * rows.
 */
using System;
using System.Data;
using System.IO;
using System.Web;

using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
    /// <summary>
    /// 上传文件列表/删除操作类
    /// </summary>
    public class AdminFileDAL
    {
        /// <summary>
        /// 读取上传文件列表
        /// </summary>
        /// <param name="CurrentPage">当前页码</param>
        /// <param name="FileName">上传文件名</param>
        /// <param name="db">数据库连接</param>
        /// <returns></returns>
        public DataTable ReadFile(int CurrentPage, string FileName, out string PageString, DataBase db)
        {
            DataTable _table = new DataTable();

            PagerClass Pager = new PagerClass();
            Pager.TableName = "Pellenex_Upload";
            Pager.Fields = "ID,Upload_FileName,Upload_FileSize,Upload_User,Upload_AddTime";
            Pager.OrderField = "ID";
            Pager.OrderType = "Desc";
            Pager.PageSize = 20;
            Pager.CurrentPage = CurrentPage;
            Pager.SizePerPage = 20;
            Pager.StylePath = "css";
            // FileName must not be null, since Trim is called on it. A blank value leaves
            // Condition unset, which lists every upload. Otherwise the name, with quotes doubled,
            // is used as a LIKE pattern, and the raw name goes into QueryString so that page links
            // keep the filter.
            if (FileName.Trim() != string.Empty)
            {
                Pager.Condition = "Where Upload_FileName Like '" + FileName.Replace("'", "''") + "'";
                Pager.QueryString = "FileName=" + FileName;
            }
            // Rows are read before GetPage builds the navigation, and both use the same pager.
            _table = Pager.ExecuteDataTable(db);
            PageString = Pager.GetPage(db);

            return _table;

        }

        /// <summary>
        /// 上传文件删除操作
        /// </summary>
        /// <param name="UploadID">上传文件ID</param>
        /// <param name="db">数据库连接</param>
        public void DelFile(string UploadID, DataBase db)
        {
            string FileName = string.Empty;
            // Normalised once, so the select that finds the files and the final delete cover the
            // same IDs.
            UploadID = IdList(UploadID);
            using (var _read = db.ExecuteReader("Select Upload_FileName From Pellenex_Upload Where ID In (" + UploadID + ")"))
            {
                while (_read.Read())
                {
                    // The stored relative name is resolved one directory above the current request
                    // through "../".
                    FileName = HttpContext.Current.Server.MapPath("../" + _read[0].ToString());
                    if (File.Exists(FileName))
                    {
                        // Delete failures are swallowed, so a locked or missing-permission file
                        // stays on disk while its row is still deleted.
                        try
                        {
                            File.Delete(FileName);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            db.ExecuteNonQuery("Delete From Pellenex_Upload Where ID In (" + UploadID + ")");
        }

        /// <summary>
        /// Parses every comma-separated part as an integer and rejoins them, for example " 4,9"
        /// becomes "4,9". An empty or invalid part throws FormatException.
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = (ids ?? string.Empty).Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }
    }
}
