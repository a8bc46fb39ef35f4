/*
 * Shows search results. After the IP check it collects a keyword, a search type, an optional board
 * and an optional page number. It then hands them, with fixed sizes of 20, to
 * BbsSearchBLL.ReturnSearch, which produces the output.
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

    public class Bbs_SearchResult : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckIP();
            string KeyWord = String.Empty;
            string SearchType = String.Empty;
            
            try
            {
                // Request[...] looks in the query string, form, cookies and server variables in
                // turn, so the keyword can arrive by GET or POST. An absent key yields null.
                KeyWord = Request["KeyWord"];
                SearchType = Request["SearchType"];
            }
            catch
            {
                Err.Deal("参数错误");
            }
            int BoardID = 0;
            int PageNo = 1;
            int PageSize = 20;
            int SizePerPage = 20;
            // Board and page stay at 0 and 1 when their keys are absent. Only a value that is
            // present but not numeric goes to the parameter-error handler.
            if (Request.QueryString["BoardID"] != null)
            {
                try
                {
                    BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
                }
                catch
                {
                    Err.Deal("参数错误");
                }
            }
            if (Request.QueryString["Page"] != null)
            {
                try
                {
                    PageNo = Convert.ToInt32(Request.QueryString["Page"]);
                }
                catch
                {
                    Err.Deal("参数错误");
                }
            }
            BbsSearchBLL.ReturnSearch(KeyWord, SearchType, BoardID, PageNo, PageSize, SizePerPage);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
