/*
 * Lists and deletes private messages in Pellenex_Message for one user: "Send" works on the
 * sender's side and "Recieve" on the recipient's side. Listing gives a PagerClass the table,
 * fields, order and a Where clause, reads the current page into MessageInfo objects, and then asks
 * the pager for the page-link text. Deletion only sets a per-side delete flag on each selected
 * message. A message is removed from the table once both the sender and the recipient flags are
 * set.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    public sealed class UserMsgDAL
    {
        /// <summary>
        /// Results come newest first, by ID descending. PageString receives the pager's link text
        /// after the rows have been read.
        /// </summary>
        public static ArrayList ReadMsgList(string Action, int CurrentPage, int PageSize, int SizePerPage, string UserName, string StylePath, out string PageString, DataBase db)
        {
            ArrayList arrayList = new ArrayList();
            
            PagerClass pager = new PagerClass();
            pager.TableName = "Pellenex_Message";
		    pager.Fields = "ID,Msg_Title,Msg_Read,Msg_From,Msg_To,Msg_AddTime";
		    pager.OrderField = "ID";
            pager.OrderType = "Desc";
		    pager.PageSize = PageSize;
		    pager.CurrentPage = CurrentPage;
		    pager.SizePerPage = SizePerPage;
		    pager.StylePath = StylePath;
            pager.QueryString = "Action=" + Action;
            switch (Action)
            {
                case "Send":
                    // Single quotes in the name are doubled so it stays one SQL string literal;
                    // for example, O'Neil becomes O''Neil.
                    pager.Condition = "Where Msg_From='" + UserName.Replace("'", "''") + "' And Msg_IsFromDel=False";
                    break;
                case "Recieve":
                    pager.Condition = "Where Msg_To='" + UserName.Replace("'", "''") + "' And Msg_IsToDel=False";
                    break;
                // Any other Action, null included, falls back to the received messages.
                default:
                    pager.Condition = "Where Msg_To='" + UserName.Replace("'", "''") + "' And Msg_IsToDel=False";
                    break;
            }

            using ( OleDbDataReader dataReader = pager.ExecuteReader(db) )
            {
                while ( dataReader.Read() )
                {
                    MessageInfo msg = new MessageInfo();
                    msg.ID = dataReader.GetInt32(0);
                    msg.Title = dataReader[1].ToString();
                    msg.Read = dataReader[2].ToString();
                    msg.From = dataReader[3].ToString();
                    msg.To = dataReader[4].ToString();
                    msg.AddTime = dataReader.GetDateTime(5);
                    arrayList.Add(msg);
                }
            }
            // The page links come from a second pager call, made only after the row reader has
            // been closed.
            PageString = pager.GetPage(db);
            return arrayList;
        }

        /// <summary>
        /// MsgSelect is a comma-separated list of message IDs, passed through Filter.ReCode before
        /// splitting. Each ID is flagged separately, and only when the message belongs to UserName
        /// on the chosen side, so the ID of another user's message changes nothing.
        /// </summary>
        public static void DelMsg(string Action, string MsgSelect, string UserName, DataBase db)
        {
            string strSql = string.Empty;
            int intMsgID = 0;
            switch ( Action )
            {
                case "Send":
                    string [] MsgSend = Filter.ReCode ( MsgSelect ).Split(new char[]{','});
                    
                    foreach ( string msg in MsgSend )
                    {
                        // Convert.ToInt32 throws on an empty or non-numeric item. For example,
                        // "3,5," leaves an empty last item, which throws after 3 and 5 have
                        // already been flagged.
                        intMsgID = Convert.ToInt32(msg);
                        strSql = "Update Pellenex_Message Set Msg_IsFromDel=True Where Msg_From=? And ID=" + intMsgID;
                        db.ExecuteNonQuery(strSql, new OleDbParameter("@UserName", UserName));
                    }
                    break;
                case "Recieve":
                    
                    string [] MsgRecieve = Filter.ReCode ( MsgSelect ).Split(new char[]{','});
                    
                    foreach ( string msg in MsgRecieve )
                    {
                        intMsgID = Convert.ToInt32(msg);
                        strSql = "Update Pellenex_Message Set Msg_IsToDel=True Where Msg_To=? And ID=" + intMsgID;
                        db.ExecuteNonQuery(strSql, new OleDbParameter("@UserName", UserName));
                    }
                    break;
                default:
                    // With an unknown Action no flag is set, but the cleanup below still runs.
                    Script.Alert("参数错误");
                    break;
            }
            // Runs on every call and removes any message, from any user, whose sender and
            // recipient flags are both set, not only the ones selected here.
            db.ExecuteNonQuery("Delete From Pellenex_Message Where Msg_IsFromDel=True And Msg_IsToDel=True");
        }
    }
}
