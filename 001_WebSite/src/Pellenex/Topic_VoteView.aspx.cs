/*
 * Lists the results of one poll: after Public.CheckState, the ID query value is parsed and the
 * string from TopicVoteViewBLL.ReadVoteList fills the Vote_List literal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.Function ;
using Pellenex.BLL ;


namespace Pellenex
{
	/// <summary>
	/// Topic_VoteView 的摘要说明。
	/// </summary>
	public class Topic_VoteView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Literal Vote_List;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查用户状态
			Public.CheckState() ;

			int ID = 0 ;
			// A missing ID converts to 0; a non-numeric one shows an alert through Script.Alert,
			// and ID stays 0 for ReadVoteList.
			try
			{
				ID = Convert.ToInt32(Request.QueryString["ID"]) ;
			}
			catch
			{
				Script.Alert("参数错误");
			}
			Vote_List.Text = TopicVoteViewBLL.ReadVoteList(ID);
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
