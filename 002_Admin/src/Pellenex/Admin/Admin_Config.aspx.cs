/*
 * Shows the forum's stored settings in an admin form and writes the edited values back. On the
 * first GET, Page_Load reads a ForumInfo through AdminConfigBLL.ReadConfig and copies each
 * property into its TextBox or DropDownList. On a postback, Submit1_ServerClick builds a new
 * ForumInfo from those same controls and hands it to AdminConfigBLL.UpdateConfig. The two methods
 * must stay in step: each field one loads, the other reads back with the matching conversion, so
 * adding a setting means changing both.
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
	/// Admin_Config 的摘要说明.
	/// </summary>
	public class Admin_Config : System.Web.UI.Page
	{
		/// <summary>
		/// Designer-bound controls: each TextBox or DropDownList carries one ForumInfo setting, and
		/// the RequiredFieldValidator fields feed the Page.IsValid check in Submit1_ServerClick.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Bbs_Name;
		protected System.Web.UI.WebControls.TextBox Bbs_Rule;
		protected System.Web.UI.WebControls.TextBox Forbidden_IP;
		protected System.Web.UI.WebControls.TextBox Bad_Word;
		protected System.Web.UI.WebControls.DropDownList Is_UserList;
		protected System.Web.UI.WebControls.TextBox Refresh_Time;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
		protected System.Web.UI.WebControls.DropDownList Is_UserReg;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator23;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator24;
		protected System.Web.UI.WebControls.TextBox Max_PicHeight;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator25;
		protected System.Web.UI.WebControls.TextBox Max_PicWidth;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator26;
		protected System.Web.UI.WebControls.TextBox Admin_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator29;
		protected System.Web.UI.WebControls.TextBox SuperMaster_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator30;
		protected System.Web.UI.WebControls.TextBox Master_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator31;
		protected System.Web.UI.WebControls.TextBox Honour_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator32;
		protected System.Web.UI.WebControls.TextBox Reg_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator33;
		protected System.Web.UI.WebControls.TextBox Guest_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator34;
		protected System.Web.UI.WebControls.TextBox Face_UploadCoin;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox Face_UploadSize;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox Reg_Coin;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator27;
		protected System.Web.UI.WebControls.TextBox Reg_Point;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator28;
		protected System.Web.UI.WebControls.TextBox Login_Coin;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator11;
		protected System.Web.UI.WebControls.TextBox Login_Point;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator12;
		protected System.Web.UI.WebControls.TextBox Topic_Coin;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator13;
		protected System.Web.UI.WebControls.TextBox Topic_Point;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator14;
		protected System.Web.UI.WebControls.TextBox Reply_Coin;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator15;
		protected System.Web.UI.WebControls.TextBox Reply_Point;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator16;
		protected System.Web.UI.WebControls.TextBox Topic_GoodCoin;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator17;
		protected System.Web.UI.WebControls.TextBox Topic_GoodPoint;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator18;
		protected System.Web.UI.WebControls.TextBox Topic_DelCoin;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator19;
		protected System.Web.UI.WebControls.TextBox Topic_DelPoint;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator20;
		protected System.Web.UI.WebControls.TextBox Reply_DelCoin;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator21;
		protected System.Web.UI.WebControls.TextBox Reply_DelPoint;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator22;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator37;
		protected System.Web.UI.WebControls.TextBox Pic_PerLine;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator38;
		protected System.Web.UI.WebControls.TextBox Face_PerLine;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator39;
		protected System.Web.UI.WebControls.TextBox Topic_PerTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator40;
		protected System.Web.UI.WebControls.TextBox Reply_PerTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator41;
		protected System.Web.UI.WebControls.TextBox Admin_Path;
		protected System.Web.UI.WebControls.DropDownList Is_Open;
		protected System.Web.UI.WebControls.TextBox Other_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.TextBox Topic_Time;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox Reply_Time;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.TextBox Boy_Pic;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.TextBox Pic_Width;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
		protected System.Web.UI.WebControls.DropDownList Allow_Upload;
		protected System.Web.UI.WebControls.TextBox Girl_Pic;
		protected System.Web.UI.WebControls.TextBox Pic_Height;
		protected System.Web.UI.WebControls.DropDownList User_NeedConfirm;
		protected System.Web.UI.WebControls.TextBox Upload_File;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator8;
		protected System.Web.UI.WebControls.TextBox Upload_Face;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator9;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The click and Load handlers are attached here, during Init, because Load and the
		/// postback click event come later in the page life cycle and would otherwise find no
		/// handler.
		/// </summary>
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The login check runs on every request, postbacks included, and Load runs before the
			// click event, so the save handler is also behind this check.
			Public.CheckAdminLogin();

			// Filling only on the first request matters: Load runs before the click event, so
			// refilling on a postback would replace the admin's edits with the stored values
			// before Submit1_ServerClick reads them.
			if (!IsPostBack)
			{
				ForumInfo p_Formconfig = new AdminConfigBLL().ReadConfig();
				Bbs_Name.Text = Filter.ReCode(p_Formconfig.BbsName);
				Bbs_Rule.Text = Filter.ReCode(p_Formconfig.BbsRule);
				// The stored IP list and word list are each one string with entries split by "|";
				// turning each "|" into a newline shows one entry per line, so "a|b" appears as
				// two lines, and the save handler reverses the swap.
				Forbidden_IP.Text = Filter.ReCode(p_Formconfig.ForbiddenIP.Replace("|","\n"));
				Bad_Word.Text = Filter.ReCode(p_Formconfig.BadWord.Replace("|","\n"));
				// Yes/no lists map true to item 0 and false to item 1; the page's list items must
				// keep that order, because the save handler reads the index the same way.
				if (p_Formconfig.IsUserList)
				{
					Is_UserList.SelectedIndex = 0;
				}
				else
				{
					Is_UserList.SelectedIndex = 1;
				}
				// Numeric settings are shown with ToString and parsed back with Convert.ToInt32 on
				// save, so a value loaded here round-trips unchanged if left alone.
				Refresh_Time.Text = p_Formconfig.RefreshTime.ToString();
				Topic_Time.Text = p_Formconfig.TopicTime.ToString();
				Reply_Time.Text = p_Formconfig.ReplyTime.ToString();
				if (p_Formconfig.IsUserReg)
				{
					Is_UserReg.SelectedIndex = 0;
				}
				else
				{
					Is_UserReg.SelectedIndex = 1;
				}
				if (p_Formconfig.IsOpen)
				{
                    Is_Open.SelectedIndex = 0;
				}
				else
				{
					Is_Open.SelectedIndex = 1;
				}
				//以下为虚拟币及积分参数
                Face_UploadCoin.Text = p_Formconfig.FaceUploadCoin.ToString();
				Face_UploadSize.Text = p_Formconfig.FaceUploadSize.ToString();
				Login_Coin.Text = p_Formconfig.LoginCoin.ToString();
				Login_Point.Text = p_Formconfig.LoginPoint.ToString();
				Topic_Coin.Text = p_Formconfig.TopicCoin.ToString();
				Topic_Point.Text = p_Formconfig.TopicPoint.ToString();
				Reply_Coin.Text = p_Formconfig.ReplyCoin.ToString();
				Reply_Point.Text = p_Formconfig.ReplyPoint.ToString();
				Topic_GoodCoin.Text = p_Formconfig.TopicGoodCoin.ToString();
				Topic_GoodPoint.Text = p_Formconfig.TopicGoodPoint.ToString();
				Topic_DelCoin.Text = p_Formconfig.TopicDelCoin.ToString();
				Topic_DelPoint.Text = p_Formconfig.TopicDelPoint.ToString();
				Reply_DelCoin.Text = p_Formconfig.ReplyDelCoin.ToString();
				Reply_DelPoint.Text = p_Formconfig.ReplyDelPoint.ToString();
				//以下为外观参数
				Boy_Pic.Text = p_Formconfig.BoyPic;
				// The image-path fields and the admin path are shown as stored, without the
				// Filter.ReCode pass used for the name, rules, lists and upload settings, though
				// they are saved through Filter.SafeCode.
				Girl_Pic.Text = p_Formconfig.GirlPic;
				Max_PicHeight.Text = p_Formconfig.MaxPicHeight.ToString();
				Max_PicWidth.Text = p_Formconfig.MaxPicWidth.ToString();
				Reg_Coin.Text = p_Formconfig.RegCoin.ToString();
				Reg_Point.Text = p_Formconfig.RegPoint.ToString();
	
				Admin_Pic.Text = p_Formconfig.AdminPic;
				SuperMaster_Pic.Text = p_Formconfig.SuperMasterPic;
				Master_Pic.Text = p_Formconfig.MasterPic;
				Honour_Pic.Text = p_Formconfig.HonourPic;
				Reg_Pic.Text = p_Formconfig.RegPic;
				Other_Pic.Text = p_Formconfig.OtherPic;
				Guest_Pic.Text = p_Formconfig.GuestPic;
				Pic_PerLine.Text = p_Formconfig.PicPerLine.ToString();
				Face_PerLine.Text = p_Formconfig.FacePerLine.ToString();
				Topic_PerTime.Text = p_Formconfig.TopicPerTime.ToString();
				Reply_PerTime.Text = p_Formconfig.ReplyPerTime.ToString();
				Admin_Path.Text = p_Formconfig.AdminPath;
				Pic_Width.Text = p_Formconfig.PicWidth.ToString();
				Pic_Height.Text = p_Formconfig.PicHeight.ToString();
				// SelectedValue must equal the Value of an existing item; a stored integer that
				// matches no option makes the DropDownList throw ArgumentOutOfRangeException
				// during this load.
				Allow_Upload.SelectedValue = p_Formconfig.AllowUpload.ToString();
				User_NeedConfirm.SelectedValue = p_Formconfig.UserNeedConfirm.ToString();
				Upload_Face.Text = Filter.ReCode(p_Formconfig.UploadFace);
				Upload_File.Text = Filter.ReCode(p_Formconfig.UploadFile);		
			}
		}

		/// <summary>
		/// Runs after Page_Load on a postback, so every control already holds the text the admin
		/// submitted.
		/// </summary>
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// Stopping here keeps empty required fields away from Convert.ToInt32, which throws
			// FormatException on an empty string; text that is present but not a number still
			// passes a RequiredFieldValidator.
			if (!Page.IsValid)
			{
				return;
			}
            // A fresh object, not the one read on load: any property not assigned below goes to
            // UpdateConfig holding whatever the ForumInfo constructor gives it.
            ForumInfo p_Formconfig = new ForumInfo();
			p_Formconfig.BbsName= Filter.SafeCode(Bbs_Name.Text);
			// The rules text goes through Filter.HtmlCode where the other text fields use
			// Filter.SafeCode; on load all of them come back through Filter.ReCode.
			p_Formconfig.BbsRule= Filter.HtmlCode(Bbs_Rule.Text);
			// Trimming before the newline-to-"|" swap keeps leading or trailing empty lines from
			// turning into separators at the ends of the stored list.
			p_Formconfig.ForbiddenIP = Filter.SafeCode(Forbidden_IP.Text.Trim()).Replace("\n","|");
			p_Formconfig.BadWord= Filter.SafeCode(Bad_Word.Text.Trim()).Replace("\n","|");
			// Mirror of the load mapping: item 1 means false and any other index, item 0 included,
			// means true.
			if (Is_UserList.SelectedIndex == 1)
			{
				p_Formconfig.IsUserList = false;
			}
			else
			{
				p_Formconfig.IsUserList = true;
			}
			// Each numeric box must hold an integer within Int32 range; otherwise Convert.ToInt32
			// throws FormatException or OverflowException and UpdateConfig is never reached.
			p_Formconfig.RefreshTime = Convert.ToInt32(Refresh_Time.Text);
			p_Formconfig.TopicTime = Convert.ToInt32(Topic_Time.Text);
			p_Formconfig.ReplyTime = Convert.ToInt32(Reply_Time.Text);
			if (Is_UserReg.SelectedIndex == 1)
			{
				p_Formconfig.IsUserReg = false;
			}
			else
			{
				p_Formconfig.IsUserReg = true;
			}
			if (Is_Open.SelectedIndex == 1)
			{
				p_Formconfig.IsOpen = false;
			}
			else
			{
				p_Formconfig.IsOpen = true;
			}
			p_Formconfig.FaceUploadCoin = Convert.ToInt32(Face_UploadCoin.Text);
			p_Formconfig.FaceUploadSize = Convert.ToInt32(Face_UploadSize.Text);
			p_Formconfig.LoginCoin = Convert.ToInt32(Login_Coin.Text);
			p_Formconfig.LoginPoint = Convert.ToInt32(Login_Point.Text);
			p_Formconfig.TopicCoin = Convert.ToInt32(Topic_Coin.Text);
			p_Formconfig.TopicPoint = Convert.ToInt32(Topic_Point.Text);
			p_Formconfig.ReplyCoin = Convert.ToInt32(Reply_Coin.Text);
			p_Formconfig.ReplyPoint = Convert.ToInt32(Reply_Point.Text);
			p_Formconfig.TopicGoodCoin = Convert.ToInt32(Topic_GoodCoin.Text);
			p_Formconfig.TopicGoodPoint = Convert.ToInt32(Topic_GoodPoint.Text);
			p_Formconfig.TopicDelCoin = Convert.ToInt32(Topic_DelCoin.Text);
			p_Formconfig.TopicDelPoint = Convert.ToInt32(Topic_DelPoint.Text);
			p_Formconfig.ReplyDelCoin = Convert.ToInt32(Reply_DelCoin.Text);
			p_Formconfig.ReplyDelPoint = Convert.ToInt32(Reply_DelPoint.Text);
			p_Formconfig.BoyPic = Filter.SafeCode(Boy_Pic.Text);
			p_Formconfig.GirlPic = Filter.SafeCode(Girl_Pic.Text);
			p_Formconfig.MaxPicHeight = Convert.ToInt32(Max_PicHeight.Text);
			p_Formconfig.MaxPicWidth = Convert.ToInt32(Max_PicWidth.Text);
			p_Formconfig.RegCoin = Convert.ToInt32(Reg_Coin.Text);
			p_Formconfig.RegPoint = Convert.ToInt32(Reg_Point.Text);

			p_Formconfig.AdminPic = Filter.SafeCode(Admin_Pic.Text);
			p_Formconfig.SuperMasterPic = Filter.SafeCode(SuperMaster_Pic.Text);
			p_Formconfig.MasterPic = Filter.SafeCode(Master_Pic.Text);
			p_Formconfig.HonourPic = Filter.SafeCode(Honour_Pic.Text);
			p_Formconfig.RegPic = Filter.SafeCode(Reg_Pic.Text);
			p_Formconfig.OtherPic = Filter.SafeCode(Other_Pic.Text);
			p_Formconfig.GuestPic = Filter.SafeCode(Guest_Pic.Text);
			p_Formconfig.PicPerLine = Convert.ToInt32(Pic_PerLine.Text);
			p_Formconfig.FacePerLine = Convert.ToInt32(Face_PerLine.Text);
			p_Formconfig.TopicPerTime = Convert.ToInt32(Topic_PerTime.Text);
			p_Formconfig.ReplyPerTime = Convert.ToInt32(Reply_PerTime.Text);
			p_Formconfig.AdminPath = Filter.SafeCode(Admin_Path.Text);
			p_Formconfig.PicWidth = Convert.ToInt32(Pic_Width.Text);
			p_Formconfig.PicHeight = Convert.ToInt32(Pic_Height.Text);
			// These two lists carry their integer in each item's Value, parsed back to the same
			// number Page_Load used to select the item.
			p_Formconfig.AllowUpload = Convert.ToInt32(Allow_Upload.SelectedValue);
			p_Formconfig.UserNeedConfirm = Convert.ToInt32(User_NeedConfirm.SelectedValue);
			p_Formconfig.UploadFace = Filter.SafeCode(Upload_Face.Text);
			p_Formconfig.UploadFile = Filter.SafeCode(Upload_File.Text);
			// The only call that stores anything; it gets the whole object at once, so an
			// exception in any conversion above means no setting at all is written.
			new AdminConfigBLL().UpdateConfig(p_Formconfig);	
		}
	}
}
