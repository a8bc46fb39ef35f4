/*
 * Creates or edits a user group, packing its name, point value, colour, rights and six numeric
 * limits into a GroupInfo saved with AdminRegGroupAddBLL.Add. The rights and limits share the
 * single Power string: the rights part comes first, then an "x" section of pipe-separated values.
 * Page_Load splits that same layout to refill the form when an ID is given. The GroupID literal
 * carries the loaded ID across the postback, so the saved GroupInfo keeps the ID of the group
 * being edited.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_RegGroupAdd : Page
    {
        protected TextBox Group_Name;
        protected TextBox Group_Point;
        protected Button Button1;
        protected Literal GroupID;
        protected HtmlInputText Upload_Num;
        protected HtmlInputText Upload_Size;
        protected HtmlInputText Edit_Day1;
        protected HtmlInputText Edit_Day2;
        protected HtmlInputText Del_Day1;
        protected HtmlInputText Del_Day2;
        /// <summary>
        /// Rights part of Power for the group being edited, exposed to the markup; it stays empty
        /// for a new group.
        /// </summary>
        protected string Right = string.Empty;
        protected TextBox Group_Color;
        protected RequiredFieldValidator RequiredFieldValidator;
        protected RequiredFieldValidator RequiredFieldValidator0;

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            GroupInfo info = new GroupInfo();
            AdminRegGroupAddBLL bll = new AdminRegGroupAddBLL();
            info.Name = Filter.SafeCode(this.Group_Name.Text);
            info.Point = Convert.ToInt32(this.Group_Point.Text);
            info.Color = this.Group_Color.Text;
            // The posted Rights values pass through StrDeal.PrepareID; with none posted or only
            // blanks, "|0|" is stored.
            if ((base.Request.Form["Rights"] != null) && (base.Request.Form["Rights"].Trim() != string.Empty))
            {
                info.Power = StrDeal.PrepareID(base.Request.Form["Rights"]);
            }
            else
            {
                info.Power = "|0|";
            }
            // Limits layout is "x|UploadNum|UploadSize|EditDay1|EditDay2|DelDay1|DelDay2|". Blank
            // day fields fall back to 10, 300, 2 and 2, and the upload values are copied from the
            // form as posted. For example, Upload_Num 5, Upload_Size 200 and all day fields blank
            // give "x|5|200|10|300|2|2|".
            string limits = "x|" + base.Request.Form["Upload_Num"] + "|" + base.Request.Form["Upload_Size"];
            if (this.Edit_Day1.Value.Trim() != string.Empty)
            {
                limits = limits + "|" + Convert.ToInt32(this.Edit_Day1.Value);
            }
            else
            {
                limits = limits + "|10";
            }
            if (this.Edit_Day2.Value.Trim() != string.Empty)
            {
                limits = limits + "|" + Convert.ToInt32(this.Edit_Day2.Value);
            }
            else
            {
                limits = limits + "|300";
            }
            if (this.Del_Day1.Value.Trim() != string.Empty)
            {
                limits = limits + "|" + Convert.ToInt32(this.Del_Day1.Value);
            }
            else
            {
                limits = limits + "|2";
            }
            if (this.Del_Day2.Value.Trim() != string.Empty)
            {
                limits = limits + "|" + Convert.ToInt32(this.Del_Day2.Value);
            }
            else
            {
                limits = limits + "|2";
            }
            limits = limits + "|";
            // The limits are appended straight after the rights. For example, "|0|" plus the
            // limits above gives "|0|x|5|200|10|300|2|2|", which Page_Load splits at the "x".
            info.Power = info.Power + limits;
            // Groups saved here get Type 2; Page_Load disables the name box only for groups of
            // Type 1.
            info.Type = 2;
            if (this.GroupID.Text.Trim() != string.Empty)
            {
                info.ID = Convert.ToInt32(this.GroupID.Text);
            }
            bll.Add(info);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!base.IsPostBack && (base.Request.QueryString["ID"] != null))
            {
                int gID = Convert.ToInt32(base.Request.QueryString["ID"]);
                AdminRegGroupAddBLL bll = new AdminRegGroupAddBLL();
                GroupInfo info = bll.ReadGroupInfo(gID);
                this.GroupID.Text = info.ID.ToString();
                this.Group_Name.Text = Filter.ReCode(info.Name);
                this.Group_Point.Text = info.Point.ToString();
                this.Group_Color.Text = info.Color;
                // Splitting on "x" puts the rights in power[0] and the limits in power[1].
                // Splitting the limits on "|" leaves an empty entry at index 0, so the values
                // start at index 1.
                string[] power = info.Power.Split(new char[] { 'x' });
                this.Right = power[0];
                // A Power string with no "x" section, or with fewer than six limits, throws on the
                // missing index. The catch leaves the remaining limit boxes unfilled and keeps
                // whatever was set before that index.
                try
                {
                    string[] limits = power[1].Split(new char[] { '|' });
                    this.Upload_Num.Value = limits[1];
                    this.Upload_Size.Value = limits[2];
                    this.Edit_Day1.Value = limits[3];
                    this.Edit_Day2.Value = limits[4];
                    this.Del_Day1.Value = limits[5];
                    this.Del_Day2.Value = limits[6];
                }
                catch
                {
                }
                if (info.Type == 1)
                {
                    this.Group_Name.Enabled = false;
                }
            }
        }
    }
}
