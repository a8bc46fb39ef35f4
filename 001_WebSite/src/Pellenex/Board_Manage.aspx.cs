/*
 * Manages topics on one board. After the user-state check it reads page and board and runs
 * BoardManageBLL.CheckRight for the board. It then applies one posted action (lock, dellock, hide,
 * delhide, del or move) to the selected topics. It redisplays the list last, so the result is
 * visible in the same response.
 */
namespace Pellenex
{
    using System;
    using System.Threading;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Pellenex.BLL;
    using Pellenex.Model;
    using Pellenex.Function;

    public class Board_Manage : Page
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
            // The right check precedes reading the form, so it comes before every topic-changing
            // call below.
            BoardManageBLL.CheckRight(BoardID);
            string Action = String.Empty;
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
                // TopicID is the raw posted value and is handed unchanged to whichever
                // BoardManageBLL method matches.
                string TopicID = Request.Form["TopicID"];
                if (TopicID == null || TopicID == string.Empty)
                {
                    Script.Alert("请选择要操作的记录");
                }
                // These are separate ifs on distinct literals, so at most one branch runs.
                // Matching is exact and case-sensitive, and an unknown Action falls through to the
                // display.
                if (Action == "lock")
                {
                    BoardManageBLL.Lock(TopicID, BoardID);
                }
                if (Action == "dellock")
                {
                    BoardManageBLL.DelLock(TopicID, BoardID);
                }
                if (Action == "hide")
                {
                    BoardManageBLL.Hide(TopicID, BoardID);
                }
                if (Action == "delhide")
                {
                    BoardManageBLL.DelHide(TopicID, BoardID);
                }
                if (Action == "del")
                {
                    BoardManageBLL.Del(TopicID, BoardID);
                }
                // Move also needs a MoveID form field, passed along with the current BoardID. An
                // absent field converts to 0, while non-numeric text triggers the alert.
                if (Action == "move")
                {
                    int MoveID = 0;
                    try
                    {
                        MoveID = Convert.ToInt32(Request.Form["MoveID"]);
                    }
                    catch
                    {
                        Script.Alert("参数错误");
                    }
                    BoardManageBLL.Move(TopicID, MoveID, BoardID);
                }
            }
            // Clamping happens after the action, just before display. A missing Page (0) or a
            // negative one is shown as page 1.
            if (NowPage.ToString() == string.Empty || NowPage < 0 || NowPage == 0)
            {
                NowPage = 1;
            }
            BoardManageBLL.Display(NowPage, PageSize, SizePerPage, BoardID);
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
