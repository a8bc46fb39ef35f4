/*
 * Backs the user administration pages: it lists users through PagerClass with optional filters and
 * sort column, and it applies bulk actions to a comma-separated list of user IDs. Each ID list is
 * reparsed as integers before it goes into an In (...) clause. Bulk actions promote users into
 * fixed groups, lock or unlock them, or set their confirm state. Deleting a user also removes
 * their topics, replies and uploaded files, and then refreshes board activity.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    public class AdminUserDAL
    {
        /// <summary>
        /// Doubles single quotes so text stays inside its quoted SQL literal. Null becomes empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Reparses each comma-separated ID as an int, so "7, 9" becomes "7,9". An empty,
        /// non-numeric or overflowing piece throws.
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Accepts only non-empty names made of letters, digits or underscores. Any other OrderBy
        /// value leaves the sort on ID.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            if (name == null || name.Length == 0)
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns one page of 20 users and sets PageString to the pager markup. Filters combine
        /// with And.
        /// </summary>
        public DataTable ReadUserList(int CurrentPage, string UserName, string UserType, string UserSex, string UserLock, string OrderBy, string GroupID, string UserConfirm, out string PageString, DataBase db)
        {
            DataTable dt = new DataTable();
            PagerClass p = new PagerClass();
            p.TableName = "Pellenex_User";
            p.Fields = "ID,User_Name,User_Sex,User_Level,User_Coin,User_Point,User_IsLock,User_IsConfirm,User_LogIP,User_LogTime,User_RegTime";
            p.OrderField = "ID";
            p.OrderType = "Desc";
            p.PageSize = 20;
            p.CurrentPage = CurrentPage;
            p.SizePerPage = 20;
            p.StylePath = "css";
            // "None" marks that no Where clause exists yet. Each later filter checks it to choose
            // between starting "Where " and appending " And ".
            p.Condition = "None";

            // GroupID "0" or blank means any group. Any other value must parse as an int.
            if (GroupID == "0" || GroupID.Trim() == string.Empty)
            {
                if (UserName != string.Empty)
                {
                    p.Condition = "Where User_Name Like '%" + SqlText(UserName) + "%'";
                }
            }
            else
            {
                if (UserName != string.Empty)
                {
                    p.Condition = "Where User_Name Like '%" + SqlText(UserName) + "%' And User_GroupID=" + int.Parse(GroupID.Trim()).ToString();
                }
                else
                {
                    p.Condition = "Where User_GroupID=" + int.Parse(GroupID.Trim()).ToString();
                }
            }

            if (UserType != string.Empty)
            {
                p.Condition = (p.Condition == "None" ? "Where " : p.Condition + " And ") + "User_Level='" + SqlText(UserType) + "'";
            }
            if (UserSex != string.Empty)
            {
                p.Condition = (p.Condition == "None" ? "Where " : p.Condition + " And ") + "User_Sex='" + SqlText(UserSex) + "'";
            }
            // Any non-empty UserLock value selects locked users only; its content is not checked.
            if (UserLock != string.Empty)
            {
                p.Condition = (p.Condition == "None" ? "Where " : p.Condition + " And ") + "User_IsLock=True";
            }
            // Only "0" filters to unconfirmed users. For example, with empty UserName and GroupID
            // "0", UserType "x" and UserLock "1" give "Where User_Level='x' And User_IsLock=True".
            if (UserConfirm.Trim() == "0")
            {
                p.Condition = (p.Condition == "None" ? "Where " : p.Condition + " And ") + "User_IsConfirm=0";
            }
            if (OrderBy != string.Empty && IsColumnName(OrderBy))
            {
                p.OrderField = OrderBy;
            }
            p.QueryString = "User_Name=" + UserName + "&UserType=" + UserType + "&UserSex=" + UserSex + "&UserLock=" + UserLock + "&GroupID=" + GroupID + "&Order=" + OrderBy + "&UserConfirm=" + UserConfirm;
            dt = p.ExecuteDataTable(db);
            PageString = p.GetPage(db);
            return dt;
        }

        /// <summary>
        /// Looks up the group ID by its fixed name. It then writes that group's name, ID and
        /// User_GroupType=1 onto every listed user. The next two methods follow the same pattern
        /// with other group names.
        /// </summary>
        public void UpdateUserToAdmin(string UserID, DataBase db)
        {
            string groupid = db.ExecuteScalar("Select ID From Pellenex_Group Where Group_Name='管理员'").ToString();
            db.ExecuteNonQuery("Update Pellenex_User Set User_Level='管理员',User_GroupID=" + groupid + ",User_GroupType=1 Where ID In (" + IdList(UserID) + ")");
        }

        public void UpdateUserToSuperMaster(string UserID, DataBase db)
        {
            string groupid = db.ExecuteScalar("Select ID From Pellenex_Group Where Group_Name='超级版主'").ToString();
            db.ExecuteNonQuery("Update Pellenex_User Set User_Level='超级版主',User_GroupID=" + groupid + ",User_GroupType=1 Where ID In (" + IdList(UserID) + ")");
        }

        public void UpdateUserToHonour(string UserID, DataBase db)
        {
            string groupid = db.ExecuteScalar("Select ID From Pellenex_Group Where Group_Name='论坛贵宾'").ToString();
            db.ExecuteNonQuery("Update Pellenex_User Set User_Level='论坛贵宾',User_GroupID=" + groupid + ",User_GroupType=1 Where ID In (" + IdList(UserID) + ")");
        }

        /// <summary>
        /// Sets the lock flag on all listed users. DelLockUser clears it.
        /// </summary>
        public void LockUser(string UserID, DataBase db)
        {
            db.ExecuteNonQuery("Update Pellenex_User Set User_IsLock=1 Where ID In (" + IdList(UserID) + ")");
        }

        public void DelLockUser(string UserID, DataBase db)
        {
            db.ExecuteNonQuery("Update Pellenex_User Set User_IsLock=0 Where ID In (" + IdList(UserID) + ")");
        }

        /// <summary>
        /// Deletes the listed users and everything they posted or uploaded. It returns their names
        /// in the order the rows were read, and IDs with no matching user simply add no name.
        /// </summary>
        public string[] DelUser(string UserID, DataBase db)
        {
            UserID = IdList(UserID);
            DataTable dt = db.ExecuteDataTable("Select User_Name,ID From Pellenex_User Where ID In (" + UserID + ")");
            string[] username = new string[dt.Rows.Count];
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                string name = dt.Rows[i][0].ToString();
                username[i] = name;
                // Topics and replies are matched by user ID. Uploads and faces are matched by user
                // name, which is why the name is read first.
                db.ExecuteNonQuery("Delete From Pellenex_Topic Where Topic_AddUserID=" + dt.Rows[i][1].ToString());
                using (DataTable t = db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
                {
                    for (int j = 0; j < t.Rows.Count; j++)
                    {
                        db.ExecuteNonQuery("Delete From Pellenex_Reply" + t.Rows[j][0].ToString() + " Where Reply_UserID=" + dt.Rows[i][1].ToString());
                    }
                }
                using (OleDbDataReader dr = db.ExecuteReader("Select Upload_FileName From Pellenex_Upload Where Upload_User='" + SqlText(name) + "'"))
                {
                    while (dr.Read())
                    {
                        // Paths are resolved one folder above the current request. A file that
                        // cannot be deleted is skipped.
                        string delpath = HttpContext.Current.Server.MapPath("../" + dr[0].ToString());
                        if (File.Exists(delpath))
                        {
                            try { File.Delete(delpath); }
                            catch { }
                        }
                    }
                }
                db.ExecuteNonQuery("Delete From Pellenex_Upload Where Upload_User='" + SqlText(name) + "'");
                using (OleDbDataReader dr = db.ExecuteReader("Select Upload_FileName From Pellenex_UploadFace Where Upload_User='" + SqlText(name) + "'"))
                {
                    while (dr.Read())
                    {
                        string delpath = HttpContext.Current.Server.MapPath("../" + dr[0].ToString());
                        if (File.Exists(delpath))
                        {
                            try { File.Delete(delpath); }
                            catch { }
                        }
                    }
                }
                db.ExecuteNonQuery("Delete From Pellenex_UploadFace Where Upload_User='" + SqlText(name) + "'");
            }
            dt.Clear();
            // User rows go last, after all of their content is gone, and then board activity is
            // recomputed.
            db.ExecuteNonQuery("Delete From Pellenex_User Where ID In (" + UserID + ")");
            PublicDAL.Refresh_BoardActive(db);
            return username;
        }

        /// <summary>
        /// Writes cnum into User_IsConfirm for every listed user.
        /// </summary>
        public void ConfirmUser(string UserID, int cnum, DataBase db)
        {
            db.ExecuteNonQuery("Update Pellenex_User Set User_IsConfirm=" + cnum + " Where ID In (" + IdList(UserID) + ")");
        }
    }
}
