/*
 * Lists users. After the IP check it reads a page number and a required Action and passes them,
 * with sizes of 20, to BbsUserBLL.Display, which produces the response.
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

    public class Bbs_User : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckIP();
            string Action = string.Empty;
            int NowPage = 1;
            int PageSize = 20;
            int SizePerPage = 20;
            if (Request.QueryString["Page"] != null)
            {
                try
                {
                    // Only a Page that is present but non-numeric or overflowing is an error; an
                    // absent one keeps 1.
                    NowPage = Convert.ToInt32(Request.QueryString["Page"]);
                }
                catch
                {
                    Err.Deal("参数错误");
                }
            }
            // Pages below 1 are raised to 1, so Page=0 or Page=-2 shows the first page.
            if (NowPage.ToString() == string.Empty || NowPage < 0 || NowPage == 0)
            {
                NowPage = 1;
            }
            try
            {
                // An absent Action makes ToString throw a NullReferenceException, which the catch
                // turns into a parameter error.
                Action = Request.QueryString["Action"].ToString();
            }
            catch
            {
                Err.Deal("参数错误");
            }
            BbsUserBLL.Display(Action, NowPage, PageSize, SizePerPage);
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
