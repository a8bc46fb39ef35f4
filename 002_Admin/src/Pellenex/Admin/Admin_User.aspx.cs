/*
 * Lists user accounts one page at a time and applies bulk actions to the rows checked in the list.
 * On first load it reads a page number and seven filter and ordering values from the request,
 * passes them to AdminUserBLL.ReadUserList, and binds the returned rows along with the paging
 * text. Each of the eight buttons reads the UserID form field and calls a single BLL action:
 * UpdateUserToAdmin, UpdateUserToSuperMaster, UpdateUserToHonour, LockUser, DelLockUser, DelUser,
 * or ConfirmUser with 1 or 0. The admin login check runs in Load, which precedes every button
 * event.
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

    public class Admin_User : Page
    {
        protected Repeater User_List;
        protected HtmlInputButton Submit1;
        protected HtmlInputButton Submit2;
        protected HtmlInputButton Submit3;
        protected HtmlInputButton Submit5;
        protected HtmlInputButton Submit6;
        protected HtmlInputButton Submit4;
        protected HtmlInputButton Submit7;
        protected HtmlInputButton Submit8;
        protected Literal PageLead;

        /// <summary>
        /// The Submit numbers do not follow the order of the actions: Submit4 deletes, while
        /// Submit5 and Submit6 handle locking.
        /// </summary>
        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new EventHandler(this.Submit1_ServerClick);
            this.Submit2.ServerClick += new EventHandler(this.Submit2_ServerClick);
            this.Submit3.ServerClick += new EventHandler(this.Submit3_ServerClick);
            this.Submit5.ServerClick += new EventHandler(this.Submit5_ServerClick);
            this.Submit6.ServerClick += new EventHandler(this.Submit6_ServerClick);
            this.Submit7.ServerClick += new EventHandler(this.Submit7_ServerClick);
            this.Submit8.ServerClick += new EventHandler(this.Submit8_ServerClick);
            this.Submit4.ServerClick += new EventHandler(this.Submit4_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Load runs before the postback button events, so this check also guards every bulk
            // action below.
            Public.CheckAdminLogin();
            if (!base.IsPostBack)
            {
                int page = 1;
                if (base.Request.QueryString["Page"] != null)
                {
                    page = Convert.ToInt32(base.Request.QueryString["Page"]);
                }
                string userName = string.Empty;
                string type = string.Empty;
                string sex = string.Empty;
                string isLock = string.Empty;
                string order = string.Empty;
                string pageLead = string.Empty;
                string groupId = string.Empty;
                string isConfrim = string.Empty;
                // Zero and negative page numbers fall back to 1; e.g. Page=0 reads the first page.
                if ((page.ToString() == string.Empty) || (page < 0))
                {
                    page = 1;
                }
                else if (page == 0)
                {
                    page = 1;
                }
                // The name, type, sex and lock filters go through Filter.SafeCode, while Order,
                // GroupID and UserConfirm are passed as received; any value that is missing stays
                // an empty string.
                if (base.Request["User_Name"] != null)
                {
                    userName = Filter.SafeCode(base.Request["User_Name"]);
                }
                if (base.Request["UserType"] != null)
                {
                    type = Filter.SafeCode(base.Request["UserType"]);
                }
                if (base.Request["UserSex"] != null)
                {
                    sex = Filter.SafeCode(base.Request["UserSex"]);
                }
                if (base.Request["UserLock"] != null)
                {
                    isLock = Filter.SafeCode(base.Request["UserLock"]);
                }
                if (base.Request["Order"] != null)
                {
                    order = base.Request["Order"];
                }
                if (base.Request["GroupID"] != null)
                {
                    groupId = base.Request["GroupID"];
                }
                if (base.Request["UserConfirm"] != null)
                {
                    isConfrim = base.Request["UserConfirm"];
                }
                // ReadUserList returns the rows for the requested page and sets pageLead to the
                // paging text shown in the PageLead literal.
                using (DataTable table = new AdminUserBLL().ReadUserList(page, userName, type, sex, isLock, order, groupId, isConfrim, out pageLead))
                {
                    this.User_List.DataSource = table.DefaultView;
                    this.User_List.DataBind();
                }
                this.PageLead.Text = pageLead;
            }
        }

        /// <summary>
        /// UserID carries the values of every checked row, joined by commas when more than one is
        /// checked, and the BLL receives that string unchanged.
        /// </summary>
        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            new AdminUserBLL().UpdateUserToAdmin(userID);
        }

        /// <summary>
        /// Reads the selection the same way as Submit1 and hands it to UpdateUserToSuperMaster.
        /// </summary>
        private void Submit2_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            new AdminUserBLL().UpdateUserToSuperMaster(userID);
        }

        /// <summary>
        /// Reads the selection the same way as Submit1 and hands it to UpdateUserToHonour.
        /// </summary>
        private void Submit3_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            new AdminUserBLL().UpdateUserToHonour(userID);
        }

        /// <summary>
        /// Reads the selection the same way as Submit1 and hands it to LockUser.
        /// </summary>
        private void Submit5_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            new AdminUserBLL().LockUser(userID);
        }

        /// <summary>
        /// Reads the selection the same way as Submit1 and hands it to DelLockUser.
        /// </summary>
        private void Submit6_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            new AdminUserBLL().DelLockUser(userID);
        }

        /// <summary>
        /// Reads the selection the same way as Submit1 and hands it to DelUser.
        /// </summary>
        private void Submit4_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            new AdminUserBLL().DelUser(userID);
        }

        private void Submit7_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            // The second argument of ConfirmUser is the flag to store: 1 here, and 0 in Submit8.
            new AdminUserBLL().ConfirmUser(userID, 1);
        }

        private void Submit8_ServerClick(object sender, EventArgs e)
        {
            string userID = string.Empty;
            if (base.Request.Form["UserID"] == null)
            {
                Script.Alert("请选择要操作的记录");
            }
            else
            {
                userID = base.Request.Form["UserID"];
            }
            // Passes 0, the counterpart of the 1 that Submit7 passes.
            new AdminUserBLL().ConfirmUser(userID, 0);
        }
    }
}
