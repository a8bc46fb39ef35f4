/*
 * Runs the private message page for a signed-in user. It lists messages a page at a time through
 * UserMsgBLL.Display, or, for Action=Del, removes the posted selection through UserMsgBLL.DelMsg.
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
	///		User_Msg 的摘要说明。
	/// </summary>
	public class User_Msg : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckState();
			string User_Action;
			// With no Action in the query, the listing mode defaults to Recieve.
			if (Request.QueryString["Action"]==null)
			{
				User_Action="Recieve";
			}
			else
			{
				User_Action=Request.QueryString["Action"].ToString();
			}
			int Msg_Page=1;
			int Page_Size=20;
			int Size_Per_Page=20;
			if (Request.QueryString["Page"]!=null)
			{
				Msg_Page=Convert.ToInt32(Request.QueryString["Page"]);
			}
			// Page numbers below 1 are reset to 1, so Page=0 and Page=-3 both show the first page.
			if (Msg_Page.ToString()==string.Empty||Msg_Page<0||Msg_Page==0) 
			{
				Msg_Page=1; 
			}
			if (User_Action=="Del")
			{
				// The selected ids arrive joined by &def and are rewritten as a comma-separated
				// list, so 4&def9 becomes 4,9. The form's own Action field then replaces the query
				// action for the delete.
				string msgid=Filter.SafeCode(Request.Form["MsgSelect"]).Replace("&def",",");
				User_Action=Request.Form["Action"];
				UserMsgBLL.DelMsg(User_Action,msgid);
			}
			else
			{
				UserMsgBLL.Display(User_Action,Msg_Page,Page_Size,Size_Per_Page);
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
