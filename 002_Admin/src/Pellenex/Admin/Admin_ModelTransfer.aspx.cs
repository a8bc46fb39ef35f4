/*
 * Imports and exports a template model as a folder of text files, one per template part. Import
 * reads each named .txt file from the folder given in Path_In and runs its text through
 * Filter.ModelCode. It then fills a ModelInfo and stores it with AdminModelTransferBLL.AddModel.
 * Export loads the model chosen in the Model list and writes each ModelInfo field, passed through
 * Filter.ReCode, into a same-named .txt file under Path_Out. The two handlers use the same thirty
 * file names, so a folder written by export can be read back by import.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Data;
    using System.IO;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_ModelTransfer : Page
    {
        protected HtmlInputButton Submit1;
        protected HtmlInputButton Submit2;
        protected DropDownList Model;
        protected TextBox Path_In;
        protected TextBox Path_Out;

        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new EventHandler(this.Submit1_ServerClick);
            this.Submit2.ServerClick += new EventHandler(this.Submit2_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Returns the filtered text of FileName.txt in the import folder, or an empty string if
        /// the file cannot be opened or read. The error is shown as an alert rather than thrown, so
        /// one unreadable part does not stop the other parts from being read.
        /// </summary>
        private string ReadModel(string FileName)
        {
            string content = string.Empty;
            string path = this.Path_In.Text;
            // Adds a trailing slash so the folder and file name join correctly. For example,
            // Path_In "models/a" with FileName "Pellenex_Top" maps "models/a/Pellenex_Top.txt".
            if (!path.EndsWith("/"))
            {
                path = path + "/";
            }
            try
            {
                // Server.MapPath turns the virtual path into a physical file path under the
                // application.
                StreamReader reader = File.OpenText(base.Server.MapPath(path + FileName + ".txt"));
                content = Filter.ModelCode(reader.ReadToEnd());
                reader.Close();
                reader = null;
            }
            catch (Exception exception)
            {
                Script.Alert(exception.Message);
            }
            return content;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!base.IsPostBack)
            {
                AdminModelTransferBLL bll = new AdminModelTransferBLL();
                DataTable table = bll.ReadModelList();
                this.Model.DataSource = table.DefaultView;
                this.Model.DataTextField = "Model_Name";
                this.Model.DataValueField = "ID";
                this.Model.DataBind();
                table.Dispose();
            }
        }

        /// <summary>
        /// Builds one ModelInfo from the thirty files and adds it as a new model; any part that
        /// could not be read is stored as an empty string.
        /// </summary>
        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            ModelInfo modelInfo = new ModelInfo();
            modelInfo.Name = this.ReadModel("Model_Name");
            modelInfo.Top = this.ReadModel("Pellenex_Top");
            modelInfo.Foot = this.ReadModel("Pellenex_Foot");
            modelInfo.Index = this.ReadModel("Pellenex_Index");
            modelInfo.Board = this.ReadModel("Pellenex_Board");
            modelInfo.Topic = this.ReadModel("Pellenex_Topic");
            modelInfo.UserReg = this.ReadModel("Pellenex_UserReg");
            modelInfo.UserLogin = this.ReadModel("Pellenex_UserLogin");
            modelInfo.UserModify = this.ReadModel("Pellenex_UserModify");
            modelInfo.BbsSearch = this.ReadModel("Pellenex_BbsSearch");
            modelInfo.BbsSearchResult = this.ReadModel("Pellenex_BbsSearchResult");
            modelInfo.BbsTopic = this.ReadModel("Pellenex_BbsTopic");
            modelInfo.BbsUser = this.ReadModel("Pellenex_BbsUser");
            modelInfo.UserMsgRead = this.ReadModel("Pellenex_UserMsgRead");
            modelInfo.UserMsg = this.ReadModel("Pellenex_UserMsg");
            modelInfo.UserMsgSend = this.ReadModel("Pellenex_UserMsgSend");
            modelInfo.ReplyEdit = this.ReadModel("Pellenex_ReplyEdit");
            modelInfo.TopicAdd = this.ReadModel("Pellenex_TopicAdd");
            modelInfo.TopicEdit = this.ReadModel("Pellenex_TopicEdit");
            modelInfo.UserFavorite = this.ReadModel("Pellenex_UserFavorite");
            modelInfo.UserInfo = this.ReadModel("Pellenex_UserInfo");
            modelInfo.UserOnline = this.ReadModel("Pellenex_UserOnline");
            modelInfo.UserTopic = this.ReadModel("Pellenex_UserTopic");
            modelInfo.UserFriend = this.ReadModel("Pellenex_UserFriend");
            modelInfo.UserProtocol = this.ReadModel("Pellenex_UserProtocol");
            modelInfo.Err = this.ReadModel("Pellenex_Err");
            modelInfo.Reply = this.ReadModel("Pellenex_Reply");
            modelInfo.BoardManage = this.ReadModel("Pellenex_BoardManage");
            modelInfo.BoardLog = this.ReadModel("Pellenex_BoardLog");
            modelInfo.BoardConfirm = this.ReadModel("Pellenex_BoardConfirm");
            new AdminModelTransferBLL().AddModel(modelInfo);
        }

        private void Submit2_ServerClick(object sender, EventArgs e)
        {
            // With nothing selected, the empty value makes Convert.ToInt32 throw a FormatException
            // before any file is written.
            int modelID = Convert.ToInt32(this.Model.SelectedValue);
            ModelInfo info = new AdminModelTransferBLL().ReadModel(modelID);
            // A failing write stops the sequence at that file and its message is alerted; files
            // written before it stay on disk.
            try
            {
                this.WriteModel("Model_Name", info.Name);
                this.WriteModel("Pellenex_Top", info.Top);
                this.WriteModel("Pellenex_Foot", info.Foot);
                this.WriteModel("Pellenex_Index", info.Index);
                this.WriteModel("Pellenex_Board", info.Board);
                this.WriteModel("Pellenex_Topic", info.Topic);
                this.WriteModel("Pellenex_UserReg", info.UserReg);
                this.WriteModel("Pellenex_UserLogin", info.UserLogin);
                this.WriteModel("Pellenex_UserModify", info.UserModify);
                this.WriteModel("Pellenex_BbsSearch", info.BbsSearch);
                this.WriteModel("Pellenex_BbsSearchResult", info.BbsSearchResult);
                this.WriteModel("Pellenex_BbsTopic", info.BbsTopic);
                this.WriteModel("Pellenex_BbsUser", info.BbsUser);
                this.WriteModel("Pellenex_UserMsgRead", info.UserMsgRead);
                this.WriteModel("Pellenex_UserMsg", info.UserMsg);
                this.WriteModel("Pellenex_UserMsgSend", info.UserMsgSend);
                this.WriteModel("Pellenex_ReplyEdit", info.ReplyEdit);
                this.WriteModel("Pellenex_TopicAdd", info.TopicAdd);
                this.WriteModel("Pellenex_TopicEdit", info.TopicEdit);
                this.WriteModel("Pellenex_UserFavorite", info.UserFavorite);
                this.WriteModel("Pellenex_UserInfo", info.UserInfo);
                this.WriteModel("Pellenex_UserOnline", info.UserOnline);
                this.WriteModel("Pellenex_UserTopic", info.UserTopic);
                this.WriteModel("Pellenex_UserFriend", info.UserFriend);
                this.WriteModel("Pellenex_UserProtocol", info.UserProtocol);
                this.WriteModel("Pellenex_Err", info.Err);
                this.WriteModel("Pellenex_Reply", info.Reply);
                this.WriteModel("Pellenex_BoardManage", info.BoardManage);
                this.WriteModel("Pellenex_BoardLog", info.BoardLog);
                this.WriteModel("Pellenex_BoardConfirm", info.BoardConfirm);
            }
            catch (Exception exception)
            {
                Script.Alert(exception.Message);
            }
            Script.Alert("操作成功");
        }

        /// <summary>
        /// Writes Value, passed through Filter.ReCode, to FileName.txt in the export folder,
        /// creating the folder first if it is missing. File.CreateText overwrites an existing file
        /// of the same name. Exceptions go back to the caller, where Submit2_ServerClick turns them
        /// into an alert.
        /// </summary>
        private void WriteModel(string FileName, string Value)
        {
            string path = this.Path_Out.Text;
            if (!path.EndsWith("/"))
            {
                path = path + "/";
            }
            try
            {
                if (!Directory.Exists(base.Server.MapPath(path)))
                {
                    Directory.CreateDirectory(base.Server.MapPath(path));
                }
                StreamWriter writer = File.CreateText(base.Server.MapPath(path + FileName + ".txt"));
                writer.Write(Filter.ReCode(Value));
                writer.Close();
                writer = null;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
