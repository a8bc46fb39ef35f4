/*
 * Moderates a single reply. Query-string values choose the operation and identify the reply, and
 * each operation first passes ReplyEditBLL.CheckRight with its power flags. Edit and Del take two
 * steps: a request without a posted Action renders the form through Display, and a post with
 * Action "Save" or "Del" makes the change. Hide and DelHide act at once.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.BLL;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.Enum;
namespace Pellenex
{
    public class Reply_Edit : System.Web.UI.Page
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            Public.CheckState();
            string EditType=string.Empty;
            int NowPage=1;
            ReplyInfo ShowReplyInfo=new ReplyInfo();
            // All five values are read in one try. Absent numeric keys become 0, and an absent
            // Action leaves EditType null, which matches no branch.
            try
            {
                EditType=Request.QueryString["Action"];
                NowPage=Convert.ToInt32(Request.QueryString["Page"]);
                ShowReplyInfo.ID=Convert.ToInt32(Request.QueryString["ID"]);
                ShowReplyInfo.BoardID=Convert.ToInt32(Request.QueryString["BoardID"]);
                ShowReplyInfo.TopicID=Convert.ToInt32(Request.QueryString["TopicID"]);
            }
            catch
            {
                Err.Deal("参数错误");
            }
            if(EditType=="Edit")//编辑操作：
            {
                // ShowReplyInfo is passed by ref so CheckRight can fill or replace the record that
                // the later calls use. Edit checks both the EditTopic and EditSelfReply powers.
                if(!ReplyEditBLL.CheckRight(ref ShowReplyInfo,Power.EditTopic,Power.EditSelfReply,"Edit"))
                {
                    Script.Alert("没有权限");
                }
                if(Request.Form["Action"]==null)
                {
                    ReplyEditBLL.Display("Edit",ShowReplyInfo,NowPage);
                }
                else if(Request.Form["Action"]=="Save")
                {
                    // The submitted text passes through Filter.HtmlCode before EditReply stores
                    // it.
                    ShowReplyInfo.Content=Filter.HtmlCode(Request.Form["Topic_Content"]);
                    ReplyEditBLL.EditReply(ShowReplyInfo,NowPage);
                }
            }
            // The EditType checks are separate ifs on distinct strings, so at most one operation
            // runs per request.
            if(EditType=="Del")//删除操作
            {
                if(!ReplyEditBLL.CheckRight(ref ShowReplyInfo,Power.DelTopic,Power.DelSelfReply,"Del"))
                {
                    Script.Alert("没有权限");
                }
                if(Request.Form["Action"]==null)
                {
                    ReplyEditBLL.Display("Del",ShowReplyInfo,NowPage);
                }
                else if(Request.Form["Action"]=="Del")
                {
                    LogInfo ShowLogInfo=new LogInfo();
                    try
                    {
                        ShowLogInfo.Reason=Request.Form["DelReason"];
                    }
                    catch
                    {
                        Err.Deal("参数错误");
                    }
                    try
                    {
                        // A ticked checkbox posts "ON". A ticked NoDelCoin or NoDelPoint leaves
                        // that amount at the LogInfo default instead of reading the number field.
                        if(Request.Form["NoDelCoin"]!="ON")
                        {
                            ShowLogInfo.CoinNum=Convert.ToInt32(Request.Form["Reply_DelCoin"]);//获取扣金币数量
                        }
                        if(Request.Form["NoDelPoint"]!="ON")
                        {
                            ShowLogInfo.PointNum=Convert.ToInt32(Request.Form["Reply_DelPoint"]);//获取扣引力数量
                        }
                    }
                    catch
                    {
                        Err.Deal("参数错误");
                    }
                    bool IsMsg=false;
                    // IsMsg is true only for the exact posted value "ON"; it goes to DelReply
                    // along with the reason and amounts.
                    if(Request.Form["IsMsg"]=="ON")
                    {
                        IsMsg=true;
                    }
                    ReplyEditBLL.DelReply(ShowReplyInfo,ShowLogInfo,NowPage,IsMsg);
                }
            }
            if(EditType=="Hide")//屏蔽回复
            {
                // Hide and DelHide check a single power and have no confirmation step, so the
                // change happens on the request itself.
                if(!ReplyEditBLL.CheckRight(ref ShowReplyInfo,Power.HideTopic))
                {
                    Script.Alert("没有权限");
                }
                ReplyEditBLL.HideReply(ShowReplyInfo,NowPage);
            }
            if(EditType=="DelHide")//取消屏蔽操作
            {
                if(!ReplyEditBLL.CheckRight(ref ShowReplyInfo,Power.DelHideTopic))
                {
                    Script.Alert("没有权限");
                }
                ReplyEditBLL.DelHideReply(ShowReplyInfo,NowPage);
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion
    }
}
