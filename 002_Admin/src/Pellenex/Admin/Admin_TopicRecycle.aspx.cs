/*
 * Lists the topics held in the recycle area one page at a time and lets an admin act on the rows
 * checked in the list. On first load it checks the admin login, reads the page number and filter
 * values from the request, and binds the rows returned by AdminTopicRecycleBLL.ReadTopicList to
 * the repeater, along with the paging text. Postback buttons send the checked TopicID values to
 * DelTopic or ReturnTopic, or call DelAllTopic with no selection. Each handler creates its own BLL
 * instance, and no state is kept between requests beyond the posted form.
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

    public class Admin_TopicRecycle : Page
    {
        protected Repeater Topic_List;
        protected Literal PageLead;
        protected Button Button1;
        protected Button Button2;
        protected HtmlInputButton Submit1;

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.Submit1.ServerClick += new EventHandler(this.Submit1_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Wires the button and Load handlers during Init, so they are attached before the page
        /// raises Load and the postback events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, including postbacks, before any list is read or any button
            // action runs.
            Public.CheckAdminLogin();
            if (!base.IsPostBack)
            {
                int page = 1;
                string PageLeadStr = string.Empty;
                string title = string.Empty;
                string boardID = string.Empty;
                string addUser = string.Empty;
                // When no confirm filter is given, "-1" is passed to the BLL; the other filters
                // default to empty strings.
                string confirm = "-1";
                if (base.Request.QueryString["Page"] != null)
                {
                    page = Convert.ToInt32(base.Request.QueryString["Page"]);
                }
                // Zero and negative page numbers both fall back to the first page; e.g. Page=-3 or
                // Page=0 reads page 1, and Page=4 reads page 4.
                if ((page.ToString() == string.Empty) || (page < 0))
                {
                    page = 1;
                }
                else if (page == 0)
                {
                    page = 1;
                }
                if (base.Request["Topic_Title"] != null)
                {
                    // Title and author text go through Filter.SafeCode before reaching the BLL;
                    // the board and confirm values are passed as received.
                    title = Filter.SafeCode(base.Request["Topic_Title"]);
                }
                if (base.Request["Topic_AddUser"] != null)
                {
                    addUser = Filter.SafeCode(base.Request["Topic_AddUser"]);
                }
                // The value -1 is the all-boards option written by the search page, and it leaves
                // boardID empty.
                if ((base.Request["Topic_BoardID"] != null) && (base.Request["Topic_BoardID"] != "-1"))
                {
                    boardID = base.Request["Topic_BoardID"];
                }
                if (base.Request["Topic_IsConfirm"] != null)
                {
                    confirm = base.Request["Topic_IsConfirm"];
                }
                // ReadTopicList returns the rows for the page and sets PageLeadStr through the out
                // parameter; the using block disposes the table once it is bound.
                using (DataTable table = new AdminTopicRecycleBLL().ReadTopicList(page, title, addUser, boardID, confirm, out PageLeadStr))
                {
                    this.Topic_List.DataSource = table.DefaultView;
                    this.Topic_List.DataBind();
                }
                this.PageLead.Text = PageLeadStr;
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            // TopicID is the field name of the row checkboxes; when several are checked, ASP.NET
            // joins their values with commas, and the whole string goes to the BLL.
            if (base.Request.Form["TopicID"] != null)
            {
                string topicID = base.Request.Form["TopicID"];
                new AdminTopicRecycleBLL().DelTopic(topicID);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            if (base.Request.Form["TopicID"] != null)
            {
                string topicID = base.Request.Form["TopicID"];
                new AdminTopicRecycleBLL().ReturnTopic(topicID);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }

        /// <summary>
        /// Takes no selection: DelAllTopic is called with no arguments.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            new AdminTopicRecycleBLL().DelAllTopic();
        }
    }
}
