/*
 * Confirms or deletes topics on one board. It checks the user's state, reads page and board, and
 * runs BoardConfirmBLL.CheckRight for that board. It then applies any posted confirm or delete
 * action to the selected topics. It redisplays the list last, so the action's effect shows in the
 * same response.
 */
namespace Pellenex
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Pellenex.BLL;
    using Pellenex.Model;
    using Pellenex.Function;

    public class Board_Confirm : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckState();
            int NowPage = 0;
            int PageSize = 20;
            int SizePerPage = 20;
            int BoardID = 0;
            if (Request.QueryString["Page"] != null)
            {
                try
                {
                    NowPage = Convert.ToInt32(Request.QueryString["Page"]);
                }
                catch
                {
                    Err.Deal("参数错误");
                }
            }
            try
            {
                BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
            }
            catch
            {
                Err.Deal("参数错误");
            }
            // The right check comes before the form is read, so it precedes every confirm or
            // delete call.
            BoardConfirmBLL.CheckRight(BoardID);

            string Action = String.Empty;
            // Actions come from the posted form, not the query string; a plain GET without an
            // Action field only shows the list.
            if (Request.Form["Action"] != null)
            {
                try
                {
                    Action = Request.Form["Action"];
                }
                catch
                {
                    Err.Deal("参数错误");
                }
                // TopicID is passed through as the raw posted string; its format is left to
                // BoardConfirmBLL.
                string TopicID = Request.Form["TopicID"];
                if (TopicID == null || TopicID == string.Empty)
                {
                    Script.Alert("请选择要操作的记录");
                }
                // Only the exact lowercase values "confirm" and "del" do anything. Any other
                // Action falls through to the list display.
                if (Action == "confirm")
                {
                    BoardConfirmBLL.Confirm(TopicID);
                }
                if (Action == "del")
                {
                    BoardConfirmBLL.Del(TopicID, BoardID);
                }
            }
            if (NowPage.ToString() == string.Empty || NowPage < 0 || NowPage == 0)
            {
                NowPage = 1;
            }
            BoardConfirmBLL.Display(NowPage, PageSize, SizePerPage, BoardID);
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
