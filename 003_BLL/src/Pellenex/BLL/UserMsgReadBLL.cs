/*
 * Renders one private message for the signed-in user. The action picks the label for the other
 * party, and the DAL looks the message up by action, ID and the filtered session name. The filled
 * template is then written to the response.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public sealed class UserMsgReadBLL
    {
        public static void Display(string Action, int MsgID)
        {
            string UserType = String.Empty;
            // "Recieve" labels the other party as sender and "Send" as recipient; any other action
            // goes to Err.Deal with UserType still empty.
            switch (Action)
            {
                case "Recieve":
                    UserType = "发件人";
                    break;
                case "Send":
                    UserType = "收件人";
                    break;
                default:
                    Err.Deal("参数错误");
                    break;
            }
            DataBase DB = new DataBase();
            StringBuilder str = new StringBuilder();
            MessageInfo msg = UserMsgReadDAL.ReadMsg(Action, MsgID, Filter.SafeCode(Session.Name), DB);
            // An ID of 0 means no message matched this action, ID and user; the connection is
            // released before the error is reported.
            if (msg.ID != 0)
            {
                str.Append(Template.UserMsgRead);
                str.Replace("{$Style_Path}", Forum.StylePath);
                str.Replace("{$Msg_Title}", Filter.ReCode(msg.Title));
                // This repeats the switch's test: received messages show From, sent messages show
                // To.
                if (Action == "Recieve")
                {
                    str.Replace("{$Msg_User}", Filter.ReCode(msg.From));
                }
                else
                {
                    str.Replace("{$Msg_User}", Filter.ReCode(msg.To));
                }
                str.Replace("{$User_Type}", UserType);
                str.Replace("{$Msg_Content}", Filter.ReCode(msg.Content));
                HttpContext.Current.Response.Write(str.ToString());
                DB.Dispose();
            }
            else
            {
                DB.Dispose();
                Err.Deal("数据不存在");
            }
        }
    }
}
