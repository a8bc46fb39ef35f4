/*
 * Reads BoardID and TopicID from the query string and passes both to TopicBuyBLL.Buy, which does
 * the purchase work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL; 
using Pellenex.Model ; 
using Pellenex.Function ; 

namespace Pellenex
{
	/// <summary>
	/// Topic_Buy 的摘要说明。
	/// </summary>
	public class Topic_Buy : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			int BoardID = 0 ;
			int TopicID = 0 ;
			// Convert.ToInt32 returns 0 for a missing key and throws on text such as "abc"; a
			// throw reaches Err.Deal, and an ID parsed before it keeps its value, e.g.
			// BoardID=5&TopicID=x leaves BoardID 5 and TopicID 0.
			try
			{
				//获得当前详细版面编号
				BoardID = Convert.ToInt32(Request.QueryString["BoardID"]) ;
				TopicID = Convert.ToInt32(Request.QueryString["TopicID"]) ;
			}
			catch
			{
				Err.Deal("参数错误") ;
			}

			TopicBuyBLL.Buy (BoardID,TopicID);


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
