/*
 * Shows a board's log. It runs the IP and login checks first, then reads the board and a page
 * number. It raises pages below 1 to 1 and passes them to BoardLogBLL.Display with sizes of 20.
 */
namespace Pellenex
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Pellenex.BLL;

    public class Board_Log : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckIP();
            Public.CheckLogin();

            int PageNo = 1;
            int PageSize = 20;
            int SizePerPage = 20;
            int BoardID = 0;
            try
            {
                // An absent BoardID becomes 0; a non-numeric one is a parameter error.
                BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
            }
            catch
            {
                Err.Deal("参数错误");
            }
            // Page is optional; only text that is present but not a valid Int32 is rejected.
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
            // Example: Page=0 or Page=-1 is shown as page 1, and an absent Page keeps its starting
            // 1.
            if (PageNo.ToString() == string.Empty || PageNo < 0 || PageNo == 0)
            {
                PageNo = 1;
            }
            BoardLogBLL.Display(PageNo, PageSize, SizePerPage, BoardID);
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
