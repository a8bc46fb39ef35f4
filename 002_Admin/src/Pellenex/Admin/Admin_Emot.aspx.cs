/*
 * Lists emoticon records a page at a time, reorders them from query-string links and deletes
 * ticked ones on postback. Page_Load branches on the Action parameter: when present it moves one
 * record and binds no list; otherwise it binds a page read through AdminEmotBLL.ReadEmotList.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Function;
using Pellenex.Model;
using Pellenex.BLL;

namespace Pellenex.Admin
{
	/// <summary>
	/// Emot 的摘要说明。
	/// </summary>
	public class Admin_Emot : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Literal Page_Lead;
		protected System.Web.UI.WebControls.Repeater Emot_List;
	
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void Page_Load(object sender, System.EventArgs e) 
		{
			Public.CheckAdminLogin();

			if (!IsPostBack)
			{
				AdminEmotBLL p_AdminEmot = new AdminEmotBLL();

				// Any Action value, even one other than MoveUp or MoveDown, takes this branch, so
				// no list is bound for that request.
				if (Request.QueryString["Action"] != null)
				{
					int p_ID = 0;
					int p_Order = 0;
					if (Request.QueryString["Action"] == "MoveUp")
					{
						try
						{
							p_ID = Convert.ToInt32(Request.QueryString["ID"]);
							p_Order = Convert.ToInt32(Request.QueryString["Order"]);
					    }
						catch 
						{
							// Execution continues after the alert, so the move call below still
							// runs, with any value that failed to parse left at 0.
							Script.Alert("参数错误");
						}
						p_AdminEmot.MoveUpEmot(p_ID,p_Order);
					}
					if (Request.QueryString["Action"] == "MoveDown")
					{
						try
						{
							p_ID = Convert.ToInt32(Request.QueryString["ID"]);
							p_Order = Convert.ToInt32(Request.QueryString["Order"]);
						}
						catch 
						{
							Script.Alert("参数错误");
						}
						p_AdminEmot.MoveDownEmot(p_ID,p_Order);
					}
				}
				else
				{
					//设置默认值
					int p_Page = 1;
					int p_PageSize = 30;
					int p_SizePerPage = 20;
					string p_Lead = string.Empty;
					//验证参数输入值
					if (Request.QueryString["Page"] != null)
					{
						// A non-numeric Page value throws FormatException here, since this parse
						// has no try block.
						p_Page = Convert.ToInt32(Request.QueryString["Page"]);
					}
	
					// ReadEmotList writes the paging navigation into p_Lead through the ref
					// parameter for Page_Lead; the using block disposes the table once the
					// repeater is bound.
					using (DataTable p_DataTable = p_AdminEmot.ReadEmotList(p_Page,p_PageSize,p_SizePerPage,ref p_Lead))
					{
						Emot_List.DataSource = p_DataTable.DefaultView;
						Emot_List.DataBind();
					}
					Page_Lead.Text = p_Lead;
				}
			}
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
            // Checkboxes sharing the name DelID post one comma-joined value when several are
            // ticked, for example "3,7,9", which DelEmot receives as a single string.
            string FormDelID = Request.Form["DelID"];
			//验证提交值
			if (FormDelID == null || FormDelID == string.Empty)
			{
				Script.Alert("请选择要操作的记录");
				return;
			}
			else
			{
				AdminEmotBLL p_AdminEmot = new AdminEmotBLL();
				p_AdminEmot.DelEmot(FormDelID);
			}
		}
	}
}
