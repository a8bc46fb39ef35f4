/*
 * Stores user face images in Pellenex_UserFace: it reads one URL by ID, adds or updates a single
 * entry, or bulk-adds the files of a folder. New entries get an order one above the current
 * maximum.
 */
using System;
using Pellenex.Function;
using System.Data.OleDb;
using System.IO;
using System.Web;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public class AdminUserFaceAddDAL
    {
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets ID and URL only when a row with a non-null URL exists. Otherwise it returns a new
        /// UserFaceInfo as constructed.
        /// </summary>
        public UserFaceInfo ReadFaceInfo(int ID,DataBase db)
        {
            UserFaceInfo face = new UserFaceInfo();
            object obj = db.ExecuteScalar("Select UserFace_URL From Pellenex_UserFace Where ID=" + ID.ToString());
            if (obj != null && obj != System.DBNull.Value)
            {
                face.ID = ID;
                face.URL = obj.ToString();
            }
            return face;
        }

        /// <summary>
        /// A non-zero ID updates that row's URL. Zero inserts a new row, and Order becomes 1 on an
        /// empty table, where Max returns DBNull.
        /// </summary>
        public void Add(UserFaceInfo face, DataBase db)
        {
            if (face.ID != 0)
            {
                db.ExecuteNonQuery("Update Pellenex_UserFace Set UserFace_URL='" + SqlText(face.URL) + "' Where ID=" + face.ID.ToString());
            }
            else
            {
                face.Order = 1;
                object obj = db.ExecuteScalar("Select Max(UserFace_Order) From Pellenex_UserFace");
                if (obj != null && obj != System.DBNull.Value)
                {
                    face.Order = Convert.ToInt32(obj) + 1;
                }
                db.ExecuteNonQuery("Insert Into Pellenex_UserFace (UserFace_URL,UserFace_Order) Values ('" + SqlText(face.URL) + "'," + face.Order + ")");
            }
        }

        /// <summary>
        /// Keeps only the part of each path after its last directory separator and prefixes Path to
        /// it. Orders are consecutive from one maximum lookup, so with max 9 the files a.gif and
        /// b.gif under "faces/" get 10 and 11.
        /// </summary>
        public void FolderAdd(string[] files, string Path, DataBase db)
        {
            int order = 1;
            string url = string.Empty;
            object obj = db.ExecuteScalar("Select Max(UserFace_Order) From Pellenex_UserFace");
            if (obj != null && obj !=System.DBNull.Value)
            {
                order = Convert.ToInt32(obj) + 1;
            }
            foreach(string str in files)
            {
                int postion = str.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
                url = Path + str.Substring(postion, str.Length - postion);
                db.ExecuteNonQuery("Insert Into Pellenex_UserFace (UserFace_URL,UserFace_Order) Values ('" + SqlText(url) + "'," + order + ")");
                order++;
            }
        }
    }
}
