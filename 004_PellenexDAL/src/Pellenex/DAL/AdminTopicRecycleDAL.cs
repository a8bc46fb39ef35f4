/*
 * Manages the topic recycle bin: it lists topics flagged Topic_IsDel=1, and it either restores
 * them or removes them for good. Each public method takes an open DataBase and builds its SQL text
 * directly. Removal deletes attachment files from disk first, then vote rows, then replies in
 * every reply table listed in Pellenex_Table, and finally the topic, content and upload rows.
 * Restoring clears the delete flags and adds the restored topics and replies back onto the board
 * and site counters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.IO;
using Pellenex.Function;
using Pellenex.Enum;

namespace Pellenex.DAL
{
    public class AdminTopicRecycleDAL
    {
        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal. Null becomes
        /// an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses each comma-separated piece as an int and joins the results again, so "3, 05"
        /// becomes "3,5". An empty piece, a non-numeric piece or an out-of-range piece throws
        /// before any SQL runs.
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
        /// Returns one page of 20 recycled topics, newest ID first, and puts the pager markup in
        /// PageString. All four filter strings must be non-null because each is trimmed.
        /// </summary>
        public DataTable ReadTopicList(int CurrentPage, string TopicTitle, string TopicAddUser, string TopicBoardID, string IsConfirm, out string PageString, DataBase db)
        {
            DataTable dt = new DataTable();
            PagerClass p = new PagerClass();
            p.TableName = "Pellenex_Topic";
            p.Fields = "ID,Topic_BoardID,Topic_Title,Topic_AddUser,Topic_AddTime,Topic_IsConfirm";
            p.OrderField = "ID";
            p.OrderType = "Desc";
            p.PageSize = 20;
            p.CurrentPage = CurrentPage;
            p.SizePerPage = 20;
            p.StylePath = "css";
            // "1=1" lets every later filter be appended with " And " whether or not an earlier one
            // was added.
            p.Condition = "Where 1=1";
            if (TopicTitle.Trim() != string.Empty)
            {
                p.Condition = p.Condition + " And Topic_Title Like '%" + SqlText(TopicTitle) + "%'";
            }
            if (TopicAddUser.Trim() != string.Empty)
            {
                p.Condition = p.Condition + " And Topic_AddUser Like '%" + SqlText(TopicAddUser) + "%'";
            }
            if (TopicBoardID.Trim() != string.Empty)
            {
                p.Condition = p.Condition + " And Topic_BoardID=" + int.Parse(TopicBoardID.Trim()).ToString();
            }
            // "-1" means any confirm state. Any other value must parse as an int or this throws.
            if (IsConfirm.Trim() != "-1")
            {
                p.Condition = p.Condition + " And Topic_IsConfirm=" + int.Parse(IsConfirm.Trim()).ToString();
            }
            // Always added, so this list shows only recycled topics.
            p.Condition = p.Condition + " And Topic_IsDel=1";
            // Carries the raw filter values, so the pager links repeat the same search.
            p.QueryString = "Topic_Title=" + TopicTitle + "&Topic_AddUser=" + TopicAddUser + "&Topic_BoardID=" + TopicBoardID + "&Topic_IsConfirm=" + IsConfirm;

            dt = p.ExecuteDataTable(db);
            PageString = p.GetPage(db);
            return dt;
        }

        /// <summary>
        /// Permanently removes the listed topics whether or not they are recycled. File names and
        /// vote IDs are read before their rows are deleted, because afterwards nothing would point
        /// to them.
        /// </summary>
        public void DelTopic(string DelID, DataBase db)
        {
            DelID = IdList(DelID);
            using (OleDbDataReader dr = db.ExecuteReader("Select Upload_FileName From Pellenex_Upload Where Upload_TopicID In (" + DelID + ")"))
            {
                while (dr.Read())
                {
                    // Stored names are resolved one folder above the current request path. A file
                    // that cannot be deleted is skipped without stopping the rest.
                    string delpath = HttpContext.Current.Server.MapPath("../" + dr[0].ToString());
                    if (File.Exists(delpath))
                    {
                        try { File.Delete(delpath); }
                        catch { }
                    }
                }
            }
            using (DataTable dt = db.ExecuteDataTable("Select Topic_VoteNum From Pellenex_Topic Where ID In (" + DelID + ")"))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Topic_VoteNum is used as the ID of the vote row, and 0 means the topic has
                    // no vote.
                    if (dt.Rows[i][0].ToString() != "0")
                    {
                        db.ExecuteNonQuery("Delete From Pellenex_Vote Where ID=" + dt.Rows[i][0].ToString());
                    }
                }
            }
            using (DataTable dt = db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Replies are spread over tables named Pellenex_Reply plus each Table_Order
                    // value, so every table is purged.
                    db.ExecuteNonQuery("Delete From Pellenex_Reply" + dt.Rows[i][0].ToString() + " Where Reply_TopicID In (" + DelID + ")");
                }
            }
            db.ExecuteNonQuery("Delete From Pellenex_Topic Where ID In (" + DelID + ")");
            // Content rows share their ID with the topic.
            db.ExecuteNonQuery("Delete From Pellenex_Content Where ID In (" + DelID + ")");
            db.ExecuteNonQuery("Delete From Pellenex_Upload Where Upload_TopicID In (" + DelID + ")");
        }

        /// <summary>
        /// Restores the listed topics and their replies. The ID list is checked before the try
        /// block, so a bad list throws before anything changes.
        /// </summary>
        public void ReturnTopic(string DelID, DataBase db)
        {
            DelID = IdList(DelID);
            int TopicCount = 0;
            int ReplyCount = 0;
            try
            {
                string[] arrID = DelID.Split(',');
                foreach (string ID in arrID)
                {
                    // Counted before this topic's queries run. If one of them throws, the catch
                    // ends the loop, and the remaining steps still run with the counts reached so
                    // far.
                    TopicCount++;
                    Pellenex.Model.TopicInfo ti = new Pellenex.Model.TopicInfo();
                    using (OleDbDataReader dr = db.ExecuteReader("Select Topic_Reply From Pellenex_Topic Where ID=" + ID))
                    {
                        if (dr.Read())
                        {
                            ti.Reply = Convert.ToInt32(dr[0]);
                        }
                    }
                    ReplyCount += ti.Reply;
                    object BoardID = db.ExecuteScalar("Select Topic_BoardID From Pellenex_Topic Where ID=" + ID);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount+1 Where ID=" + BoardID);
                    // Appends this board to its father path, and the result is split on commas so
                    // that every board on the path gets the restored topic and its replies.
                    // Board_TopicCount was raised only on the topic's own board.
                    string boardpath = StrDeal.MakeID(db.ExecuteScalar("Select Board_FatherPath From Pellenex_Board Where ID=" + BoardID).ToString() + BoardID + "|");
                    foreach (string b in boardpath.Split(','))
                    {
                        db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic+1,Board_TotalReply=Board_TotalReply+" + ti.Reply + " Where ID=" + b);
                    }
                }
            }
            catch
            {
            }
            using (DataTable dt = db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    db.ExecuteNonQuery("Update Pellenex_Reply" + dt.Rows[i][0].ToString() + " Set Reply_IsDel=0 Where Reply_TopicID In (" + DelID + ")");
                }
            }
            db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsDel=0 Where ID In (" + DelID + ")");
            // For example, topics 4 (3 replies) and 7 (0 replies) add 2 to Total_Topic and 3 to
            // Total_Reply.
            db.ExecuteNonQuery("Update Pellenex_Config Set Total_Topic=Total_Topic+" + TopicCount + ",Total_Reply=Total_Reply+" + ReplyCount + "");
            PublicDAL.Refresh_Cache(db);
        }

        /// <summary>
        /// Empties the whole recycle bin. Topic IDs and non-zero vote IDs are first collected into
        /// comma lists, for example rows (12,0) and (15,3) give ids "12,15" and vids "3".
        /// </summary>
        public void DelAllTopic(DataBase db)
        {
            string ids = string.Empty;
            string vids = string.Empty;
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,Topic_VoteNum From Pellenex_Topic Where Topic_IsDel=1"))
            {
                while (dr.Read())
                {
                    if (ids == string.Empty)
                    {
                        ids += dr[0].ToString();
                    }
                    else
                    {
                        ids += "," + dr[0].ToString();
                    }
                    if (dr[1].ToString() != "0")
                    {
                        if (vids == string.Empty)
                        {
                            vids += dr[1].ToString();
                        }
                        else
                        {
                            vids += "," + dr[1].ToString();
                        }
                    }
                }
            }
            // Skipped when empty, so that no empty In () list is sent.
            if (ids != string.Empty)
            {
                using (OleDbDataReader dr = db.ExecuteReader("Select Upload_FileName From Pellenex_Upload Where Upload_TopicID In (" + ids + ")"))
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
            }
            if (vids != string.Empty)
            {
                db.ExecuteNonQuery("Delete From Pellenex_Vote Where ID In (" + vids + ")");
            }
            using (DataTable dt = db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Removes every reply flagged deleted in each table, not only the replies of
                    // the topics collected above.
                    db.ExecuteNonQuery("Delete From Pellenex_Reply" + dt.Rows[i][0].ToString() + " Where Reply_IsDel=1");
                }
            }
            db.ExecuteNonQuery("Delete From Pellenex_Topic Where Topic_IsDel=1");
            // Content and upload rows have no delete flag, so they are matched by the collected
            // topic IDs.
            if (ids != string.Empty)
            {
                db.ExecuteNonQuery("Delete From Pellenex_Content Where ID In (" + ids + ")");
                db.ExecuteNonQuery("Delete From Pellenex_Upload Where Upload_TopicID In (" + ids + ")");
            }
        }
    }
}
