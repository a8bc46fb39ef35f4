/*
 * Either deletes a skin or lists all skins, depending on the Action query value. Action=Del with a
 * numeric ID calls AdminSkinBLL.DelSkin; with no Action, the literal receives the markup string
 * that ReadSkinList returns.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Admin_Skin : Page
    {
        protected Literal Skin_List;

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
            // Any Action value other than Del does nothing and leaves the list empty.
            if (base.Request.QueryString["Action"] != null)
            {
                if (base.Request.QueryString["Action"] == "Del")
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
                    AdminSkinBLL bll = new AdminSkinBLL();
                    bll.DelSkin(sID);
                }
            }
            else
            {
                AdminSkinBLL bll = new AdminSkinBLL();
                this.Skin_List.Text = bll.ReadSkinList();
            }
        }
    }
}
