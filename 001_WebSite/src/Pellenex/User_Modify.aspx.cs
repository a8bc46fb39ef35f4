/*
 * Handles profile editing for a signed-in user once Public.CheckState has run. Without
 * Action=Save, UserModifyBLL.Display shows the current profile. With it, the posted fields are
 * gathered into a UserInfo and passed to UserModifyBLL.ModifyUser.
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
	///		User_Modify 的摘要说明。
	/// </summary>
	public class User_Modify : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckState();
			string User_Action=string.Empty;
			if (Request.QueryString["Action"]!=null)
			{
				User_Action=Request.QueryString["Action"];
			}
			if (User_Action!="Save")
			{				
				UserModifyBLL.Display();
			}
			else
			{
				UserInfo UserInfo=new UserInfo();
				UserInfo.Question=Filter.SafeCode(Request.Form["UserQuestion"]);
				// An empty security question after filtering raises an alert.
				if (UserInfo.Question==String.Empty)
				{
					Script.Alert("参数错误");
				}
				// Any posted value other than the first literal is stored as the second, so Sex
				// holds one of only two values.
				if (Request.Form["UserSex"].ToString()=="男")
				{
					UserInfo.Sex="男";
				}
				else
				{
					UserInfo.Sex="女";
				}
				UserInfo.PicHeight=Convert.ToInt32(Request.Form["UserPicHeight"]);
				UserInfo.PicWidth=Convert.ToInt32(Request.Form["UserPicWidth"]);
				// Each avatar dimension is compared with the forum-wide maximum, so a width one
				// above Forum.MaxPicWidth raises the same alert as an oversized height.
				if(UserInfo.PicWidth> Convert.ToInt32(Forum.MaxPicWidth)||UserInfo.PicHeight>Convert.ToInt32(Forum.MaxPicHeight)) 
				{
					Script.Alert("参数错误");
				}
				UserInfo.Mail=Filter.SafeCode(Request.Form["UserMail"]);
				UserInfo.Web=Filter.SafeCode(Request.Form["UserWeb"]);
				UserInfo.QQ=Filter.SafeCode(Request.Form["UserQQ"]);
				UserInfo.Pic=Filter.SafeCode(Request.Form["UserPic"]); 
				UserInfo.Ts=Filter.SafeCode(Request.Form["UserTs"]);
				// The signature goes through Filter.HtmlCode on top of SafeCode, unlike the other
				// text fields.
				UserInfo.Sign=Filter.HtmlCode(Filter.SafeCode(Request.Form["UserSign"]));
				UserInfo.Pass=Filter.SafeCode(Request.Form["UserPass"]);
				UserInfo.Answer=Filter.SafeCode(Request.Form["UserAnswer"]);
				UserModifyBLL.ModifyUser(UserInfo);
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
