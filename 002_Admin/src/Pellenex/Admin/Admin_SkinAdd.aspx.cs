/*
 * Adds or edits a skin, which ties a name and path to one template model. The model list is bound
 * on every first load. When an ID is in the query string, the existing skin is read and its model,
 * name and path fill the form, with the ID kept in the SkinID literal. On submit the text fields
 * pass through Filter.SafeCode and the chosen model ID is converted. The SkinInfo then goes to
 * AdminSkinAddBLL.Add, carrying the ID only when one was loaded.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_SkinAdd : Page
    {
        protected HtmlInputButton Submit1;
        protected DropDownList Model_List;
        protected TextBox Skin_Name;
        protected TextBox Skin_Path;
        protected Literal SkinID;
        protected RequiredFieldValidator RequiredFieldValidator;
        protected RequiredFieldValidator RequiredFieldValidator1;

        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new EventHandler(this.Submit1_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!base.IsPostBack)
            {
                AdminSkinAddBLL bll = new AdminSkinAddBLL();
                DataTable table = bll.ReadModelList();
                this.Model_List.DataSource = table.DefaultView;
                this.Model_List.DataTextField = "Model_Name";
                this.Model_List.DataValueField = "ID";
                this.Model_List.DataBind();
                table.Dispose();
                if (base.Request.QueryString["ID"] != null)
                {
                    int sID = 0;
                    try
                    {
                        sID = Convert.ToInt32(base.Request.QueryString["ID"]);
                    }
                    catch
                    {
                        Script.Alert("参数错误");
                    }
                    SkinInfo info = bll.ReadSkinInfo(sID);
                    this.SkinID.Text = sID.ToString();
                    // A skin whose model is not in the list would make SelectedValue throw; the
                    // list then keeps its first model selected.
                    try
                    {
                        this.Model_List.SelectedValue = info.ModelID.ToString();
                    }
                    catch
                    {
                    }
                    this.Skin_Name.Text = Filter.ReCode(info.Name);
                    this.Skin_Path.Text = Filter.ReCode(info.Path);
                }
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            SkinInfo info = new SkinInfo();
            AdminSkinAddBLL bll = new AdminSkinAddBLL();
            info.Name = Filter.SafeCode(this.Skin_Name.Text);
            info.Path = Filter.SafeCode(this.Skin_Path.Text);
            // The list values come from the model table's ID column; an empty list gives an empty
            // value, which makes Convert.ToInt32 throw.
            info.ModelID = Convert.ToInt32(this.Model_List.SelectedValue);
            // SkinID is blank for a new skin, so info.ID is left unset.
            if (this.SkinID.Text.Trim() != string.Empty)
            {
                info.ID = Convert.ToInt32(this.SkinID.Text);
            }
            bll.Add(info);
        }
    }
}
