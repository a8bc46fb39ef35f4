/*
 * Uploads attachments for posts. Page_Load works out the file-count and size limits from the
 * board's permission record for the user's group, or from the session's group settings, and shows
 * them on first render. ASP.NET runs Page_Load before the button's click event, so the handler
 * uses the limits computed in the same request. The handler checks the user and forum and enforces
 * the count, extension and size. It then saves the file under a generated name, records it through
 * FileUploadBLL and writes a script that inserts a tag into the parent editor and reloads this
 * page.
 */
namespace Pellenex
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.IO;
    using System.Configuration;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class File_Upload : Page
    {
        /// <summary>
        /// Both limits stay "0" when uploads are off or no permission record is found. A user with
        /// no uploads today then fails the count check, since 0 + 1 &gt; 0.
        /// </summary>
        protected string AllowUploadNum = "0";
        protected string AllowUploadSize = "0";
        protected Label FileSize;
        protected Label FileNum;
        protected HtmlInputFile UploadFile;
        protected HtmlInputButton Upload;

        private void Page_Load(object sender, EventArgs e)
        {
            if (Forum.AllowUpload == 1)
            {
                int BoardID = 0;
                try
                {
                    BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
                }
                catch
                {
                    Err.Deal("参数错误");
                }
                // The permission lookup is keyed by the board id and the session's group id, both
                // passed as strings.
                BoardPowerInfo model = Public.ReadBoardPower(BoardID.ToString(), Pellenex.BLL.Session.GroupID.ToString());
                if (model != null)
                {
                    if (model.Type == 2)//如果是自定义权限用户组的话则读取自定义的权限
                    {
                        AllowUploadNum = model.AllowUploadNum.ToString();
                        AllowUploadSize = model.AllowUploadSize.ToString();
                    }
                    else//如果没有自定义则读取系统设置
                    {
                        AllowUploadNum = Pellenex.BLL.Session.AllowUploadNum.ToString();
                        AllowUploadSize = Pellenex.BLL.Session.AllowUploadSize.ToString();
                    }
                }
            }
            // The labels are filled only on the first render, not on postbacks.
            if (!IsPostBack)
            {
                FileSize.Text = AllowUploadSize;
                FileNum.Text = AllowUploadNum;
            }
        }

        private void Upload_ServerClick(object sender, EventArgs e)
        {
            Public.CheckState();//检查用户是否存在、是否禁言、是否锁定
            //首先检查论坛是否允许上传
            if (Forum.AllowUpload == 0)
            {
                Script.Alert("论坛当前关闭上传功能");
            }
            int UploadNum = 0;
            DateTime UploadTime = DateTime.Now;
            //取出当前用户已经上传的个数，和当前日期，如果是新的一天就更新上传个数为0
            FileUploadBLL.ReadUserUploadState(ref UploadNum, ref UploadTime);
            string FilePostFix;//保存允许上传的类型
            string FilePath;//保存文件名
            string TypePostFix;//保存要上传文件的扩展名
            string SavePath;//保存物理路径
            string FileClass = String.Empty;//保存文件类型
            int FileSize = 0;//保存上传文件大小
            int BoardID = 0;
            int TopicID = 0;
            int ReplyID = 0;
            string Action = String.Empty;
            int FileID = 0;
            string FileAllPath;
            // Allowed types come from the UploadType app setting and are matched by substring
            // against that text, the same way as on the avatar page.
            FilePostFix = ConfigurationSettings.AppSettings["UploadType"];//允许上传的文件类型
            FileAllPath = Forum.UploadFile;
            if (!FileAllPath.EndsWith("/"))
            {
                FileAllPath += "/";
            }
            if (!Directory.Exists(Server.MapPath(FileAllPath)))
            {
                try
                {
                    Directory.CreateDirectory(Server.MapPath(FileAllPath));
                }
                catch (Exception Ex)
                {
                    Script.Alert(Ex.ToString());
                }
            }
            // All four query values are read in one try; absent ids become 0 and an absent Action
            // stays null.
            try
            {
                BoardID = Convert.ToInt32(Request.QueryString["BoardID"]);
                TopicID = Convert.ToInt32(Request.QueryString["TopicID"]);
                ReplyID = Convert.ToInt32(Request.QueryString["ReplyID"]);
                Action = Request.QueryString["Action"];
            }
            catch
            {
                Err.Deal("参数错误");
            }
            // Example: with AllowUploadNum 5, a user with 4 uploads today may send one more,
            // because 5 > 5 is false. A user with 5 is refused.
            if (UploadNum + 1 > Convert.ToInt32(AllowUploadNum))//如果上传的个数大于允许范围则返回错误
            {
                Script.Alert("你今天已经上传了" + UploadNum + "个文件,不能再上传了");
            }

            FileSize = UploadFile.PostedFile.ContentLength;//得到文件大小
            FilePath = UploadFile.PostedFile.FileName;//得到文件名
            if (FilePath == string.Empty)//如果没有选择任何文件则返回错误
            {
                Script.Alert("请选择要上传的文件");
            }
            // The extension keeps its dot and is lowercased only for comparison; a dotless name
            // yields ".", which is refused explicitly.
            TypePostFix = FilePath.LastIndexOf(".") < 0 ? "." : FilePath.Substring(FilePath.LastIndexOf("."));//取得要上传的文件的扩展名
            if (FilePostFix.IndexOf(TypePostFix.ToLower()) < 0 || TypePostFix==".")//检查要上传文件的后缀名是否在允许范围之内
            {
                Script.Alert("不允放上传此类文件");
            }
            // Only .gif, .bmp, .jpg and .png count as pictures and get an inline [img] tag.
            // Everything else, .jpeg included, is linked through DownFile.aspx.
            if (TypePostFix.ToLower() == ".gif" || TypePostFix.ToLower() == ".bmp" || TypePostFix.ToLower() == ".jpg" || TypePostFix.ToLower() == ".png")//把文件类型分为图片和其它
            {
                FileClass = "图片文件";
            }
            else
            {
                FileClass = "其它类型";
            }
            // AllowUploadSize is in kilobytes, so a limit of 200 allows 204800 bytes.
            if (FileSize > Convert.ToInt32(AllowUploadSize) * 1024)//检查文件大小是否超出允许范围
            {
                Script.Alert("文件大小超出限制" + AllowUploadSize + "K");
            }
            //主要为了生成随机的文件名
            Random RandomObj = new Random();
            //先时间再Int生成一个随机文件名
            FilePath = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + RandomObj.Next(1000) + TypePostFix;
            // The generated name is the unpadded year, month, day, hour, minute and second, then a
            // random number below 1000, then the original extension.
            SavePath = Context.Server.MapPath(FileAllPath + FilePath);
            try
            {
                UploadFile.PostedFile.SaveAs(SavePath);
            }
            catch
            {
                Script.Alert("写入文件出错,upload_file文件夹没有写入权限,请与服务器管理人员联系");
            }
            // The size goes to storage in whole kilobytes by integer division. The returned FileID
            // is what the download link below refers to.
            FileID = FileUploadBLL.UpdateUploadData(BoardID.ToString(), TopicID.ToString(), ReplyID.ToString(), FileAllPath + FilePath, Convert.ToInt32(FileSize / 1024).ToString(), Action,TypePostFix);
            //把上传文件的位置和统计返回到前台
            if (FileClass == "图片文件")
            {
                // The tag is pasted at the parent editor's current selection, and the frame then
                // reloads this page with the same parameters. Action is JavaScript-string encoded
                // because it sits inside a quoted script literal; the numeric ids need no
                // encoding.
                Response.Write("<script>alert('上传成功');if(!window.parent.Editor_Composition.focus()){window.parent.Editor_Composition.focus();};window.parent.Editor_Composition.document.selection.createRange().pasteHTML('[img]" + FileAllPath + FilePath + "[/img]');window.location='File_Upload.aspx?BoardID=" + BoardID.ToString() + "&TopicID=" + TopicID.ToString() + "&ReplyID=" + ReplyID.ToString() + "&Action=" + HttpUtility.JavaScriptStringEncode(Action) + "'</script>");
            }
            else
            {
                // Other files are inserted as a [file] tag pointing at DownFile.aspx with the
                // board and the new FileID. That page turns the link into a redirect.
                Response.Write("<script>alert('上传成功');if(!window.parent.Editor_Composition.focus()){window.parent.Editor_Composition.focus();};window.parent.Editor_Composition.document.selection.createRange().pasteHTML('[file]DownFile.aspx?BoardID=" + BoardID + "&FileID=" + FileID + "[/file]');window.location='File_Upload.aspx?BoardID=" + BoardID.ToString() + "&TopicID=" + TopicID.ToString() + "&ReplyID=" + ReplyID.ToString() + "&Action=" + HttpUtility.JavaScriptStringEncode(Action) + "'</script>");
            }
            // Response.End stops the page, so no form markup follows the script.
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
            this.Upload.ServerClick += new System.EventHandler(this.Upload_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
