/*
 * Checks whether the forum can run on this server by testing, in order, the Jet database
 * connection, write access to Pellenex_Config, and copy and delete rights in upload_file and
 * upload_face. Page_Load, hooked up by InitializeComponent, runs each test in its own try block.
 * The first failure writes a red error with a fix hint and calls Response.End, so a test runs only
 * when every earlier test passed. If all pass, it writes a success message and a link to
 * Index.aspx.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Pellenex.Function ;
using System.IO ;

namespace Pellenex
{
	/// <summary>
	/// Setup 的摘要说明。
	/// </summary>
	public class Setup : System.Web.UI.Page
	{
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			string ConnStr ;
			// The DataBase app setting holds a site-relative path, and MapPath turns it into the
			// physical file path that the Jet provider needs.
			ConnStr = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["DataBase"]) ;
			OleDbConnection conn = new OleDbConnection(ConnStr) ;
			try
			{
				conn.Open() ;
			}
			catch
			{
				Response.Write("<font color=red><b>发现错误:<b></font><br><br>") ;
				Response.Write("描述:数据库连接失败<br><br>") ;
				Response.Write("解决方法:请修正 Web.Config文件中的数据库连接字符串.") ;
				Response.End() ;
			}

			//测试数据库是否可以进行写的操作
			OleDbCommand comm = new OleDbCommand("Update Pellenex_Config Set Active_Time=?",conn);
			// OleDb binds ? placeholders by position, so the parameter name is only a label; an
			// update of every row with the current time shows whether the file accepts writes.
			comm.Parameters.AddWithValue("@Active_Time", System.DateTime.Now.ToString()) ;

			try
			{
				comm.ExecuteNonQuery() ;
			}
			catch
			{
				Response.Write("<font color=red><b>发现错误:<b></font><br><br>") ;
				Response.Write("描述:数据库文件" + System.Configuration.ConfigurationSettings.AppSettings["DataBase"] + "没有更新权限<br><br>") ;
				Response.Write("解决方法:在数据库文件上右键 --> 属性 --> 安全 --> 添加 Everyone 用户完全控制权限") ;
				// The connection is closed here because Response.End aborts the thread, so the
				// Close after the try block would not run.
				conn.Close() ;
				Response.End() ;
			}
			conn.Close() ;


			//上传属性检测
			try
			{
				// The copy passes true for overwrite, so a copy left behind by an earlier run does
				// not make this test fail.
				File.Copy(Server.MapPath("images/about.gif"),Server.MapPath("upload_file/about.gif"),true) ;
			}
			catch
			{
				Response.Write("<font color=red><b>发现错误:<b></font><br><br>") ;
				Response.Write("描述:保存上传图片的文件夹 upload_file 文件没有写入权限<br><br>") ;
				Response.Write("解决方法:在upload_file文件上右键 --> 属性 --> 安全 --> 添加 Everyone 用户完全控制权限") ;
				Response.End() ;
			}
			
			try
			{
				// Deleting the test copy checks delete rights and leaves the folder as it was
				// before the test.
				File.Delete(Server.MapPath("upload_file/about.gif")) ;
			}
			catch
			{
				Response.Write("<font color=red><b>发现错误:<b></font><br><br>") ;
				Response.Write("描述:保存上传图片的文件夹 upload_file 文件夹没有删除图片文件权限<br><br>") ;
				Response.Write("解决方法:在upload_file文件夹上右键 --> 属性 --> 安全 --> 添加 Everyone 用户完全控制权限") ;
				Response.End() ;
			}

			try
			{
				File.Copy(Server.MapPath("images/about.gif"),Server.MapPath("upload_face/about.gif"),true) ;
			}
			catch
			{
				Response.Write("<font color=red><b>发现错误:<b></font><br><br>") ;
				Response.Write("描述:保存用户上传头像的文件夹 upload_face 文件没有写入权限<br><br>") ;
				Response.Write("解决方法:在upload_face文件上右键 --> 属性 --> 安全 --> 添加 Everyone 用户完全控制权限") ;
				Response.End() ;
			}
			
			try
			{
				File.Delete(Server.MapPath("upload_face/about.gif")) ;
			}
			catch
			{
				Response.Write("<font color=red><b>发现错误:<b></font><br><br>") ;
				Response.Write("描述:保存用户上传头像的文件夹 upload_face 文件夹没有删除图片文件权限<br><br>") ;
				Response.Write("解决方法:在upload_face文件夹上右键 --> 属性 --> 安全 --> 添加 Everyone 用户完全控制权限") ;
				Response.End() ;
			}
			

			Response.Write("<center><color=red><strong>恭喜你,PELLENEX 论坛系统可以正常使用</strong></font></center>") ;
			Response.Write("<br><br><center><a href=Index.aspx>进入论坛首页</a></center>") ;
			Response.End() ;
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
