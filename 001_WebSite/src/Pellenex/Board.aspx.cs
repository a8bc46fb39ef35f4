/*
 * Shows a board. It reads the board id and an optional page number and passes them to
 * BoardBLL.Display with 10 entries per page.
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

    public class Board : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            int BoardID = 0;
            int PageNo = 1;
            int SizePerPage = 10;
            try
            {
                // An absent BoardID converts to 0 rather than failing; only non-numeric text is an
                // error.
                BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
            }
            catch
            {
                Err.Deal("参数错误");
            }
            // Request["Page"] also checks form, cookies and server variables, so a posted Page
            // field works too.
            if (Request["Page"] != null)
            {
                try
                {
                    PageNo = Convert.ToInt32(Request["Page"]);
                }
                catch
                {
                    Err.Deal("参数错误");
                }
                // Clamping sits inside the presence check. An absent Page keeps its starting 1,
                // while Page=0 or Page=-5 is raised to 1.
                if (PageNo.ToString() == string.Empty || PageNo < 1)
                {
                    PageNo = 1;
                }
            }
            BoardBLL.Display(BoardID, PageNo, SizePerPage);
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
