/*
 * Manages which user groups are linked to a board. On a first request with DelID, the group link
 * is removed; without DelID, the page fills the group drop-down and shows the groups already
 * linked. Clicking Button1 then adds the selected group. The board ID and name come from the query
 * string into the BoardID literal and BoardName label, and Button1_Click reads them back from
 * those controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.Function;
using Pellenex.BLL;
using Pellenex.Admin;

namespace Pellenex.Admin
{
    public class Admin_BoardRight : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DropDownList Group_List;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label BoardName;
        protected System.Web.UI.WebControls.Literal BoardID;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Public.CheckAdminLogin();
            // Query parameters are read only on the first request; the Button1 postback takes its
            // values from the controls instead.
            if (!IsPostBack)
            {
                int ID = Convert.ToInt32(Request.QueryString["ID"]);
                string _BoardName = Request.QueryString["Name"];
                // When DelID is present, the page deletes and skips filling the form. DelID goes
                // to Del together with the board ID and name.
                if (Request.QueryString["DelID"] != null)    //删除
                {
                    int DelID = Convert.ToInt32(Request.QueryString["DelID"]);
                    AdminBoardRightBLL BoardRight = new AdminBoardRightBLL();
                    BoardRight.Del(ID, DelID, _BoardName);
                }
                else      //添加
                {
                    this.BoardID.Text = ID.ToString();
                    // The name is HTML-encoded for display, and Button1_Click decodes it, so "A&B"
                    // is sent to Add unchanged.
                    this.BoardName.Text = HttpUtility.HtmlEncode(_BoardName);
                    AdminBoardRightBLL BoardRight = new AdminBoardRightBLL();
                    this.Group_List.DataSource = BoardRight.ReadGroup();
                    // SelectedValue later yields the value from the "ID" column, which
                    // Button1_Click converts to the group ID.
                    this.Group_List.DataValueField = "ID";
                    this.Group_List.DataTextField = "Group_Name";
                    this.Group_List.DataBind();
                    // Display gets the name with every space removed, so " My Board " becomes
                    // "MyBoard", while Del and Add receive the name as given.
                    this.Literal1.Text = BoardRight.Display(ID, _BoardName.Trim().Replace(" ", ""));
                }
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            int GroupID = Convert.ToInt32(this.Group_List.SelectedValue);
            // The board ID is read back from the literal filled on the first request, not from the
            // query string.
            int BoardID = Convert.ToInt32(this.BoardID.Text);
            string BoardName = HttpUtility.HtmlDecode(this.BoardName.Text);
            AdminBoardRightBLL BoardRight = new AdminBoardRightBLL();
            BoardRight.Add(GroupID, BoardID, BoardName);
        }

        protected System.Web.UI.WebControls.Literal Literal1;
    }
}
