/*
 * Shows or saves replies for one topic. After Public.CheckState, the board, topic and page numbers
 * are parsed and TopicReplyBLL.IsExistsTopic loads the topic. A form post with Action=Save builds
 * a ReplyInfo and hands it, with that topic, to SaveReply; any other request goes to Display.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL ; 
using Pellenex.Model ; 
using Pellenex.Function ; 
using Pellenex.Enum ; 

namespace Pellenex
{
	/// <summary>
	/// Topic_Reply 的摘要说明。
	/// </summary>
	public class Topic_Reply : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查用户状态
			Public.CheckState() ;

			int BoardID = 0 ;
			int TopicID = 0 ;
			int CurrentPage = 1 ;
			try
			{

				// BoardID uses Request[...], which also looks at form fields and cookies, while
				// TopicID and Page come only from the query string; a missing Page converts to 0,
				// replacing the default of 1.
				BoardID = Convert.ToInt32(Request["BoardID"]) ;
				TopicID = Convert.ToInt32(Request.QueryString["TopicID"]) ;
				CurrentPage = Convert.ToInt32(Request.QueryString["Page"]) ;
			}
			catch
			{
				Err.Deal("参数错误") ;
			}
			TopicInfo MyTopic = TopicReplyBLL.IsExistsTopic(BoardID,TopicID);
			if ( Request.Form["Action"]== "Save") 
			{
				ReplyInfo NewReply = new ReplyInfo();
				NewReply.BoardID = 0 ;
				NewReply.TopicID = 0 ;
				NewReply.ID = 0;
				try
				{
					NewReply.Content = Filter.HtmlCode(Request.Form["Topic_Content"]);
					NewReply.BoardID = BoardID ;
					NewReply.TopicID = TopicID ;
				}
				catch
				{
					Err.Deal("参数错误");
				}
				TopicReplyBLL.SaveReply(MyTopic,NewReply,CurrentPage);
			}
			else
			{
				TopicReplyBLL.Display(MyTopic,BoardID,TopicID,CurrentPage);
			}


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
