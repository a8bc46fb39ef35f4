/*
 * Adds or edits a single user face, or adds every file in a folder at once. With an ID in the
 * query, first load reads the face, shows its URL, keeps its ID in the UserFaceID literal for the
 * postback, and hides the folder panel. Submit1 builds a UserFaceInfo from the URL, plus that ID
 * when one is present, and passes it to Add. Submit2 maps the typed folder relative to the parent
 * of the page's directory, lists the files in it, and passes them with the folder name to
 * FolderAdd.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.IO;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_UserFaceAdd : Page
    {
        protected TextBox UserFace_URL;
        protected Literal UserFaceID;
        protected TextBox Emot_Folder;
        protected Panel Folder_Add;
        protected HtmlInputButton Submit2;
        protected HtmlInputButton Submit1;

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

        private void Page_Load(object sender, EventArgs e)
        {
            Public.CheckAdminLogin();
            if (!base.IsPostBack && (base.Request.QueryString["ID"] != null))
            {
                int faceID = 0;
                try
                {
                    faceID = Convert.ToInt32(base.Request.QueryString["ID"]);
                }
                catch
                {
                    Script.Alert("参数错误");
                }
                UserFaceInfo info = new AdminUserFaceAddBLL().ReadFaceInfo(faceID);
                // An ID of 0 means nothing was found and the fields stay empty, but the folder
                // panel is still hidden.
                if (info.ID != 0)
                {
                    this.UserFace_URL.Text = Filter.ReCode(info.URL);
                    this.UserFaceID.Text = info.ID.ToString();
                }
                this.Folder_Add.Visible = false;
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            UserFaceInfo userFace = new UserFaceInfo();
            userFace.URL = Filter.SafeCode(this.UserFace_URL.Text);
            // When UserFaceID is empty, because no ID came in the query on first load, the ID
            // stays unset and Add receives the object without it.
            if (this.UserFaceID.Text.Trim() != string.Empty)
            {
                userFace.ID = Convert.ToInt32(this.UserFaceID.Text);
            }
            new AdminUserFaceAddBLL().Add(userFace);
        }

        private void Submit2_ServerClick(object sender, EventArgs e)
        {
            string folder = this.Emot_Folder.Text.Trim();
            string path = base.Server.MapPath("../" + folder);
            // Directory.GetFiles returns the full paths of the top-level files only, not of
            // subfolders, and throws if the directory does not exist.
            string[] files = Directory.GetFiles(path);
            new AdminUserFaceAddBLL().FolderAdd(files, folder);
        }
    }
}
