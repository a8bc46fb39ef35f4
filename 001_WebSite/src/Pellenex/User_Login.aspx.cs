/*
 * Serves the login page: without Action=Login in the query string it asks UserLoginBLL to show the
 * form and passes it the referring URL. With Action=Login it reads the posted credentials and
 * hands them to UserLoginBLL.Check.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.BLL;
namespace Pellenex
{
	/// <summary>
	///		User_Login 的摘要说明。
	/// </summary>
	public class User_Login : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string User_Action=string.Empty;
			if (Request.QueryString["Action"]!=null)
			{
				User_Action=Request.QueryString["Action"].ToString();
			}
			// Any Action value other than Login, including a missing one, takes the display
			// branch.
			if (User_Action!="Login")
			{
				string Url=Request.ServerVariables["HTTP_REFERER"];
				UserLoginBLL.Display(Url);
			}
			else
			{
				UserInfo UserInfo=new UserInfo();
				string UserCode=Request.Form["UserCode"].ToString(); 			    
				string UserCookies=Request.Form["UserCookies"];
				string Url=Request.Form["URL"];
				// Name and password pass through Filter.SafeCode before the check, while the code,
				// cookie and URL fields are passed on as posted.
				UserInfo.Name=Filter.SafeCode(Request.Form["UserName"]);
				UserInfo.Pass=Filter.SafeCode(Request.Form["UserPass"]);
				UserLoginBLL.Check(UserInfo,UserCode,UserCookies,Url);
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
