/*
 * Checks the admin login and renders a board drop-down named Topic_BoardID, whose leading -1
 * option the topic list page treats as no board filter.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Admin_TopicSearch : Page
    {
        protected Literal Topic_BoardID;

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
            // Forum.BoardNoSelect supplies the option tags, and the assembled HTML is written into
            // the Literal as is.
            this.Topic_BoardID.Text = "<select name=Topic_BoardID><option value=-1>所有版面</option>" + Forum.BoardNoSelect + "</select>";
        }
    }
}
