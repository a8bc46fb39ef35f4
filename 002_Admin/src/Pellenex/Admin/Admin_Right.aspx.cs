/*
 * Checks the admin login, then fills the UpdateInfo literal with iframe markup that loads an
 * external update page at full width and height.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Admin_Right : Page
    {
        protected Literal UpdateInfo;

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
            this.UpdateInfo.Text = "<iframe frameborder=0 marginheight=5 marginwidth=5 width=100% height=100% src=http://www.forum-vendor.example/update/index.aspx></iframe>";
        }
    }
}
