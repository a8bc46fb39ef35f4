/*
 * Resets a forgotten password: Page_Load runs Public.CheckIP, and the button click fills a
 * UserInfo from the name, question, answer and new password boxes and passes it to
 * UserGetPassBLL.Update. The answer and password are stored as hashes, so Update receives hashed
 * values.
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

namespace Pellenex
{
	/// <summary>
	/// User_GetPass 的摘要说明。
	/// </summary>
	public class User_GetPass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox UserName;
		protected System.Web.UI.WebControls.TextBox UserQuestion;
		protected System.Web.UI.WebControls.TextBox UserAnswer;
		protected System.Web.UI.WebControls.TextBox UserPass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckIP();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			UserInfo MyUser = new UserInfo();
			
			MyUser.Pass = UserPass.Text.Trim();
			// The length check runs on the trimmed plain text before SafeCode and hashing, so it
			// limits what the user actually typed.
			if (MyUser.Pass.Length < 3)
			{
				Script.Alert("参数错误");
			}
			
			MyUser.Name = Filter.SafeCode(UserName.Text.Trim());
			MyUser.Question = Filter.SafeCode(UserQuestion.Text.Trim());
			// HashPasswordForStoringInConfigFile with md5 gives 32 uppercase hex digits;
			// Substring(8,16) keeps digits 8 through 23 and ToLower lowercases them, so the stored
			// value is 16 characters, and the password on the next line goes through the same
			// steps.
			MyUser.Answer = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Filter.SafeCode(UserAnswer.Text.Trim()),"md5").Substring(8,16).ToLower();
			MyUser.Pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Filter.SafeCode(MyUser.Pass),"md5").Substring(8,16).ToLower();
			UserGetPassBLL.Update(MyUser);
		}
	}
}
