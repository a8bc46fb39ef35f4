/*
 * Shows the online-user list for a board, 20 per page, after Public.CheckIP has run.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Function;
using Pellenex.BLL;

namespace Pellenex
{
	/// <summary>
	///		User_Online 的摘要说明。
	/// </summary>
	public class User_Online : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckIP();
			int OnlinePageSize=20;
			int OnlineSizePerPage=20;
			int OnlinePage=0;
			int BoardID=0;			
			try
			{
				 // Convert.ToInt32 turns a missing value into 0, so an absent BoardID passes 0 and
				 // an absent Page is caught by the reset below. A non-numeric value goes to
				 // Err.Deal.
				 BoardID=Convert.ToInt32(Request.QueryString["BoardID"]);
				 OnlinePage=Convert.ToInt32(Request.QueryString["Page"]);
			}
			catch
			{
				Err.Deal("参数错误");
			}
			// Any page number below 1 becomes 1.
			if(OnlinePage.ToString()==string.Empty||OnlinePage<0||OnlinePage==0)
			{
				OnlinePage=1;
			}
			UserOnlineBLL.Display(BoardID,OnlinePage,OnlinePageSize,OnlineSizePerPage);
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
