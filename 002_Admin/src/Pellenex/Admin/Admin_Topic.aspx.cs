/*
 * Searches and pages the topic list and applies one of three actions to the checked topics:
 * ConfirmTopic with 1, ConfirmTopic with 0, or DelTopic. On first load the filters are read
 * through Request, which looks in the query string, form, cookies and server variables, so they
 * can arrive on links. ReadTopicList takes the filters and returns both the rows for the repeater
 * and the paging text for PageLead.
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

    public class Admin_Topic : Page
    {
        protected Repeater Topic_List;
        protected HtmlInputButton Submit1;
        protected Button Button1;
        protected Button Button2;
        protected Literal PageLead;

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button2.Click += new EventHandler(this.Button2_Click);
            this.Submit1.ServerClick += new EventHandler(this.Submit1_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // TopicID is posted only for checked boxes. Several values arrive as one comma-joined
            // string, which passes to ConfirmTopic as it is, with 1 as the flag.
            if (base.Request.Form["TopicID"] != null)
            {
                string tIDs = base.Request.Form["TopicID"];
                new AdminTopicBLL().ConfirmTopic(tIDs, 1);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // Same selection handling as Button1_Click, but with 0 as the ConfirmTopic flag.
            if (base.Request.Form["TopicID"] != null)
            {
                string tIDs = base.Request.Form["TopicID"];
                new AdminTopicBLL().ConfirmTopic(tIDs, 0);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!base.IsPostBack)
            {
                int currentPage = 1;
                string leadText = string.Empty;
                string keywords = string.Empty;
                string boardid = string.Empty;
                string addUser = string.Empty;
                // "-1" is the IsConfirm value passed on when no Topic_IsConfirm is given.
                string IsConfirm = "-1";
                if (base.Request.QueryString["Page"] != null)
                {
                    currentPage = Convert.ToInt32(base.Request.QueryString["Page"]);
                }
                // Negative Page values become 1; for example, ?Page=-3 loads page 1.
                if ((currentPage.ToString() == string.Empty) || (currentPage < 0))
                {
                    currentPage = 1;
                }
                if (base.Request["Topic_Title"] != null)
                {
                    keywords = Filter.SafeCode(base.Request["Topic_Title"]);
                }
                if (base.Request["Topic_AddUser"] != null)
                {
                    addUser = Filter.SafeCode(base.Request["Topic_AddUser"]);
                }
                // A Topic_BoardID of "-1" is treated the same as no board filter, leaving boardid
                // empty.
                if ((base.Request["Topic_BoardID"] != null) && (base.Request["Topic_BoardID"] != "-1"))
                {
                    boardid = base.Request["Topic_BoardID"];
                }
                if (base.Request["Topic_IsConfirm"] != null)
                {
                    IsConfirm = base.Request["Topic_IsConfirm"];
                }
                AdminTopicBLL bll = new AdminTopicBLL();
                DataTable topiclist = bll.ReadTopicList(currentPage, keywords, addUser, boardid, IsConfirm, out leadText);
                this.Topic_List.DataSource = topiclist.DefaultView;
                this.Topic_List.DataBind();
                topiclist.Dispose();
                this.PageLead.Text = leadText;
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            // All checked topics are deleted in one DelTopic call with the comma-joined IDs.
            if (base.Request.Form["TopicID"] != null)
            {
                string tIDs = base.Request.Form["TopicID"];
                AdminTopicBLL bll = new AdminTopicBLL();
                bll.DelTopic(tIDs);
            }
            else
            {
                Script.Alert("请选择要操作的记录");
            }
        }
    }
}
