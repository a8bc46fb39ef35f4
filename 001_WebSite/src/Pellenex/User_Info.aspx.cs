/*
 * Shows a user's profile: after Public.CheckIP, the Name query value is trimmed, passed through
 * Filter.SafeCode and handed to UserInfoBLL.Display.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.BLL;
using Pellenex.Function;
namespace Pellenex
{
	/// <summary>
	///		User_Info 的摘要说明。
	/// </summary>
	public class User_Info : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckIP();
			string User_Name=String.Empty;
			try
			{
				// A missing Name makes Trim throw on null, and the catch below handles that.
				User_Name=Filter.SafeCode(Request.QueryString["Name"].Trim());
			}
			catch
			{
				Err.Deal("参数错误");
			}
			// A Name of only spaces trims to empty and is rejected with the same message.
			if (User_Name==string.Empty)
			{
				Err.Deal("参数错误");
			}
			UserInfoBLL.Display(User_Name);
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
