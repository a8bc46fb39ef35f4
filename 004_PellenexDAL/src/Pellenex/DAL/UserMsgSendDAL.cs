/*
 * Supports sending a private message with two steps: a lookup that turns a user name into its ID,
 * and an insert of a new Pellenex_Message row.
 */
using System;
using System.Data.OleDb;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class UserMsgSendDAL
    {
        /// <summary>
        /// Returns the user's ID, or 0 when there is no row or the ID is null, so callers treat 0
        /// as an unknown user.
        /// </summary>
        public static int IsUserExists(string UserName, DataBase db)
        {
            int intIs = 0;
            object objIs = db.ExecuteScalar("Select ID From Pellenex_User Where User_Name=?", new OleDbParameter("@UserName", UserName));
            if( objIs != null && objIs != DBNull.Value )
            {
                intIs = Convert.ToInt32(objIs); 
            }
            return intIs;
        }

        public static void SendMsg(MessageInfo msg, DataBase db)
        {
            // Title, content, sender, recipient and read state bind in order to the five ?
            // markers. AddTime is inlined as text in the current culture's format, and Msg_Type is
            // always 0.
            db.ExecuteNonQuery("Insert Into Pellenex_Message (Msg_Title,Msg_Content,Msg_From,Msg_To,Msg_Read,Msg_AddTime,Msg_Type) Values (?,?,?,?,?,'"+msg.AddTime.ToString()+"',0)",new OleDbParameter("@Title",msg.Title),new OleDbParameter("@Content",msg.Content),new OleDbParameter("@From",msg.From),new OleDbParameter("@To",msg.To),new OleDbParameter("@Read",msg.Read)); 
        }
    }
}
