/*
 * Shows one message's title and content, looked up through AdminMsgViewBLL by the numeric ID in
 * the query string.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_MsgView : Page
    {
        protected Label Msg_Title;
        protected Literal Msg_Content;
        protected HtmlForm Form1;

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            int mID = 0;
            try
            {
                // A missing ID converts to 0 without an exception; a non-numeric ID shows an alert
                // and leaves mID at 0.
                mID = Convert.ToInt32(base.Request.QueryString["ID"]);
            }
            catch
            {
                Script.Alert("参数错误");
            }
            MessageInfo info = new AdminMsgViewBLL().ReadMsgInfo(mID);
            // A returned MessageInfo with ID 0 is treated as no message found.
            if (info.ID != 0)
            {
                this.Msg_Title.Text = Filter.ReCode(info.Title);
                this.Msg_Content.Text = Filter.ReCode(info.Content);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }
    }
}
