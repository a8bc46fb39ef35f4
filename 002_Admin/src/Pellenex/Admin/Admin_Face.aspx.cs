/*
 * Pages through uploaded face images and deletes the chosen ones. Page_Load reads Page and
 * FileName from the request and binds the rows AdminFaceBLL.ReadFace returns, with navigation text
 * from its out parameter; the button sends the ticked UploadID values to DelFace.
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
	/// Face 的摘要说明。
	/// </summary>
	public class Admin_Face : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater File_List;
		protected System.Web.UI.WebControls.Literal PageLead;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
	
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
				//设置默认值
				int p_Page = 1;
				string p_FileName = string.Empty;
				//验证参数输入值
				if (Request.QueryString["Page"] != null)
				{
					// A non-numeric Page value throws FormatException, since this parse has no try
					// block.
					p_Page = Convert.ToInt32(Request.QueryString["Page"]);
				}
                // Page numbers of zero or below fall back to 1; Page=-2 shows page 1.
                if (p_Page.ToString() == string.Empty || p_Page < 0 || p_Page == 0)
				{
					p_Page = 1;
				}
                // Request[...] searches the query string, form, cookies and server variables, not
                // only the query string.
                if (Request["FileName"] != null)
				{
					p_FileName = Request["FileName"];
				}
	
				string p_Lead = string.Empty;

				using (DataTable p_DataTable = new AdminFaceBLL().ReadFace(p_Page,p_FileName,out p_Lead))
				{
					File_List.DataSource = p_DataTable.DefaultView;
					File_List.DataBind();
				}
				PageLead.Text = p_Lead;
			}
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			//验证提交值
            string FormUploadID = string.Empty;
			if (Request.Form["UploadID"] != null)
			{
				FormUploadID = Request.Form["UploadID"];
			}
			else
			{
				// Execution continues after the alert, so DelFace is still called, with an empty
				// string.
				Script.Alert("请选择要操作的记录");
			}
			new AdminFaceBLL().DelFace(FormUploadID);
		}
	}
}
