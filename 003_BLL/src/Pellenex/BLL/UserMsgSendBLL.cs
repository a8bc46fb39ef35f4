/*
 * Shows the compose form with the recipient prefilled, and stores a submitted message. SendMsg
 * checks that the recipient exists, fills the server-side fields, saves through the DAL, then
 * writes a script that alerts and closes the window.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public sealed class UserMsgSendBLL
    {
        public static void Display(string UserName)
        {
            StringBuilder str = new StringBuilder();
            str.Append(Template.UserMsgSend);
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Msg_To}", UserName);
            HttpContext.Current.Response.Write(str.ToString());
        }
        public static void SendMsg(MessageInfo msg)
        {
            DataBase DB = new DataBase();
            // A nonzero result counts as an existing recipient; otherwise nothing is saved and a
            // failure alert is shown.
            if (UserMsgSendDAL.IsUserExists(msg.To, DB) != 0)
            {
                // A 60-character title keeps only characters 0–49.
                if (msg.Title.Length > 50)
                {
                    msg.Title = msg.Title.Substring(0, 50);
                }
                // Read state, sender and time are set here, overriding whatever the caller put in
                // msg.
                msg.Read = "未读";
                msg.From = Filter.SafeCode(Session.Name);
                msg.AddTime = DateTime.Now;
                UserMsgSendDAL.SendMsg(msg, DB);
                DB.Dispose();
                HttpContext.Current.Response.Write("<script>alert('操作成功');window.close();</script>");
                HttpContext.Current.Response.End();
            }
            else
            {
                DB.Dispose();
                Script.Alert("操作失败");
            }
        }
    }
}
