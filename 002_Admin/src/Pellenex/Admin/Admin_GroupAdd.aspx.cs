/*
 * Edits a member group. On first load with an ID query value, it reads the group and splits its
 * Power string into a rights segment and six limits, and shows them in the form. On submit, it
 * rebuilds that string from the posted rights and limits and passes the group to
 * AdminGroupAddBLL.Add. The GroupID literal carries the loaded ID from the first load to the save.
 */
namespace Pellenex.Admin
{				
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Pellenex.Function;
	using Pellenex.BLL;
	using Pellenex.Model;

	/// <summary>
	/// 后台会员分组
	/// </summary>
	public class Admin_GroupAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Group_Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputText Edit_Day1;
		protected System.Web.UI.HtmlControls.HtmlInputText Upload_Num;
		protected System.Web.UI.HtmlControls.HtmlInputText Upload_Size;
		protected System.Web.UI.HtmlControls.HtmlInputText Edit_Day2;
		protected System.Web.UI.HtmlControls.HtmlInputText Del_Day1;
		protected System.Web.UI.HtmlControls.HtmlInputText Del_Day2;
		protected System.Web.UI.WebControls.Literal GroupID;
		/// <summary>
		/// Holds the rights segment of the loaded Power string, the part before the first 'x'. It
		/// stays empty on postbacks and when no ID is given.
		/// </summary>
		protected string Right = string.Empty;
		protected System.Web.UI.WebControls.TextBox Group_Color;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			if (!IsPostBack)
			{
				if (Request.QueryString["ID"]!=null)
				{
					//取得记录
					int ReadID=Convert.ToInt32(Request.QueryString["ID"]);
					GroupInfo info=new AdminGroupAddBLL().ReadGroupInfo(ReadID);
					//显示记录
					GroupID.Text=info.ID.ToString();
					Group_Name.Text=Filter.ReCode(info.Name);
					Group_Color.Text=info.Color;
					// For example, "|0|x|10|200|10|300|2|2|" splits into "|0|" and
					// "|10|200|10|300|2|2|". Splitting the second part on '|' leaves an empty
					// entry at index 0, so the limits sit at indices 1 to 6, matching the order
					// Button1_Click writes them.
					string[] Power =info.Power.Split('x');
					Right=Power[0];
					// If the stored string has no 'x' part or too few entries, the index exception
					// is swallowed and the boxes not yet filled stay empty.
					try
					{
						string[] Limits=Power[1].Split('|');
						Upload_Num.Value=Limits[1];
						Upload_Size.Value=Limits[2];
						Edit_Day1.Value=Limits[3];
						Edit_Day2.Value=Limits[4];
						Del_Day1.Value=Limits[5];
						Del_Day2.Value=Limits[6];
					}
					catch
					{
					}
					// Type 1 groups keep their name fixed. Saves from this page always write type
					// 3.
					if (info.Type==1)
					{
						Group_Name.Enabled=false;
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
			this.Load += new System.EventHandler(this.Page_Load);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			GroupInfo info=new GroupInfo();
			info.Name=Filter.SafeCode(Group_Name.Text);
			info.Color=Group_Color.Text;
			if (Request.Form["Rights"]!=null && Request.Form["Rights"].Trim()!=string.Empty)
			{
				info.Power=StrDeal.PrepareID(Request.Form["Rights"]);
			}
			else
			{
				info.Power="|0|";
			}
			// Upload count and size are copied from the form as posted. Each day limit below goes
			// through Convert.ToInt32, which throws FormatException on non-numeric text. Blank day
			// limits default to 10, 300, 2 and 2.
			string Power="x|"+Request.Form["Upload_Num"]+"|"+Request.Form["Upload_Size"];
			if (Edit_Day1.Value.Trim()!=string.Empty)
			{
				Power+="|"+Convert.ToInt32(Edit_Day1.Value);
			}
			else
			{
				Power+="|10";
			}
			if (Edit_Day2.Value.Trim()!=string.Empty)
			{
				Power+="|"+Convert.ToInt32(Edit_Day2.Value);
			}
			else
			{
				Power+="|300";
			}
			if (Del_Day1.Value.Trim()!=string.Empty)
			{
				Power+="|"+Convert.ToInt32(Del_Day1.Value);
			}
			else
			{
				Power+="|2";
			}
			if (Del_Day2.Value.Trim()!=string.Empty)
			{
				Power+="|"+Convert.ToInt32(Del_Day2.Value);
			}
			else
			{
				Power+="|2";
			}
			Power+="|";
			info.Power+=Power;
			info.Type=3;
			// With no loaded ID, info.ID keeps its default when the group goes to Add.
			if (GroupID.Text.Trim()!=string.Empty)
			{
				info.ID=Convert.ToInt32(GroupID.Text);
			}
			new AdminGroupAddBLL().Add(info);
		}
	}
}
