/*
 * Records a vote in a topic's poll: after Public.CheckState, the chosen VoteNum from the form and
 * the ID, BoardID, TopicID and Page values from the query string go to TopicVoteBLL.Vote.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL ;
using Pellenex.Function ;  

namespace Pellenex
{
	/// <summary>
	/// Topic_Vote 的摘要说明。
	/// </summary>
	public class Topic_Vote : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查用户状态
			Public.CheckState() ;

			int ID = 0 ;			//投票贴编号
			int BoardID = 0 ;
			int TopicID = 0 ;
			int CurrentPage = 1 ;
			string VoteNum = string.Empty ;

			// A null or blank VoteNum raises the same alert; a null one leaves VoteNum as
			// string.Empty for the later Vote call.
			if (Request.Form["VoteNum"] == null)
			{
				Script.Alert("请选择你要投票的项目") ;
			}
			else
			{
				VoteNum = Request.Form["VoteNum"];
				if (VoteNum.Trim() == string.Empty) 
				{
					Script.Alert("请选择你要投票的项目") ;
				}
			}

			
			// Each conversion that succeeds before a throw keeps its value; a missing Page key
			// gives 0, not the default of 1.
			try
			{
				ID = Convert.ToInt32(Request.QueryString["ID"]) ;
				BoardID = Convert.ToInt32(Request.QueryString["BoardID"]) ;
				TopicID = Convert.ToInt32(Request.QueryString["TopicID"]) ;
				CurrentPage = Convert.ToInt32(Request.QueryString["Page"]) ;
			}
			catch
			{
				Err.Deal("参数错误") ;
			}

			TopicVoteBLL.Vote(ID,BoardID,TopicID,VoteNum,CurrentPage);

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
