/*
 * Admin form for a link with a title, URL and logo. On the first GET with an ID query value, it
 * loads that record through AdminLinkAddBLL and shows the record's ID in the LinkID literal and
 * its texts after Filter.ReCode. On submit, it builds a new LinkInfo from the fields, passing each
 * text through Filter.SafeCode, and hands it to AdminLinkAddBLL.Add.
 */
namespace Pellenex.Admin
{		
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Pellenex.Function;
	using Pellenex.BLL;
	using Pellenex.Model;

	/// <summary>
	/// 后台修改链接
	/// </summary>
	public class Admin_LinkAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Link_Title;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox Link_Url;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox Link_Logo;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		/// <summary>
		/// Carries the loaded record's ID across the postback in view state for the submit handler
		/// to read back, so it stays empty when the form was opened without an ID.
		/// </summary>
		protected System.Web.UI.WebControls.Literal LinkID;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			if (!IsPostBack)
			{
				if (Request.QueryString["ID"]!=null)
				{
					//取得记录
					int ReadID=0;
					try
					{
						ReadID=Convert.ToInt32(Request.QueryString["ID"]);
					}
					catch
					{
						Script.Alert("参数错误");
					}
					LinkInfo info=new AdminLinkAddBLL().ReadLinkInfo(ReadID);
					//显示记录
					if (info.ID!=0)
					{
						LinkID.Text=info.ID.ToString();
						Link_Title.Text=Filter.ReCode(info.Title);
						Link_Url.Text=Filter.ReCode(info.URL);
						Link_Logo.Text=Filter.ReCode(info.Logo);
					}
					else
					{
						Script.Alert("数据不存在");
					}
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			LinkInfo info=new LinkInfo();
			// An empty LinkID leaves info.ID as LinkInfo sets it, so the record reaches Add with
			// no stored ID.
			if (LinkID.Text!=string.Empty)
			{
				info.ID=Convert.ToInt32(LinkID.Text);
			}
			info.Title=Filter.SafeCode(Link_Title.Text);
			info.URL=Filter.SafeCode(Link_Url.Text);
			info.Logo=Filter.SafeCode(Link_Logo.Text);
			new AdminLinkAddBLL().Add(info);
		}
	}
}
