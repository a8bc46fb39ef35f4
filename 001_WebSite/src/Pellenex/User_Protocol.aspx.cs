/*
 * Renders the user agreement page by filling the placeholders in Template.UserProtocol with forum
 * settings and the shared top and foot fragments. The result is written directly to the response.
 */
using System;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Function;
using Pellenex.BLL;
namespace Pellenex
{
	/// <summary>
	///		User_Protocol 的摘要说明。
	/// </summary>
	public class User_Protocol : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckIP();
			StringBuilder strTemp=new StringBuilder();
			strTemp.Append(Template.UserProtocol);
			// StringBuilder.Replace swaps every occurrence, so a placeholder may appear several
			// times in the template.
			strTemp.Replace("{$Bbs_Name}",Forum.BbsName);
			strTemp.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
			strTemp.Replace("{$Pellenex_Foot}",Template.Foot);
			strTemp.Replace("{$Style_Path}",Forum.StylePath);
			Response.Write(strTemp.ToString());
			// Response.End stops the page here, so nothing is written after the filled template.
			Response.End();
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
