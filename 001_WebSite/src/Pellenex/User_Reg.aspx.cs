/*
 * Serves the registration page. Without Action=Save it shows the form through UserRegBLL.Display.
 * With Action=Save, RegSave checks the posted fields, fills defaults from the Forum settings,
 * hashes the password and answer, and passes the UserInfo to UserRegBLL.RegSave. Public.CheckIP
 * runs before either path.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using Pellenex.Function;
using Pellenex.BLL;
using Pellenex.Model;

namespace Pellenex
{
	/// <summary>
	///		User_Reg 的摘要说明。
	/// </summary>
	public class User_Reg : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{ 
			Public.CheckIP();
			if (Request.QueryString["Action"]!=null && Request.QueryString["Action"].ToString()=="Save") 
			{ 
				RegSave();			 
			}
			else
			{
				UserRegBLL.Display();
			}
		}

		#region 用户保存
		private void RegSave()
		{
			UserInfo UserInfo=new UserInfo();
			try
			{
				UserInfo.Name=Request.Form["UserName"].Trim();
				UserInfo.Pass=Filter.SafeCode(Request.Form["UserPass"]);
				UserInfo.Question=Filter.SafeCode(Request.Form["UserQuestion"]);
				UserInfo.Answer=Filter.SafeCode(Request.Form["UserAnswer"]);
			}
			catch
			{
				Script.Alert("带星号的项目必须全部填写");
			}
			// Only Name, Pass and Question are trimmed for this test, so an Answer made of spaces
			// still counts as filled.
			if (UserInfo.Name.Trim()==string.Empty || UserInfo.Pass.Trim()==string.Empty || UserInfo.Question.Trim()==string.Empty || UserInfo.Answer==string.Empty) 
			{ 
				Script.Alert("带星号的项目必须全部填写");
			}
			// Length is measured on the trimmed raw name before SafeCode runs. For example, "ab"
			// (2 characters) and a 20-character name pass, while "a" fails.
			if (UserInfo.Name.Length>20||UserInfo.Name.Length<2) 
			{
				Script.Alert("参数错误");
			}
			UserInfo.Name=Filter.SafeCode(UserInfo.Name);
			UserInfo.LogIP=Request.ServerVariables["REMOTE_ADDR"].ToString();
			UserInfo.Sex=Filter.SafeCode(Request.Form["UserSex"].ToString());
			UserInfo.PicWidth=Convert.ToInt32(Forum.PicWidth);
			UserInfo.PicHeight=Convert.ToInt32(Forum.PicHeight);
			UserInfo.Coin=Convert.ToInt32(Forum.RegCoin);
			UserInfo.Point=Convert.ToInt32(Forum.RegPoint);	
			// Only the exact value 男 picks the boy picture and caption; any other posted value,
			// including empty, gets the girl picture and caption.
			if(UserInfo.Sex=="男")
			{
				UserInfo.Pic=Forum.BoyPic;
				UserInfo.Ts="我是帅哥";
			}
			else
			{
				UserInfo.Pic=Forum.GirlPic;
				UserInfo.Ts="我是美女";
			}
			// HashPasswordForStoringInConfigFile returns 32 uppercase hex digits; characters 8
			// through 23 are kept and lowercased, giving a 16-character stored value, and the
			// answer is stored the same way.
			UserInfo.Pass=FormsAuthentication.HashPasswordForStoringInConfigFile(UserInfo.Pass,"MD5").Substring(8,16).ToLower();
			UserInfo.Answer=FormsAuthentication.HashPasswordForStoringInConfigFile(UserInfo.Answer,"MD5").Substring(8,16).ToLower();
			UserInfo.Mail=Filter.SafeCode(Request.Form["UserMail"].ToString());
			UserInfo.QQ=Filter.SafeCode(Request.Form["UserQQ"].ToString());
			UserInfo.Web=Filter.SafeCode(Request.Form["UserWeb"].ToString());
			UserRegBLL.RegSave(UserInfo);
		}
		#endregion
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
