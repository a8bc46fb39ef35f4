/*
 * Uploads avatars. The first load shows the coin cost and size limit from the forum settings. The
 * button handler checks the user and forum and validates the extension, size and the user's coins.
 * It then saves the file under a generated name, deletes the previous uploaded avatar and records
 * the new path and size through FaceUploadBLL. Finally it writes a script that fills the parent
 * page's form with the new picture.
 */
namespace Pellenex
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.IO;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Face_Upload : Page
    {
        protected HtmlInputButton Upload;
        protected Label UploadCoin;
        protected Label UploadSize;
        protected HtmlInputFile UploadFile;

        private void Page_Load(object sender, EventArgs e)
		{
			if(!IsPostBack)
			{
				UploadCoin.Text=Forum.FaceUploadCoin;//显示上传所需的金额
				UploadSize.Text=Forum.FaceUploadSize;;//显示允许上传的文件大小
			}
		}
        
        private void Upload_ServerClick(object sender, EventArgs e)
		{
            Public.CheckState();
			//防止上传非图片头像
			//首先检查论坛是否允许上传
			if (Forum.AllowUpload == 0)
			{
				Script.Alert("论坛当前关闭上传功能");
			}
            //把金币和大小赋值
            int UploadCoinNum=Convert.ToInt32(Forum.FaceUploadCoin);
			int FaceUploadSize=Convert.ToInt32(Forum.FaceUploadSize);

            // Allowed extensions are kept as one string and matched with IndexOf, so ".png" passes
            // because it occurs inside this text.
            string FilePostFix=".jpg.gif.bmp.jpeg.png";
			
			string FilePath="";
			string TypePostFix;
			string SaveFilePath;
			
			string FileAllPath=Forum.UploadFace;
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
				catch(Exception Ex)
				{
					Script.Alert(Ex.ToString());
				}
			}
			int FileSize=UploadFile.PostedFile.ContentLength;
			//得到文件名
			FilePath=UploadFile.PostedFile.FileName;
			if(FilePath==string.Empty)
			{    
				Script.Alert("请选择要上传的文件");
			}
			// The extension keeps its dot: "me.PNG" gives ".PNG", which is lowered to ".png" for
			// the check. A name with no dot gives ".", which is refused explicitly because "."
			// alone occurs in the list.
			TypePostFix=FilePath.LastIndexOf(".")<0 ? "." : FilePath.Substring(FilePath.LastIndexOf("."));
			//判断扩展名
			if(FilePostFix.IndexOf(TypePostFix.ToLower())<0 || TypePostFix=="." )
			{   
				Script.Alert("不允放上传此类文件");
			}
			// The setting is in kilobytes, so a limit of 50 allows up to 51200 bytes.
			if(FileSize>FaceUploadSize*1024)
			{
				Script.Alert("文件大小超出限制"+FaceUploadSize.ToString()+"K");
			}
            
            UserInfo UserRecord = FaceUploadBLL.ReadUserInfo();
			int Coin=UserRecord.Coin;//用户有多少金币
			string OldPic=UserRecord.Pic;//用户原来的头像文件名
			//如果用户金币小于所需，则不能上传文件，直接退出
			if(Coin<UploadCoinNum)
			{
                Script.Alert("你的论坛金币不足");
			}
			//主要为了生成随机的文件名
			Random RandomObj=new Random();
			//先时间再Int生成一个随机文件名
			FilePath=DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString()+DateTime.Now.Day.ToString()+DateTime.Now.Hour.ToString()+DateTime.Now.Minute.ToString()+DateTime.Now.Second.ToString()+RandomObj.Next(1000)+TypePostFix;
			SaveFilePath=Server.MapPath(FileAllPath+FilePath);
			//存储文件
			try
			{
				UploadFile.PostedFile.SaveAs(SaveFilePath);
			}
			catch
			{
				Script.Alert("写入文件出错,upload_face文件夹没有写入权限");
			}
			// The old file is removed only when its stored path begins with "upload_face". Any
			// delete failure is ignored, so the new avatar is still recorded.
			try
			{
				//如果我原来的文件是上传文件，则删除
				if(OldPic.StartsWith("upload_face"))
				{
					File.Delete(Server.MapPath(OldPic));
				}
			}
			catch
			{
			}
			//写入数据库
			string CameLocation=FileAllPath+FilePath;
			// Size is stored in whole kilobytes by integer division, so 1500 bytes is recorded as
			// 1.
			FileSize=Convert.ToInt32(FileSize/1024);
            FaceUploadBLL.UpdateDatabase(CameLocation, FileSize.ToString());
            // The script writes the new path into the parent page's modify form and sets the
            // preview and size fields to 100 by 100. It then goes back one history step.
            Response.Write("<script>alert('上传成功');window.parent.modify.UserPic.value='"+FileAllPath+FilePath+"';window.parent.modify.UserImage.src='"+FileAllPath+FilePath+"';window.parent.modify.UserImage.width=100;window.parent.modify.UserImage.height=100;window.parent.modify.UserPicHeight.value=100;window.parent.modify.UserPicWidth.value=100;history.back(-1)</script>");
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
