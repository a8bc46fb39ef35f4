/*
 * Edits one permission record that links a board to a user group. On the first request it loads
 * the record by the ID query parameter and splits its Power string at 'x'. The part before 'x'
 * becomes the Right field, and the pipe-separated numbers after it fill the upload and day inputs.
 * Button1_Click rebuilds Power in the same layout, substituting defaults for blank day fields, and
 * passes it with the decoded board and group names to AdminBoardRightEditBLL.Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL;
using Pellenex.Function;
using Pellenex.Model;
namespace Pellenex.Admin
{
    public class Admin_BoardRightEdit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlInputText Upload_Num;
        protected System.Web.UI.HtmlControls.HtmlInputText Upload_Size;
        protected System.Web.UI.HtmlControls.HtmlInputText Edit_Day1;
        protected System.Web.UI.HtmlControls.HtmlInputText Edit_Day2;
        protected System.Web.UI.HtmlControls.HtmlInputText Del_Day1;
        protected System.Web.UI.HtmlControls.HtmlInputText Del_Day2;
        protected System.Web.UI.WebControls.Label GroupName;
        protected System.Web.UI.WebControls.Literal PermisionID;
        protected System.Web.UI.WebControls.Label BoardName;
        protected System.Web.UI.WebControls.Literal GroupID;
        /// <summary>
        /// Holds the rights portion of Power, the part before 'x', set during the first load.
        /// </summary>
        protected string Right = string.Empty;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!IsPostBack)
            {
                // Convert.ToInt32 returns 0 when the ID parameter is absent and throws on
                // non-numeric text.
                int ID = Convert.ToInt32(Request.QueryString["ID"]);
                string BoardName = Request.QueryString["BoardName"];
                string _GroupName = Request.QueryString["GroupName"];
                AdminBoardRightEditBLL BoardEdit = new AdminBoardRightEditBLL();
                PermisionInfo Model = BoardEdit.ReadPermisionInfo(ID);
                // The names come from the query string and are HTML-encoded for display;
                // Button1_Click decodes the label text back, so these labels must keep the encoded
                // form.
                this.BoardName.Text = HttpUtility.HtmlEncode(BoardName);
                this.GroupName.Text = HttpUtility.HtmlEncode(_GroupName);
                // These literals carry the record and group ids across the postback to
                // Button1_Click.
                this.PermisionID.Text = ID.ToString();
                this.GroupID.Text = Model.GroupID.ToString();
                // Power looks like "|1|3|x|5|200|10|300|2|2|": the split yields Right "|1|3|" and
                // the settings part "|5|200|10|300|2|2|".
                string[] tempRight = Model.Power.Split('x');
                this.Right = tempRight[0];
                this.Type = Model.Type.ToString();
                try
                {
                    // The leading pipe makes element 0 empty, so values start at index 1: upload
                    // count 5, size 200, edit days 10 and 300, delete days 2 and 2.
                    string[] tempEdit = tempRight[1].Split('|');
                    this.Upload_Num.Value = tempEdit[1];
                    this.Upload_Size.Value = tempEdit[2];
                    this.Edit_Day1.Value = tempEdit[3];
                    this.Edit_Day2.Value = tempEdit[4];
                    this.Del_Day1.Value = tempEdit[5];
                    this.Del_Day2.Value = tempEdit[6];
                }
                catch
                {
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

        /// <summary>
        /// Rebuilds Power as rights, then "x", then six pipe-separated numbers in the order
        /// Page_Load reads them back.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            PermisionInfo Model = new PermisionInfo();
            Model.ID = Convert.ToInt32(this.PermisionID.Text);
            if (Request.Form["Rights"] != null && Request.Form["Rights"].Trim() != string.Empty)
            {
                Model.Power = StrDeal.PrepareID(Request.Form["Rights"]);
            }
            else
            {
                // With no rights posted, the rights part becomes "|0|" so the layout before 'x' is
                // still pipe-delimited.
                Model.Power = "|0|";
            }
            Model.GroupID = Convert.ToInt32(this.GroupID.Text);
            // Upload values are read from the raw form; a missing field converts to 0 and
            // non-numeric text throws.
            string Temp = "x|" + Convert.ToInt32(Request.Form["Upload_Num"]) + "|" + Convert.ToInt32(Request.Form["Upload_Size"]);
            if (this.Edit_Day1.Value.Trim() != string.Empty)
            {
                Temp += "|" + Convert.ToInt32(Edit_Day1.Value);
            }
            else
            {
                // Blank day fields fall back to 10, 300, 2 and 2 in that order.
                Temp += "|10";
            }
            if (this.Edit_Day2.Value.Trim() != string.Empty)
            {
                Temp += "|" + Convert.ToInt32(Edit_Day2.Value);
            }
            else
            {
                Temp += "|300";
            }
            if (this.Del_Day1.Value.Trim() != string.Empty)
            {
                Temp += "|" + Convert.ToInt32(Del_Day1.Value);
            }
            else
            {
                Temp += "|2";
            }
            if (this.Del_Day2.Value.Trim() != string.Empty)
            {
                Temp += "|" + Convert.ToInt32(Del_Day2.Value);
            }
            else
            {
                Temp += "|2";
            }
            // The closing pipe completes the layout, e.g. rights "|0|", upload 3, size 500 and all
            // days blank give "|0|x|3|500|10|300|2|2|".
            Temp += "|";
            Model.Power += Temp;
            Model.Type = Convert.ToInt32(Request.Form["Ptype"]);
            AdminBoardRightEditBLL BoardEdit = new AdminBoardRightEditBLL();
            // Names are decoded from the labels because Page_Load stored them HTML-encoded.
            BoardEdit.Update(HttpUtility.HtmlDecode(this.BoardName.Text),HttpUtility.HtmlDecode(this.GroupName.Text),Model);
        }

        protected string Type = string.Empty;
    }
}
