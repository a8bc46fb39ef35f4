/*
 * Builds the error page from the Template.Err text and fills its placeholders with the forum name,
 * header, footer, style path and the Msg query value. It then writes the result and ends the
 * response.
 */
namespace Pellenex
{
    using Pellenex.BLL;
    using System;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Error : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            StringBuilder HTML = new StringBuilder();
            HTML.Append(Template.Err);
            HTML.Replace("{$Bbs_Name}", Forum.BbsName);
            HTML.Replace("{$Pellenex_Top}", Public.ReplaceTop(Template.Top));
            String ErrMsg = String.Empty;
            // A missing Msg gives null, so the first Replace throws and the catch leaves the
            // message empty.
            try
            {
                ErrMsg = Request.QueryString["Msg"];
                ErrMsg = ErrMsg.Replace("<", "&lt");
                ErrMsg = ErrMsg.Replace(">", "&gt");
                // Lowercasing comes before the word removals so mixed case is matched too:
                // "<b>Script</b>" becomes "&ltb&gtscript&lt/b&gt" and then "&ltb&gt&lt/b&gt".
                ErrMsg = ErrMsg.ToLower();
                ErrMsg = ErrMsg.Replace("script", string.Empty);
                ErrMsg = ErrMsg.Replace("cookie", string.Empty);
            }
            catch
            {
                ErrMsg = string.Empty;
            }
            HTML.Replace("{$Err_Msg}", ErrMsg);
            HTML.Replace("{$Pellenex_Foot}",Template.Foot);
            HTML.Replace("{$Style_Path}", Forum.StylePath);
            Response.Write(HTML.ToString());
            // Ending here stops the page from rendering anything after the HTML written above.
            Response.End();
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
