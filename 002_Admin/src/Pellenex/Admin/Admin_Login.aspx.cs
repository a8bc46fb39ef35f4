/*
 * Admin sign-in page. Every load refreshes the session from cookies and alerts with ../Index.aspx
 * unless the session level is "管理员" or the session holds the BackGround power. The login button
 * checks the session captcha, hashes the password and looks the account up through
 * AdminLoginBLL.CheckAdmin. It then applies the same level-or-power rule to that account, and on
 * success stores the admin name and ID in session before redirecting to Admin_Index.aspx.
 */
namespace Pellenex.Admin
{	
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using Pellenex.Function;
	using Pellenex.BLL;
	using Pellenex.Model;

	/// <summary>
	/// 后台登陆
	/// </summary>
	public class Admin_Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox User_Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox User_Pass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox User_Code;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button login;
					
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckCookies();
			if (Pellenex.BLL.Session.Level!="管理员" && !Public.CheckPower(Pellenex.BLL.Session.Power,Pellenex.Enum.Power.BackGround))
			{
				Script.Alert("没有权限","../Index.aspx");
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
			this.login.Click += new System.EventHandler(this.login_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void login_Click(object sender, System.EventArgs e)
		{
			if (Session["PellenexCode"]==null)
			{
				Script.Alert("验证码错误","Admin_Login.aspx");
			}
			else if (Session["PellenexCode"].ToString()!=User_Code.Text)
			{
				Script.Alert("验证码错误","Admin_Login.aspx");
			}
			// The captcha is cleared straight after the comparison, so a given code is checked at
			// most once.
			Session["PellenexCode"]=null;
			string UserName=Filter.SafeCode(User_Name.Text);
			string PassWord=Filter.SafeCode(User_Pass.Text);
			if(UserName==string.Empty || PassWord==string.Empty)
			{
				Script.Alert("登录失败，用户名或者密码错误","User_Login.aspx");
			}
			// The MD5 hash is 32 uppercase hex characters. The value compared keeps the 16
			// characters starting at index 8, lower-cased, so stored passwords must use the same
			// slice.
			PassWord=FormsAuthentication.HashPasswordForStoringInConfigFile(PassWord,"MD5").Substring(8,16).ToLower();
			//---------验证帐号-----------
			UserInfo info=new AdminLoginBLL().CheckAdmin(UserName,PassWord);
			// CheckAdmin reports no matching account with ID 0.
			if (info.ID!=0)
			{
				if (info.Level!="管理员" && !Public.CheckPower(info.Power,Pellenex.Enum.Power.BackGround))
				{
					Script.Alert("没有权限","../Index.aspx");
				}
				// AdminName and BLL Session.ID are both set here, before the redirect.
				Session["AdminName"]=UserName;
				Pellenex.BLL.Session.ID=info.ID.ToString();
				Script.Redirect("Admin_Index.aspx");
			}
			else
			{
				Msg.Text="<font color=#ff0000>登录失败，用户名或者密码错误</font>";
			}
		}
	}
}
