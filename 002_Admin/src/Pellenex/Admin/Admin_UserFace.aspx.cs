/*
 * Lists user face entries one page at a time and handles reordering and bulk deletion. A
 * first-load request with Action=MoveUp or Action=MoveDown reads ID and Order and asks
 * AdminUserFaceBLL to move that face, without binding the list. A request without Action reads one
 * page through ReadFaceList and binds it together with the paging text. The delete button sends
 * the checked DelID values to DelUserFace.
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

    public class Admin_UserFace : Page
    {
        protected HtmlInputButton Submit1;
        protected Literal Page_Lead;
        protected Repeater UserFace_List;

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
                // A request that carries an Action only moves an entry; the repeater and Page_Lead
                // are left unbound in that response.
                if (base.Request.QueryString["Action"] != null)
                {
                    int faceID = 0;
                    int toOrder = 0;
                    // The two actions are tested separately, so any other Action value does
                    // nothing at all.
                    if (base.Request.QueryString["Action"] == "MoveUp")
                    {
                        try
                        {
                            // A missing value converts to 0; if parsing fails, the alert is raised
                            // and any value not yet parsed stays 0.
                            faceID = Convert.ToInt32(base.Request.QueryString["ID"]);
                            toOrder = Convert.ToInt32(base.Request.QueryString["Order"]);
                        }
                        catch
                        {
                            Script.Alert("参数错误");
                        }
                        new AdminUserFaceBLL().MoveUpFace(faceID, toOrder);
                    }
                    if (base.Request.QueryString["Action"] == "MoveDown")
                    {
                        try
                        {
                            faceID = Convert.ToInt32(base.Request.QueryString["ID"]);
                            toOrder = Convert.ToInt32(base.Request.QueryString["Order"]);
                        }
                        catch
                        {
                            Script.Alert("参数错误");
                        }
                        new AdminUserFaceBLL().MoveDownFace(faceID, toOrder);
                    }
                }
                else
                {
                    int page = 1;
                    // Both sizes are fixed here and passed as given to ReadFaceList, which returns
                    // the paging text through the ref parameter.
                    int pageSize = 10;
                    int sizePerPage = 20;
                    string pageLead = string.Empty;
                    if (base.Request.QueryString["Page"] != null)
                    {
                        page = Convert.ToInt32(base.Request.QueryString["Page"]);
                    }
                    using (DataTable table = new AdminUserFaceBLL().ReadFaceList(page, pageSize, sizePerPage, ref pageLead))
                    {
                        this.UserFace_List.DataSource = table.DefaultView;
                        this.UserFace_List.DataBind();
                    }
                    this.Page_Lead.Text = pageLead;
                }
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            string delID = base.Request.Form["DelID"];
            // A missing field and an empty one both count as no selection; several checked rows
            // arrive joined by commas.
            if ((delID == null) || (delID == string.Empty))
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                new AdminUserFaceBLL().DelUserFace(delID);
            }
        }
    }
}
