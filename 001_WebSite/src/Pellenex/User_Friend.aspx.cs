/*
 * Shows the current user's friend list a page at a time, after first applying an optional Del or
 * Add request from the query string. Any other Action value is ignored. The list is always shown
 * through UserFriendBLL.Display, with 20 names and 20 page buttons per page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL ; 

namespace Pellenex
{
	/// <summary>
	/// User_Friend 的摘要说明。
	/// </summary>
	public class User_Friend : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查用户状态
			Public.CheckState() ;

			if (Request.QueryString["Action"] !=null) 
			{
				string Action = Request.QueryString["Action"] ;
				switch (Action)
				{
					case "Del":
					{
						string FriendSelect = string.Empty;
						if (Request.Form["FriendSelect"] != null) 
						{
							// Several ticked boxes named FriendSelect arrive as one comma-joined
							// string, or an empty string when none is ticked.
							FriendSelect = Request.Form["FriendSelect"] ;
						}
						UserFriendBLL.DelFriend (FriendSelect);
						break;
					}
					case "Add":
					{
						string Name = string.Empty ;
						try
						{
							// The name is passed on unchanged and is null when the Name parameter
							// is missing.
							Name = Request.QueryString["Name"];
						}
						catch
						{
							Err.Deal("参数错误");
						}
						UserFriendBLL.AddFriend (Name);
						break;
					}
				}
			}
			int CurrentPage = 1;	//当前默认显示的页面
			int PageSize = 20;		//每页显示的用户数量
			int SizePerPage = 20;	//分页显示按钮数
			if (Request.QueryString["Page"] != null) 
			{
				CurrentPage = Convert.ToInt32(Request.QueryString["Page"]) ;
			}
			UserFriendBLL.Display(CurrentPage,PageSize,SizePerPage);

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
