/*
 * Admin detail view of a single log entry: after the login check it converts the ID query value
 * and reads the entry through AdminLogViewBLL.ReadLogInfo. When the returned ID is non-zero it
 * fills the labels and the three protected ID strings, and a zero ID raises a not-found alert
 * instead. Page_Load has no postback check, so this runs on every request.
 */
namespace Pellenex.Admin
{		
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Pellenex.BLL;
	using Pellenex.Function;
	using Pellenex.Model;

	/// <summary>
	/// 后台显示站内操作日志的明细
	/// </summary>
	public class Admin_LogView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Log_Type;
		protected System.Web.UI.WebControls.Label Log_Title;
		protected System.Web.UI.WebControls.Literal Log_Content;
		protected System.Web.UI.WebControls.Label Log_CoinNum;
		protected System.Web.UI.WebControls.Label Log_PointNum;
		protected System.Web.UI.WebControls.Label Log_User;
		protected System.Web.UI.WebControls.Label Log_DealUser;
		protected System.Web.UI.WebControls.Label Log_Reason;
		protected System.Web.UI.WebControls.Label Log_AddTime;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Board, topic and reply IDs are kept as protected strings rather than controls, so the
		/// .aspx markup can read them directly.
		/// </summary>
		protected string BoardID;
		protected string TopicID;
		protected string ReplyID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			// Convert.ToInt32 turns a missing ID into 0 without throwing, so that request reaches
			// ReadLogInfo with 0.
			int ReadID=0;
			try
			{
				ReadID=Convert.ToInt32(Request.QueryString["ID"]);
			}
			catch
			{
				Script.Alert("参数错误");
			}
			LogInfo info=new AdminLogViewBLL().ReadLogInfo(ReadID);
			if (info.ID!=0)
			{
				Log_Type.Text=info.Type;
				BoardID=info.BoardID.ToString();
				TopicID=info.TopicID.ToString();
				ReplyID=info.ReplyID.ToString();
				Log_Title.Text=Filter.ReCode(info.Title);
				// Content goes to a Literal through Filter.EditReCode, while every other text
				// field uses Filter.ReCode.
				Log_Content.Text=Filter.EditReCode(info.Content);
				Log_CoinNum.Text=info.CoinNum.ToString();
				Log_PointNum.Text=info.PointNum.ToString();
				Log_DealUser.Text=Filter.ReCode(info.DealUser);
				Log_User.Text=Filter.ReCode(info.User);
				Log_Reason.Text=Filter.ReCode(info.Reason);
				Log_AddTime.Text=info.AddTime.ToString();
			}
			else
			{
				Script.Alert("数据不存在");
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
