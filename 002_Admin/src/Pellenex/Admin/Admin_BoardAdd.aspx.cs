/*
 * Lets an administrator create a forum board or edit an existing one. On the first request,
 * Page_Load fills the parent-board and group lists from AdminBoardAddBLL. When an ID query
 * parameter is present, it also loads that board into the form and copies its id, parent, group
 * ids and master list into literals. On postback, Submit1_ServerClick rebuilds a BoardInfo from
 * the form and treats a non-empty BoardID literal as edit mode. It then hands the model to
 * AdminBoardAddBLL.Add together with the original master list, parent and group ids captured at
 * load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL;
using Pellenex.Model;
using Pellenex.Components;
using Pellenex.Function;
namespace Pellenex.Admin
{
    public class Admin_BoardAdd : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox Board_Title;
		
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;		
        /// <summary>
        /// Receives the board's group id string from ReadBoardInfo through its ref parameter and is
        /// then copied into Temp_GroupID.
        /// </summary>
        protected string GroupID = string.Empty;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included, before any data is read or saved.
            Public.CheckAdminLogin();
            // Lists are bound only on the first request; on postback they keep their items and
            // selections through view state, and rebinding here would reset the values the submit
            // handler reads.
            if (!IsPostBack)
            {
                AdminBoardAddBLL BoardAdd = new AdminBoardAddBLL();
                // DataBind copies rows into list items, so the table can be disposed as soon as
                // the using block ends.
                using (DataTable dt2 = BoardAdd.ReadBigBoardList())
                {
                    this.BigBoard_List.DataSource = dt2.DefaultView;
                    this.BigBoard_List.DataTextField = "Board_Name";
                    this.BigBoard_List.DataValueField = "ID";
                    this.BigBoard_List.DataBind();
                }

                using (DataTable dt = BoardAdd.ReadGroup())
                {
                    this.D1.DataSource = dt.DefaultView;
                    this.D1.DataTextField = "Group_Name";
                    this.D1.DataValueField = "ID";
                    this.D1.DataBind();
                }
                // The ID parameter switches the page to edit mode; without it the form stays blank
                // for a new board.
                if (Request.QueryString["ID"] != null)
                {
                    int ID = 0;
                    try
                    {
                        ID = Convert.ToInt32(Request.QueryString["ID"]);
                    }
                    catch
                    {
                        Script.Alert("参数错误");
                    }
                    // A returned model whose ID is 0 is treated as "no such board" and shows an
                    // alert instead of filling the form.
                    BoardInfo Model = BoardAdd.ReadBoardInfo(ID, ref this.GroupID);
                    if (Model.ID != 0)
                    {
                        // These literals hold the loaded id, parent id and group ids across the
                        // postback, so the submit handler can tell an edit from an add and pass
                        // the original values to Add.
                        this.BoardID.Text = Model.ID.ToString();
                        this.BigBoardID.Text = Model.FatherID.ToString();
                        this.Temp_GroupID.Text = this.GroupID;
                        this.Board_Title.Text = Filter.ReCode(Model.Title);
                        this.BigBoard_List.SelectedValue = Model.FatherID.ToString();
                        this.Board_ChildOrderType.SelectedValue = Model.ChildOrderType.ToString();
                        this.Board_ChildLineNum.Text = Model.ChildLineNum.ToString();
                        this.Board_TitleColor.Text = Model.TitleColor;
                        this.Board_Rule.Text = Filter.ReCode(Model.Rule);
                        this.Board_Face.Text = Model.Face;
                        this.Board_Content.Text = Filter.ReCode(Model.Content);
                        // Masters are stored pipe-separated and shown one per line, e.g. "a|b"
                        // becomes "a" and "b" on two lines; Temp_Master keeps the stored pipe form
                        // for comparison on save.
                        this.Board_Master.Text = Filter.ReCode(Model.Master.Replace("|", "\n"));
                        this.Temp_Master.Text = Filter.ReCode(Model.Master);
                        // The bool becomes index 0 or 1, so the lock list's first item must mean
                        // unlocked and its second locked; the save path checks SelectedValue "1".
                        this.Board_IsLock.SelectedIndex = Convert.ToInt32(Model.IsLock);
                        this.Board_NeedConfirm.SelectedValue = Model.NeedConfirm.ToString();
                        this.Board_AllowTopic.SelectedValue = Model.AllowTopic.ToString();
                        this.Board_AddTime.Text = Model.AddTime.ToString();
                        this.Board_TopicPerPage.Text = Model.TopicPerPage.ToString();
                        this.Board_ReplyPerPage.Text = Model.ReplyPerPage.ToString();
                    }
                    else
                    {
                        Script.Alert("数据不存在");
                    }
                }

            }
        }


        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Event handlers are attached before base.OnInit so Load and the button click are wired
        /// before those events fire.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }
		
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Builds a BoardInfo from the posted form; an empty BoardID literal means a new board,
        /// otherwise an update of that id.
        /// </summary>
        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            string _OldMaster = string.Empty;
            string _GroupID = string.Empty;
            int FatherID = 0;
            BoardInfo Model = new BoardInfo();
            Model.FatherID = Convert.ToInt32(this.BigBoard_List.SelectedValue);
            Model.Title = Filter.SafeCode(this.Board_Title.Text);
            Model.ChildOrderType = Convert.ToInt32(this.Board_ChildOrderType.SelectedValue);
            // Convert.ToInt32 throws FormatException on non-numeric text, which aborts the save.
            Model.ChildLineNum = Convert.ToInt32(this.Board_ChildLineNum.Text);
            Model.TitleColor = this.Board_TitleColor.Text;
            Model.Rule = Filter.HtmlCode(this.Board_Rule.Text);
            Model.Face = Filter.SafeCode(this.Board_Face.Text);
            Model.Content = Filter.HtmlCode(this.Board_Content.Text);
            // Truncation happens after HtmlCode, so the 200-character limit counts encoded text; a
            // 250-character result keeps its first 200.
            if (Model.Content.Length > 200)
            {
                Model.Content = Model.Content.Substring(0, 200);
            }
            Model.NeedConfirm = Convert.ToInt32(this.Board_NeedConfirm.SelectedValue);
            Model.AllowTopic = Convert.ToInt32(this.Board_AllowTopic.SelectedValue);
            Model.TopicPerPage = Convert.ToInt32(this.Board_TopicPerPage.Text);
            Model.ReplyPerPage = Convert.ToInt32(this.Board_ReplyPerPage.Text);
            Model.Master = string.Empty;
            if (this.Board_Master.Text.Trim() != string.Empty)
            {
                // Carriage returns are dropped and newlines become pipes, e.g. "a\r\nb" is stored
                // as "a|b"; an empty textbox leaves Master as an empty string.
                Model.Master = Filter.SafeCode((this.Board_Master.Text.Trim()).Replace("\r", "").Replace("\n", "|"));
            }
            // IsLock is only ever set to true here; any other selection keeps the value BoardInfo
            // starts with.
            if (this.Board_IsLock.SelectedValue == "1")
            {
                Model.IsLock = true;
            }
            if (this.BoardID.Text.Trim() != string.Empty)
            {
                Model.ID = Convert.ToInt32(this.BoardID.Text);
                // The previous master list is captured only for edits; for a new board _OldMaster
                // stays empty.
                _OldMaster = Filter.SafeCode(this.Temp_Master.Text.Trim());
            }
            string _NewGroupID = string.Empty;
            // D2 is read straight from the posted form rather than from a server control; a
            // missing or blank value leaves _NewGroupID empty. Model.State gets the PrepareID
            // form, while Add receives the raw value.
            if (Request.Form["D2"] != null && Request.Form["D2"].Trim() != string.Empty)
            {
                _NewGroupID = Request.Form["D2"];
            }
            Model.State = StrDeal.PrepareID(_NewGroupID);
            if (this.BoardID.Text.Trim() != string.Empty)
            {
                // For edits, FatherID and _GroupID hold the values captured at load, not the
                // current selection, so Add sees both the old parent here and the new one in
                // Model.FatherID; for a new board they stay 0 and empty.
                FatherID = Convert.ToInt32(this.BigBoardID.Text);
                _GroupID = Temp_GroupID.Text;
            }

            AdminBoardAddBLL BoardAdd = new AdminBoardAddBLL();
            BoardAdd.Add(Model, _OldMaster, _NewGroupID,FatherID,_GroupID);
        }
	
	
        protected System.Web.UI.WebControls.TextBox Board_TitleColor;
        protected System.Web.UI.WebControls.TextBox Board_Content;
        protected System.Web.UI.WebControls.TextBox Board_Rule;
        protected System.Web.UI.WebControls.TextBox Board_Face;
        protected System.Web.UI.WebControls.TextBox Board_Master;
        protected System.Web.UI.WebControls.DropDownList Board_IsLock;
        protected System.Web.UI.WebControls.Label Board_AddTime;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        protected System.Web.UI.WebControls.Literal Temp_Master;
        protected System.Web.UI.HtmlControls.HtmlSelect D1;
        protected System.Web.UI.WebControls.Panel PermisionPanel;
        protected System.Web.UI.WebControls.Literal BigBoardID;
        protected System.Web.UI.WebControls.DropDownList Board_NeedConfirm;
        protected System.Web.UI.WebControls.DropDownList Board_ChildOrderType;
        protected System.Web.UI.WebControls.TextBox Board_ChildLineNum;
        protected System.Web.UI.WebControls.DropDownList BigBoard_List;
        protected System.Web.UI.WebControls.DropDownList Board_AllowTopic;
        protected System.Web.UI.WebControls.Literal BoardID;
        protected System.Web.UI.WebControls.Literal Temp_GroupID;
        protected System.Web.UI.WebControls.TextBox Board_TopicPerPage;
        protected System.Web.UI.WebControls.TextBox Board_ReplyPerPage;
    }
}
