/*
 * Lets an admin view and edit a single topic. On first load it reads TopicID from the query,
 * fetches a TopicInfo through AdminTopicViewBLL and fills the controls, decoding stored text with
 * Filter.ReCode. The topic's ID is kept in the TID literal, which carries it through view state to
 * the postback. On submit, the text is encoded again, the lock and hide drop-downs become
 * booleans, and the built TopicInfo is passed to UpdateTopic.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Components;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_TopicView : Page
    {
        protected DXTB Topic_Content;
        protected TextBox Topic_Title;
        protected TextBox Topic_Click;
        protected DropDownList Topic_IsLock;
        protected Literal Topic_AddUser;
        protected Literal Topic_AddTime;
        protected RequiredFieldValidator RequiredFieldValidator26;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList Topic_IsHide;
        protected Literal Topic_IP;
        protected Literal TID;
        protected HtmlInputButton Submit1;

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
                int topicID = 0;
                try
                {
                    // A missing TopicID converts to 0; if the value cannot be parsed, the alert is
                    // raised and topicID stays 0.
                    topicID = Convert.ToInt32(base.Request.QueryString["TopicID"]);
                }
                catch
                {
                    Script.Alert("参数错误");
                }
                TopicInfo info = new AdminTopicViewBLL().ReadTopicInfo(topicID);
                // An ID of 0 on the returned info is treated as a topic that was not found.
                if (info.ID != 0)
                {
                    this.TID.Text = info.ID.ToString();
                    this.Topic_Title.Text = Filter.ReCode(info.Title);
                    this.Topic_Content.Text = Filter.ReCode(info.Content);
                    this.Topic_Click.Text = info.Click.ToString();
                    // Each boolean becomes "0" or "1" to match the drop-down item values; e.g.
                    // IsLock true selects the item whose value is "1".
                    this.Topic_IsLock.SelectedValue = Convert.ToInt32(info.IsLock).ToString();
                    this.Topic_IsHide.SelectedValue = Convert.ToInt32(info.IsHide).ToString();
                    this.Topic_AddUser.Text = Filter.ReCode(info.AddUser);
                    this.Topic_AddTime.Text = info.AddTime.ToString();
                    this.Topic_IP.Text = info.IP;
                }
                else
                {
                    Script.Alert("数据不存在");
                }
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            TopicInfo topic = new TopicInfo();
            topic.ID = Convert.ToInt32(this.TID.Text);
            topic.Title = Filter.SafeCode(this.Topic_Title.Text);
            // Content is encoded with HtmlCode and the title with SafeCode, in line with the
            // ReCode applied to both fields on load.
            topic.Content = Filter.HtmlCode(this.Topic_Content.Text);
            topic.Click = Convert.ToInt32(this.Topic_Click.Text);
            // Any selected value other than "1" counts as false, for both flags.
            if (this.Topic_IsLock.SelectedValue == "1")
            {
                topic.IsLock = true;
            }
            else
            {
                topic.IsLock = false;
            }
            if (this.Topic_IsHide.SelectedValue == "1")
            {
                topic.IsHide = true;
            }
            else
            {
                topic.IsHide = false;
            }
            // Only the ID, title, content, click count and the two flags are filled in; author,
            // time and IP are shown on the page but not sent back.
            new AdminTopicViewBLL().UpdateTopic(topic);
        }
    }
}
