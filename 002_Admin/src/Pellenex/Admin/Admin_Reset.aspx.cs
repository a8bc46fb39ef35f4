/*
 * Offers four maintenance actions to a logged-in administrator. Each button creates an
 * AdminResetBLL and calls one method: RefreshUserData, RefreshTopicData, RefreshCache or
 * DeleteTrashData. The handlers take no input and share no state; note that Submit3 maps to
 * RefreshCache and Submit4 to DeleteTrashData.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class Admin_Reset : Page
    {
        protected HtmlForm Form1;
        protected HtmlInputButton Submit1;
        protected HtmlInputButton Submit2;
        protected HtmlInputButton Submit4;
        protected HtmlInputButton Submit3;

        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new EventHandler(this.Submit1_ServerClick);
            this.Submit2.ServerClick += new EventHandler(this.Submit2_ServerClick);
            this.Submit4.ServerClick += new EventHandler(this.Submit4_ServerClick);
            this.Submit3.ServerClick += new EventHandler(this.Submit3_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Only the admin check runs on load, because the page has no data to bind.
            Public.CheckAdminLogin();
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            AdminResetBLL bll = new AdminResetBLL();
            bll.RefreshUserData();
        }

        private void Submit2_ServerClick(object sender, EventArgs e)
        {
            AdminResetBLL bll = new AdminResetBLL();
            bll.RefreshTopicData();
        }

        private void Submit3_ServerClick(object sender, EventArgs e)
        {
            AdminResetBLL bll = new AdminResetBLL();
            bll.RefreshCache();
        }

        private void Submit4_ServerClick(object sender, EventArgs e)
        {
            AdminResetBLL bll = new AdminResetBLL();
            bll.DeleteTrashData();
        }
    }
}
