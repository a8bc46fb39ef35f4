/*
 * Admin log listing: the first GET reads one page of log rows through AdminLogBLL.ReadLogList,
 * binds them to the repeater and shows the paging HTML that the same call returns through its out
 * parameter. The delete button passes the selected log IDs to DelLog.
 */
namespace Pellenex.Admin
{		
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Pellenex.Function;
	using Pellenex.BLL;

	/// <summary>
	/// 后台操作日志
	/// </summary>
	public class Admin_Log : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Log_List;
		protected System.Web.UI.WebControls.Literal PageLead;
		protected System.Web.UI.HtmlControls.HtmlInputButton Log_Del;
			
		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			if (!IsPostBack)
			{
				// Without a Page query value the list starts at page 1, and a non-numeric value
				// makes Convert.ToInt32 throw.
				int PageNum=1;
				string Page_Lead_Html=string.Empty;
				if (Request.QueryString["Page"]!=null)
				{
					PageNum=Convert.ToInt32(Request.QueryString["Page"]);
				}
				using (DataTable dt=new AdminLogBLL().ReadLogList(PageNum,out Page_Lead_Html))
				{
					Log_List.DataSource=dt.DefaultView;
					Log_List.DataBind();
				}
				PageLead.Text=Page_Lead_Html;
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
			this.Log_Del.ServerClick += new System.EventHandler(this.Log_Del_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Log_Del_ServerClick(object sender, System.EventArgs e)
		{
			if (Request.Form["LogID"]!=null)
			{
				// Several posted fields named LogID arrive as one comma-joined string, for example
				// "3,7,9", and that string goes to DelLog unchanged.
				string Ids=Request.Form["LogID"];
				new AdminLogBLL().DelLog(Ids);
			}
			else
			{
				Script.Alert("请选择要操作的记录");
			}
		}
	}
}
