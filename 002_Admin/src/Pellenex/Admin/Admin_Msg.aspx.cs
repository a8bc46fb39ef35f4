/*
 * Lists messages page by page for the administrator and deletes either the checked messages or the
 * system messages. The page number comes from the query string. AdminMsgBLL.ReadMsgList returns
 * both the rows for the repeater and the paging text shown in PageLead.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_Msg : Page
    {
        protected Repeater Msg_List;
        protected HtmlInputButton Msg_Click;
        protected HtmlInputButton SysMsg_Del;
        protected Literal PageLead;

        private void InitializeComponent()
        {
            this.Msg_Click.ServerClick += new EventHandler(this.Msg_Click_ServerClick);
            this.SysMsg_Del.ServerClick += new EventHandler(this.SysMsg_Del_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Msg_Click_ServerClick(object sender, EventArgs e)
        {
            // When several MsgID fields are posted, Request.Form joins their values with commas,
            // and that single string goes to DelMsg as it is.
            if (base.Request.Form["MsgID"] != null)
            {
                string msID = base.Request.Form["MsgID"];
                new AdminMsgBLL().DelMsg(msID);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!base.IsPostBack)
            {
                int currentPage = 1;
                string leadText = string.Empty;
                if (base.Request.QueryString["Page"] != null)
                {
                    // An absent Page keeps page 1; a non-numeric value makes Convert.ToInt32
                    // throw.
                    currentPage = Convert.ToInt32(base.Request.QueryString["Page"]);
                }
                AdminMsgBLL bll = new AdminMsgBLL();
                DataTable dtable = bll.ReadMsgList(currentPage, out leadText);
                this.Msg_List.DataSource = dtable.DefaultView;
                this.Msg_List.DataBind();
                dtable.Dispose();
                this.PageLead.Text = leadText;
            }
        }

        private void SysMsg_Del_ServerClick(object sender, EventArgs e)
        {
            AdminMsgBLL bll = new AdminMsgBLL();
            bll.DelSysMsg();
        }
    }
}
