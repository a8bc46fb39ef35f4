/*
 * Renders quoted board content: it reads nine query-string settings, passes them all to
 * BbsQuoteBLL.Quote and writes the returned text straight into the response. If any setting fails
 * to convert or is missing, the page writes an error message instead.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Model;
using Pellenex.BLL;
using Pellenex.Function;

namespace Pellenex
{
    public class Bbs_Quote : System.Web.UI.Page
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            int BoardID=0;
            int Num=10;
            int Length=20;
            int Type=1;
            int IsUser=0;
            int IsTime=0;
            string BbsPath=String.Empty;
            string Target="_blank";
            string List = String.Empty;

            try
            {
                // Convert.ToInt32 turns an absent key into 0 and throws on non-numeric or
                // out-of-range text. The three string keys below throw on ToString when absent, so
                // they must all be present.
                BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
                Num = Convert.ToInt32(Request.QueryString["Num"]);
                Length = Convert.ToInt32(Request.QueryString["Length"]);
                Type = Convert.ToInt32(Request.QueryString["Type"]);
                IsUser = Convert.ToInt32(Request.QueryString["IsUser"]);
                IsTime = Convert.ToInt32(Request.QueryString["IsTime"]);
                BbsPath = Request.QueryString["BbsPath"].ToString();
                Target = Request.QueryString["Target"].ToString();
                List=Request.QueryString["List"].ToString();
            }
            catch
            {
               Response.Write("参数错误");
               // Response.End raises a thread abort that ends the request here, so the Quote call
               // below never runs with half-read parameters.
               Response.End();
            }
             Response.Write(BbsQuoteBLL.Quote(BoardID,Num,Length,Type,IsUser,IsTime,BbsPath,Target,List));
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
