/*
 * Admin group page: each load calls Public.CheckAdminLogin, then deletes the group given by the ID
 * query string or, without one, writes AdminGroupBLL's Display output into Literal1.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.BLL;

namespace Pellenex.Admin
{
	/// <summary>
	/// Group 的摘要说明。
	/// </summary>
	public class Admin_Group : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Literal Literal1;
	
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
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckAdminLogin();
			// A missing or whitespace-only ID goes to the listing: ?ID=7 deletes group 7, while
			// ?ID= or ?ID=%20 shows the list.
			if (Request.QueryString["ID"] != null && Request.QueryString["ID"].Trim() != string.Empty)
			{
				// Non-numeric text such as ?ID=abc throws FormatException here, and values outside
				// int range throw OverflowException.
				int p_GroupID = Convert.ToInt32(Request.QueryString["ID"]);
				// Literal1 stays unset after a delete.
				new AdminGroupBLL().Del(p_GroupID);
	
			}
			else
			{
				Literal1.Text = new AdminGroupBLL().Display();
                return;
			}
		}
	}
}
