/*
 * Shows the admin list of boards, or runs a delete, move-up or move-down on one board when the
 * query string carries an Action. The admin login check runs before anything else, and all board
 * work goes through AdminBoardBLL. Page_Load is attached to the Load event by InitializeComponent,
 * which OnInit calls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.BLL;
using Pellenex.Function;
using Pellenex.Components;
namespace Pellenex.Admin
{
    public class Admin_Board : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal Board_List;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Public.CheckAdminLogin();
            if (Request.QueryString["Action"] != null)
            {
                string Action = string.Empty;
                // These start at 0, and Convert.ToInt32 also turns a missing parameter into 0, so
                // "?Action=Del" with no ID passes 0 to DelBoard.
                int ID = 0, Order = 0, FatherID = 0;
                try
                {
                    Action = Request.QueryString["Action"];
                    ID = Convert.ToInt32(Request.QueryString["ID"]);
                    FatherID = Convert.ToInt32(Request.QueryString["FatherID"]);
                    Order = Convert.ToInt32(Request.QueryString["Order"]);
                }
                catch
                {
                    // A non-numeric value such as "ID=abc" lands here; values parsed before it
                    // keep their parsed numbers, and the switch below still runs.
                    Script.Alert("参数错误");
                }
                AdminBoardBLL BoardList = new AdminBoardBLL();
                // Move actions pass Order and FatherID along with ID; Del uses only ID.
                switch (Action)
                {
                    case "Del":
                        BoardList.DelBoard(ID);
                        break;
                    case "MoveUp":
                        BoardList.MoveUpBoard(ID, Order, FatherID);
                        break;
                    case "MoveDown":
                        BoardList.MoveDownBoard(ID, Order, FatherID);
                        break;
                    default:
                        Script.Alert("参数错误");
                        break;
                }
            }
            else
            {
                AdminBoardBLL BoardList = new AdminBoardBLL();
                // With no Action, the markup ShowBoard returns is written into the Literal as it
                // is.
                Board_List.Text = BoardList.ShowBoard();
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
