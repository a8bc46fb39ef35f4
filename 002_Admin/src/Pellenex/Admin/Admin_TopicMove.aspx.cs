/*
 * Moves topics from one board to another. Page_Load exposes Forum.BoardNoSelect to the markup
 * through BoardList. The submit handler converts the posted FromBoard and ToBoard values to
 * integers and passes them to AdminTopicMoveBLL.MoveTopic.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class Admin_TopicMove : Page
    {
        protected HtmlInputButton Submit1;
        /// <summary>
        /// Set only on the first load; as a plain field it is not kept in view state, so it is
        /// empty again after a postback.
        /// </summary>
        protected string BoardList = string.Empty;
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
                this.BoardList = Forum.BoardNoSelect;
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            if ((base.Request.Form["FromBoard"] == "-1") || (base.Request.Form["ToBoard"] == "-1"))
            {
                Script.Alert("请选择小版面进行操作");
            }
            AdminTopicMoveBLL bll = new AdminTopicMoveBLL();
            bll.MoveTopic(Convert.ToInt32(base.Request.Form["FromBoard"]), Convert.ToInt32(base.Request.Form["ToBoard"]));
        }
    }
}
