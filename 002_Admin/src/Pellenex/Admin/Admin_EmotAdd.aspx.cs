/*
 * Adds or edits one emoticon, or adds every file in a folder at once. With an ID in the query
 * string, Page_Load hides the folder panel, loads that emoticon and keeps its ID in the EmotID
 * literal. Submit1_ServerClick passes the URL, plus that ID when present, to AdminEmotAddBLL.Add,
 * while Submit2_ServerClick lists a folder's files for FolderAdd.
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
	/// Emot 的摘要说明。
	/// </summary>
	public class Admin_EmotAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Emot_URL;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.TextBox Emot_Folder;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit2;
		protected System.Web.UI.WebControls.Panel Folder_Add;
		protected System.Web.UI.WebControls.Literal EmotID;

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
			this.Submit2.ServerClick += new System.EventHandler(this.Submit2_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			Public.CheckAdminLogin();

			if (!IsPostBack)
			{
				if (Request.QueryString["ID"] != null)
				{
					Folder_Add.Visible = false;
					int p_ID = 0;
					//验证参数输入值
					try
					{
						p_ID = Convert.ToInt32(Request.QueryString["ID"]);
					}
					catch
					{
						// Execution continues after the alert, so ReadEmotInfo is called with ID
						// 0.
						Script.Alert("参数错误");
					}
					EmotInfo p_FormEmot = new AdminEmotAddBLL().ReadEmotInfo(p_ID);
					// A returned ID of 0 is treated as no such record, leaving the form empty.
					if (p_FormEmot.ID != 0)
					{
						Emot_URL.Text = Filter.ReCode(p_FormEmot.URL);
						// The literal's text survives the postback in view state, which is how
						// Submit1_ServerClick tells an edit from an add.
						EmotID.Text = p_FormEmot.ID.ToString();
					}
				}
			}		
		}
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
            EmotInfo p_FormEmot = new EmotInfo();
			AdminEmotAddBLL p_AdminEmotAdd = new AdminEmotAddBLL();
			//验证输入
			p_FormEmot.URL = Filter.SafeCode(Emot_URL.Text);
	
			// Both branches call Add; they differ only in whether ID is set from the literal or
			// left at its default.
			if (EmotID.Text.Trim() != string.Empty)
			{
				try
				{
					p_FormEmot.ID = Convert.ToInt32(EmotID.Text);
				}
				catch
				{
					Script.Alert("参数错误");
				}
				p_AdminEmotAdd.Add(p_FormEmot);
			}
			else
			{
				p_AdminEmotAdd.Add(p_FormEmot);
			}
		}

		private void Submit2_ServerClick(object sender, System.EventArgs e)
		{
			//获取提交值
			string p_Folder = Emot_Folder.Text.Trim();
			// The folder is resolved one level above this page's directory, so "emot" maps to
			// ../emot; GetFiles lists only files directly inside it and throws
			// DirectoryNotFoundException if it does not exist.
			string p_BaseDir = Server.MapPath("../" + p_Folder);
			string[] p_FileList = System.IO.Directory.GetFiles(p_BaseDir);
			new AdminEmotAddBLL().FolderAdd(p_FileList,p_Folder);
		}
	}
}
