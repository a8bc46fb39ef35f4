/*
 * Runs the message-sending page in two modes chosen by the Action query value, after
 * Public.CheckState. With no Action it shows the form, addressed to the Name query value when one
 * is given. With Action=Save it builds a MessageInfo from the posted fields and passes it to
 * UserMsgSendBLL.SendMsg.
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
	///		User_MsgSend 的摘要说明。
	/// </summary>
	public class User_MsgSend : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{		
			Public.CheckState();
			string User_Name=string.Empty;
			if(Request.QueryString["Action"]==null)
			{
				if(Request.QueryString["Name"]!=null)
				{
					User_Name=Request.QueryString["Name"];					
				}
				UserMsgSendBLL.Display(User_Name);
			}
			else
			{
				// The match is exact and case-sensitive, so "save" goes to the error branch.
				if(Request.QueryString["Action"].ToString()=="Save")
				{
					MessageInfo MSG=new MessageInfo();
					try
					{
						// Any missing form field makes Trim throw on null, and the catch handles
						// it.
						MSG.To=Filter.SafeCode(Request.Form["Msg_To"].Trim());
						MSG.Title=Filter.SafeCode(Request.Form["Msg_Title"].Trim());
						MSG.Content=Filter.SafeCode(Request.Form["Msg_Content"].Trim());
					}
					catch
					{
						Err.Deal("参数错误");
					}
					if (MSG.Title==string.Empty||MSG.Content==string.Empty||MSG.To==string.Empty) 
					{ 
						Script.Alert("操作失败");
					}
					UserMsgSendBLL.SendMsg(MSG);
				}
				else
				{
					Err.Deal("参数错误");
				}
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
