/*
 * Admin template list: an Action=Del query value first deletes the record named by ID through
 * AdminModelBLL, and the page then reads and binds the full list. Because the read comes after the
 * delete, a deletion already shows in the same response.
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
	/// 后台模板
	/// </summary>
	public class Admin_Model : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Model_List;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			AdminModelBLL info=new AdminModelBLL();
			//刪除记录
			if (Request.QueryString["Action"]!=null && Request.QueryString["Action"]=="Del")
			{
				// Convert.ToInt32 turns a missing ID into 0 without throwing; a non-numeric ID
				// throws, Script.Alert runs, and ReadID also stays 0.
				int ReadID=0;
				try
				{
					ReadID=Convert.ToInt32(Request.QueryString["ID"]);
				}
				catch
				{
					Script.Alert("参数错误");
				}
				info.DelModel(ReadID);
			}
			using (DataTable dt=info.ReadModelList())
			{
				Model_List.DataSource=dt.DefaultView;
				Model_List.DataBind();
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
