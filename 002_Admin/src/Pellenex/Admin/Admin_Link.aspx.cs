/*
 * Shows one page of links, with the page number taken from the Page query value, and deletes the
 * records whose IDs are posted as DelID. The list is bound only on first load, so the delete
 * postback does not rebind it.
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
	/// 后台友情链接
	/// </summary>
	public class Admin_Link : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.Literal Page_Lead;
		protected System.Web.UI.WebControls.Repeater Link_List;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			if (!IsPostBack)
			{
				int PageNum=1;
				int PageSize=50;
				int SizePerPage=20;
				string Page_Lead_Html=string.Empty;
				if (Request.QueryString["Page"]!=null)
				{
					PageNum=Convert.ToInt32(Request.QueryString["Page"]);
				}
				// ReadLinkList fills Page_Lead_Html through ref for display in Page_Lead. The
				// table is disposed only after DataBind has copied its rows into the Repeater.
				using (DataTable dt=new AdminLinkBLL().ReadLinkList(PageNum,PageSize,SizePerPage,ref Page_Lead_Html))
				{
					Link_List.DataSource=dt.DefaultView;
					Link_List.DataBind();
				}
				Page_Lead.Text=Page_Lead_Html;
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// Several posted DelID fields arrive as one comma-joined string, which goes whole to
			// DelLink. Posting none gives null.
			string Ids=Request.Form["DelID"];
			if (Ids==null || Ids==string.Empty)
			{
				Script.Alert("请选择要操作的记录");
				return;
			}
			new AdminLinkBLL().DelLink(Ids);
		}
	}
}
