/*
 * Lets an administrator pick the forum's active template model and skin from two linked drop-down
 * lists and save the pair. On first load both lists are bound from AdminModelSelectBLL, with the
 * skin list filtered by the current Forum.ModelID, and the stored model and skin are preselected.
 * Changing the model re-queries the skin list for the new model, so the two lists stay consistent
 * across postbacks. The submit handler passes both selected IDs to UpdateModelAndSkin.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_ModelSelect : Page
    {
        protected DropDownList Model_List;
        protected DropDownList Skin_List;
        protected HtmlInputButton Submit1;

        /// <summary>
        /// Attaches the control and Load handlers; OnInit calls this before base.OnInit, so the
        /// handlers are in place before the Load event fires.
        /// </summary>
        private void InitializeComponent()
        {
            this.Model_List.SelectedIndexChanged += new EventHandler(this.Model_List_SelectedIndexChanged);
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
                AdminModelSelectBLL bll = new AdminModelSelectBLL();
                DataTable modelTable = bll.ReadModelList();
                this.Model_List.DataSource = modelTable.DefaultView;
                this.Model_List.DataTextField = "Model_Name";
                this.Model_List.DataValueField = "ID";
                this.Model_List.DataBind();
                modelTable.Dispose();
                DataTable skinTable = bll.ReadSkinList(Forum.ModelID);
                this.Skin_List.DataSource = skinTable.DefaultView;
                this.Skin_List.DataTextField = "Skin_Name";
                this.Skin_List.DataValueField = "ID";
                this.Skin_List.DataBind();
                skinTable.Dispose();
                // Setting SelectedValue to an ID that is not in the bound list throws. A stored
                // model or skin that no longer exists is therefore ignored, and that list keeps
                // its first item selected.
                try
                {
                    this.Model_List.SelectedValue = Forum.ModelID;
                    this.Skin_List.SelectedValue = Forum.SkinID;
                }
                catch
                {
                }
            }
        }

        private void Model_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the skin list is rebound here; the model list keeps its posted selection
            // through view state.
            DataTable table = new AdminModelSelectBLL().ReadSkinList(this.Model_List.SelectedValue);
            this.Skin_List.DataSource = table.DefaultView;
            this.Skin_List.DataTextField = "Skin_Name";
            this.Skin_List.DataValueField = "ID";
            this.Skin_List.DataBind();
            table.Dispose();
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            if ((this.Skin_List.SelectedValue == null) || (this.Skin_List.SelectedValue == string.Empty))
            {
                Script.Alert("请先添加皮肤");
            }
            AdminModelSelectBLL bll = new AdminModelSelectBLL();
            bll.UpdateModelAndSkin(this.Model_List.SelectedValue, this.Skin_List.SelectedValue);
        }
    }
}
