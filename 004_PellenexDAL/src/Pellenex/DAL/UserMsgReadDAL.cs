/*
 * Fetches one private message by ID for a user acting as recipient or sender, and marks it read
 * when it is opened from the received side.
 */
using System;
using System.Data.OleDb;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class UserMsgReadDAL
    {
        /// <summary>
        /// Ownership is part of the query: "Recieve" requires Msg_To to equal UserName and "Send"
        /// requires Msg_From. So an ID belonging to another user's message returns no row, and an
        /// empty MessageInfo comes back.
        /// </summary>
        public static MessageInfo ReadMsg(string Action, int MsgID, string UserName, DataBase db)
        {
            MessageInfo infoMsg = new MessageInfo();
            string str = string.Empty;
            switch ( Action )
            {
                case "Recieve":
                    // Only "Recieve" and "Send" build a query; for any other Action, str stays
                    // empty.
                    str = "Select ID,Msg_Title,Msg_From,Msg_To,Msg_Content From Pellenex_Message Where ID=" + MsgID.ToString() + " And Msg_To=?";
                    break;
				case "Send":
                    str = "Select ID,Msg_Title,Msg_From,Msg_To,Msg_Content From Pellenex_Message Where ID=" + MsgID.ToString() + " And Msg_From=?";
                    break;
            }

            using ( OleDbDataReader dataReader = db.ExecuteReader(str, new OleDbParameter("@UserName", UserName)) )
            {
                if ( dataReader.Read() )
                {
                    infoMsg.ID = dataReader.GetInt32(0);
                    infoMsg.Title = dataReader[1].ToString();
                    infoMsg.From = dataReader[2].ToString();
                    infoMsg.To = dataReader[3].ToString();
                    infoMsg.Content = dataReader[4].ToString();
                }
            }

            // Only opening from the received side sets Msg_Read to the fixed marker text; a sender
            // viewing their own copy leaves the read state unchanged.
            if ( Action == "Recieve" )
            {
                db.ExecuteNonQuery("Update Pellenex_Message Set Msg_Read='已读' Where ID=" + MsgID.ToString());
            }
            
            return infoMsg;
        }
    }
}
