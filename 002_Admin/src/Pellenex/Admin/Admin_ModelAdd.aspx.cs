/*
 * Edits a page template made of a name plus twenty-nine named text bodies. On first load with an
 * ID query value, it reads the template through AdminModelAddBLL.ReadModelInfo and shows each
 * stored value through Filter.ReCode. On submit, if every validator passes, it builds a fresh
 * ModelInfo from the boxes and passes it to AdminModelAddBLL.Add. The name is filtered with
 * SafeCode and every body with ModelCode. The ModelID literal carries the loaded ID between the
 * two steps. Each body field, load line, save line and ModelInfo property share one name, so
 * adding a section means adding all four.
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
	/// 后台修改模板
	/// </summary>
	public class Admin_ModelAdd : System.Web.UI.Page
	{
		/// <summary>
		/// The name is the only value saved through SafeCode. All the TextBox bodies below are
		/// saved through ModelCode.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Model_Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox Pellenex_Top;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator22;
		protected System.Web.UI.WebControls.TextBox Pellenex_Foot;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator23;
		protected System.Web.UI.WebControls.TextBox Pellenex_Index;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox Pellenex_Topic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserProtocol;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserReg;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserLogin;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserModify;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox Pellenex_BbsSearch;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.TextBox Pellenex_BbsSearchResult;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.TextBox Pellenex_BbsTopic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.TextBox Pellenex_BbsUser;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserMsgRead;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserMsgSend;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserMsg;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
		protected System.Web.UI.WebControls.TextBox Pellenex_ReplyEdit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
		protected System.Web.UI.WebControls.TextBox Pellenex_TopicAdd;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator15;
		protected System.Web.UI.WebControls.TextBox Pellenex_TopicEdit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator16;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserFavorite;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator17;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserInfo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator18;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserOnline;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator19;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserTopic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator20;
		protected System.Web.UI.WebControls.TextBox Pellenex_UserFriend;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator21;
		protected System.Web.UI.WebControls.TextBox Pellenex_Err;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator24;
		protected System.Web.UI.WebControls.TextBox Pellenex_Reply;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator26;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator27;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator28;
		protected System.Web.UI.WebControls.TextBox Pellenex_BoardLog;
		protected System.Web.UI.WebControls.TextBox Pellenex_BoardConfirm;
		protected System.Web.UI.WebControls.TextBox Pellenex_Board;
		protected System.Web.UI.WebControls.TextBox Pellenex_BoardManage;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator29;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator25;
		/// <summary>
		/// Set only when a template with a nonzero ID was read on first load. Button1_Click reads
		/// it back to set info.ID.
		/// </summary>
		protected System.Web.UI.WebControls.Literal ModelID;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//---------检查登陆------------
			Public.CheckAdminLogin();
			if (!IsPostBack)
			{
				// ReadID stays 0 when the ID value cannot be converted. After the alert the read
				// still runs with 0, and the form is filled only if that read returns a nonzero
				// ID.
				int ReadID=0;
				// Without an ID query value nothing is read, and every box keeps its markup
				// default for a new template.
				if (Request.QueryString["ID"]!=null)
				{
					try
					{
						ReadID=Convert.ToInt32(Request.QueryString["ID"]);
					}
					catch
					{
						Script.Alert("参数错误");
					}
					ModelInfo info=new AdminModelAddBLL().ReadModelInfo(ReadID);
					// A read that finds no template is signalled by ID 0, which leaves the form
					// and ModelID empty.
					if (info.ID!=0)
					{
						ModelID.Text=info.ID.ToString();
						// All thirty values, the name and twenty-nine bodies, pass through
						// Filter.ReCode before display, the counterpart of the filtering applied
						// on save.
						Model_Name.Text=Filter.ReCode(info.Name);
						Pellenex_Top.Text=Filter.ReCode(info.Top);
						Pellenex_Foot.Text=Filter.ReCode(info.Foot);
						Pellenex_Index.Text=Filter.ReCode(info.Index);
						Pellenex_Board.Text=Filter.ReCode(info.Board);
						Pellenex_Topic.Text=Filter.ReCode(info.Topic);
						Pellenex_UserReg.Text=Filter.ReCode(info.UserReg);
						Pellenex_UserLogin.Text=Filter.ReCode(info.UserLogin);
						Pellenex_UserModify.Text=Filter.ReCode(info.UserModify);
						Pellenex_BbsSearch.Text=Filter.ReCode(info.BbsSearch);
						Pellenex_BbsSearchResult.Text=Filter.ReCode(info.BbsSearchResult);
						Pellenex_BbsTopic.Text=Filter.ReCode(info.BbsTopic);
						Pellenex_BbsUser.Text=Filter.ReCode(info.BbsUser);
						Pellenex_UserMsgRead.Text=Filter.ReCode(info.UserMsgRead);
						Pellenex_UserMsgSend.Text=Filter.ReCode(info.UserMsgSend);
						Pellenex_UserMsg.Text=Filter.ReCode(info.UserMsg);
						Pellenex_ReplyEdit.Text=Filter.ReCode(info.ReplyEdit);
						Pellenex_TopicAdd.Text=Filter.ReCode(info.TopicAdd);
						Pellenex_TopicEdit.Text=Filter.ReCode(info.TopicEdit);
						Pellenex_UserFavorite.Text=Filter.ReCode(info.UserFavorite);
						Pellenex_UserInfo.Text=Filter.ReCode(info.UserInfo);
						Pellenex_UserOnline.Text=Filter.ReCode(info.UserOnline);
						Pellenex_UserTopic.Text=Filter.ReCode(info.UserTopic);
						Pellenex_UserFriend.Text=Filter.ReCode(info.UserFriend);
						Pellenex_UserProtocol.Text=Filter.ReCode(info.UserProtocol);
						Pellenex_Err.Text=Filter.ReCode(info.Err);
						Pellenex_Reply.Text=Filter.ReCode(info.Reply);
						Pellenex_BoardLog.Text=Filter.ReCode(info.BoardLog);
						Pellenex_BoardConfirm.Text=Filter.ReCode(info.BoardConfirm);
						Pellenex_BoardManage.Text=Filter.ReCode(info.BoardManage);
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Page.IsValid reflects the RequiredFieldValidator fields, so a required box left
			// empty stops the save before any ModelInfo is built.
			if (!Page.IsValid)
			{
				return;
			}
			// A new ModelInfo starts with default values, so any property not assigned below
			// reaches Add with its default.
			ModelInfo info=new ModelInfo();
			// An empty ModelID means no template was loaded, so info.ID keeps its default.
			if (ModelID.Text!=string.Empty)
			{
				info.ID=Convert.ToInt32(ModelID.Text);
			}
			info.Name=Filter.SafeCode(Model_Name.Text);
			// Template bodies use ModelCode while the name above uses SafeCode, so the two kinds
			// of value are stored through different filters.
			info.Top=Filter.ModelCode(Pellenex_Top.Text);
			info.Foot=Filter.ModelCode(Pellenex_Foot.Text);
			info.Index=Filter.ModelCode(Pellenex_Index.Text);
			info.Board=Filter.ModelCode(Pellenex_Board.Text);
			info.Topic=Filter.ModelCode(Pellenex_Topic.Text);
			info.UserReg=Filter.ModelCode(Pellenex_UserReg.Text);
			info.UserLogin=Filter.ModelCode(Pellenex_UserLogin.Text);
			info.UserModify=Filter.ModelCode(Pellenex_UserModify.Text);
			info.BbsSearch=Filter.ModelCode(Pellenex_BbsSearch.Text);
			info.BbsSearchResult=Filter.ModelCode(Pellenex_BbsSearchResult.Text);
			info.BbsTopic=Filter.ModelCode(Pellenex_BbsTopic.Text);
			info.BbsUser=Filter.ModelCode(Pellenex_BbsUser.Text);
			// UserMsg is assigned between UserMsgRead and UserMsgSend here, an order that differs
			// from Page_Load. Order does not matter, since each property is set once.
			info.UserMsgRead=Filter.ModelCode(Pellenex_UserMsgRead.Text);
			info.UserMsg=Filter.ModelCode(Pellenex_UserMsg.Text);
			info.UserMsgSend=Filter.ModelCode(Pellenex_UserMsgSend.Text);
			info.ReplyEdit=Filter.ModelCode(Pellenex_ReplyEdit.Text);
			info.TopicAdd=Filter.ModelCode(Pellenex_TopicAdd.Text);
			info.TopicEdit=Filter.ModelCode(Pellenex_TopicEdit.Text);
			info.UserFavorite=Filter.ModelCode(Pellenex_UserFavorite.Text);
			info.UserInfo=Filter.ModelCode(Pellenex_UserInfo.Text);
			info.UserOnline=Filter.ModelCode(Pellenex_UserOnline.Text);
			info.UserTopic=Filter.ModelCode(Pellenex_UserTopic.Text);
			info.UserFriend=Filter.ModelCode(Pellenex_UserFriend.Text);
			info.UserProtocol=Filter.ModelCode(Pellenex_UserProtocol.Text);
			info.Err=Filter.ModelCode(Pellenex_Err.Text);
			info.Reply=Filter.ModelCode(Pellenex_Reply.Text);
			info.BoardLog=Filter.ModelCode(Pellenex_BoardLog.Text);
			info.BoardConfirm=Filter.ModelCode(Pellenex_BoardConfirm.Text);
			info.BoardManage=Filter.ModelCode(Pellenex_BoardManage.Text);
			// Add receives the ID (or its default) plus thirty filtered strings, one for each
			// TextBox on the page.
			new AdminModelAddBLL().Add(info);
		}
	}
}
