/*
 * Starts a download. It reads the board and file ids and asks DownFileBLL.DownLoad for the file's
 * location. It then redirects the browser there, or reports that the file does not exist when the
 * returned location is empty.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Pellenex.Model;
using Pellenex.BLL;
using Pellenex.Function;

namespace Pellenex
{
    public class DownFile : System.Web.UI.Page
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            int FileID=0;
            int BoardID=0;
            try
            {
                // Both ids are read in one try, so a bad value in either gives the same parameter
                // error; absent ids become 0.
                BoardID=Convert.ToInt32(Request.QueryString["BoardID"]);
                FileID=Convert.ToInt32(Request.QueryString["FileID"]);
            }
            catch
            {
                Err.Deal("参数错误");
            }
            string RealName=DownFileBLL.DownLoad(BoardID,FileID);
            if(RealName!=string.Empty)
			{
			    // Passing true ends the request right after the redirect, so nothing more is
			    // written.
			    Response.Redirect(RealName,true);
			}
			else
			{
				Err.Deal("文件不存在");
			}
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
