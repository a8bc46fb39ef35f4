/*
 * Renders the private-message inbox or outbox and deletes selected messages. Display writes the
 * page in three pieces: the header template, one row per MessageInfo from UserMsgDAL, then the
 * footer with the pager text. It reuses one StringBuilder, cleared after each write. DelMsg passes
 * the selection and the current user's name to UserMsgDAL, then sends the browser back to the same
 * box.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Text;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    public sealed class UserMsgBLL
    {
        public static void Display(string Action, int CurrentPage, int PageSize, int SizePerPage)
        {
            string userMsgPage = null;
            string titleStr = string.Empty;
            string userStr = string.Empty;
            // Only Send and Recieve, spelled as the pages pass them, are handled; any other value
            // goes to Err.Deal and leaves both labels empty.
            switch (Action)
            {
                case "Send":
                    titleStr = "发件箱管理";
                    userStr = "收件人";
                    break;
                case "Recieve":
                    titleStr = "收件箱管理";
                    userStr = "发件人";
                    break;
                default:
                    Err.Deal("参数错误");
                    break;
            }
            StringBuilder str = new StringBuilder();
            str.Append(Template.UserMsg1);
            str.Replace("{$Bbs_Name}", Forum.BbsName);
            str.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Title}", titleStr);
            str.Replace("{$Action}", Action);
            str.Replace("{$User_Type}", userStr);
            HttpContext.Current.Response.Write(str.ToString());
            // The builder is cleared after each write so that text already sent is not written
            // again along with the next template.
            str.Remove(0, str.Length);
            DataBase DB = new DataBase();
            // ReadMsgList returns one page of messages and sets userMsgPage to the pager text
            // placed in the footer.
            ArrayList msgList = UserMsgDAL.ReadMsgList(Action, CurrentPage, PageSize, SizePerPage, Filter.SafeCode(Session.Name), Forum.StylePath, out userMsgPage, DB);
            foreach (MessageInfo msg in msgList)
            {
                str.Append(Template.UserMsg2);
                str.Replace("{$Style_Path}", Forum.StylePath);
                str.Replace("{$ID}", msg.ID.ToString());
                str.Replace("{$Msg_Title}", Filter.ReCode(msg.Title));
                str.Replace("{$Msg_Read}", msg.Read);
                str.Replace("{$Action}", Action);
                //信息用户
                if (Action == "Send")
                {
                    str.Replace("{$Msg_User}", Filter.ReCode(msg.To));
                }
                else
                {
                    str.Replace("{$Msg_User}", Filter.ReCode(msg.From));
                }
                str.Replace("{$Msg_AddTime}", msg.AddTime.ToString());
                HttpContext.Current.Response.Write(str.ToString());
                str.Remove(0, str.Length);
            }
            str.Append(Template.UserMsg3);
            str.Replace("{$Style_Path}", Forum.StylePath);
            str.Replace("{$Pellenex_Foot}", Template.Foot);
            str.Replace("{$UserMsg_Page}", userMsgPage);
            HttpContext.Current.Response.Write(str.ToString());
            DB.Dispose();
        }
        public static void DelMsg(string Action, string MsgSelect)
        {
            // A null or whitespace-only selection triggers the alert; otherwise MsgSelect goes to
            // the DAL as received.
            if (MsgSelect == null || MsgSelect.Trim() == String.Empty)
            {
                Script.Alert("请选择要操作的记录");
            }
            using (DataBase DB = new DataBase())
            {
                UserMsgDAL.DelMsg(Action, MsgSelect, Filter.SafeCode(Session.Name), DB);
            }
            Script.Alert("删除成功", ("User_Msg.aspx?Action=" + Action));
        }
    }
}
