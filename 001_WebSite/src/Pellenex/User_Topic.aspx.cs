/*
 * Passes paging settings and an optional Name filter to UserTopicBLL.Display after
 * Public.CheckState has run.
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
	///		User_Topic 的摘要说明。
	/// </summary>
	public class User_Topic : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckState();
			int User_Page = 0;
			int Size_Per_Page = 20;
			int Page_Size = 20;			
			// Page is parsed only when present. An absent value leaves 0, which the check below
			// turns into 1, and a non-numeric value goes to Err.Deal.
			if(Request.QueryString["Page"]!=null)
			{
				try			
				{
					User_Page=Convert.ToInt32(Request.QueryString["Page"]);
				}
				catch
				{
					Err.Deal("参数错误");
				}
			}
			string User_Name=string.Empty;
			if(Request.QueryString["Name"]!=null)
			{
				try
				{
					// Name passes through Filter.SafeCode, and it stays empty when the query has
					// none.
					User_Name=Filter.SafeCode(Request.QueryString["Name"]);
				}
				catch
				{
					Err.Deal("参数错误");
				}			
			}
			// Values below 1, such as Page=-2, become page 1.
			if (User_Page.ToString()==string.Empty||User_Page<0||User_Page==0) 
			{ 
				User_Page=1; 
			}
			UserTopicBLL.Display(User_Page,Page_Size,Size_Per_Page,User_Name);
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
		/// 设计器支持所需的方法 - 不要使用代码编辗器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
