/*
 * Web page whose load handler checks the admin login, then fills the GroupID list with groups from
 * AdminBoardRightBLL plus an all-users entry of value 0, which is selected by default.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Admin_UserSearch : Page
    {
        protected DropDownList GroupID;

        private void InitializeComponent()
        {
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
            this.GroupID.DataSource = new AdminBoardRightBLL().ReadGroup();
            this.GroupID.DataTextField = "Group_Name";
            this.GroupID.DataValueField = "ID";
            this.GroupID.DataBind();
            // Added after DataBind, which by default clears items that were not bound, so this
            // entry survives and comes last in the list.
            this.GroupID.Items.Add(new ListItem("所有用户", "0"));
            this.GroupID.SelectedValue = "0";
        }
    }
}
