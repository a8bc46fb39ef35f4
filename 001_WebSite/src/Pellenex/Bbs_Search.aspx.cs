/*
 * Bbs_Search page code-behind that does no work of its own: when the page loads, its only step is
 * calling BbsSearchBLL.Display.
 */
namespace Pellenex
{
    using Pellenex.BLL;
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Bbs_Search : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            BbsSearchBLL.Display();
        }

        protected override void OnInit(EventArgs e)
        {
            // Load is wired before base.OnInit runs, so the handler is in place by the time the
            // page raises Load.
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
