/*
 * Lets an admin view and edit a single user record. On first load it reads ID from the query,
 * fetches the UserInfo and the group list through AdminUserViewBLL, binds the groups to
 * User_Level, and fills the form, decoding text with Filter.ReCode. The user's ID is kept in the
 * UserID literal for the postback. On submit, every field is read back: text is encoded with
 * SafeCode, numbers and dates are parsed with Convert, and the password and answer are hashed only
 * when typed, before UpdateUser receives the built UserInfo.
 */
namespace Pellenex.Admin
{
    using Pellenex.BLL;
    using Pellenex.Function;
    using Pellenex.Model;
    using System;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Admin_UserView : Page
    {
        protected Label User_Name;
        protected DropDownList User_Sex;
        protected TextBox User_Ts;
        protected TextBox User_Pass;
        protected TextBox User_Question;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox User_Answer;
        protected TextBox User_Pic;
        protected TextBox User_PicWidth;
        protected TextBox User_PicHeight;
        protected TextBox User_Web;
        protected TextBox User_QQ;
        protected TextBox User_Mail;
        protected TextBox User_Coin;
        protected TextBox User_Point;
        protected TextBox User_Topic;
        protected TextBox User_Reply;
        protected TextBox User_TopicDel;
        protected TextBox User_ReplyDel;
        protected TextBox User_LogIP;
        protected TextBox User_LogTime;
        protected TextBox User_RegTime;
        protected TextBox User_Sign;
        protected HtmlInputButton Submit1;
        protected DropDownList User_Level;
        protected Literal UserID;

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
                int userID = 0;
                try
                {
                    // A missing ID converts to 0; if the value cannot be parsed, the alert is
                    // raised and userID stays 0.
                    userID = Convert.ToInt32(base.Request.QueryString["ID"]);
                }
                catch
                {
                    Script.Alert("参数错误");
                }
                AdminUserViewBLL bll = new AdminUserViewBLL();
                UserInfo info = bll.ReadUserInfo(userID);
                // The groups are bound before the user fields so that SelectedValue below can
                // match an existing item; this binding runs even when the user is not found.
                this.User_Level.DataSource = bll.ReadGroup();
                this.User_Level.DataTextField = "Group_Name";
                this.User_Level.DataValueField = "ID";
                this.User_Level.DataBind();
                if (info.ID != 0)
                {
                    this.UserID.Text = info.ID.ToString();
                    this.User_Name.Text = Filter.ReCode(info.Name);
                    this.User_Pic.Text = Filter.ReCode(info.Pic);
                    this.User_PicWidth.Text = info.PicWidth.ToString();
                    this.User_PicHeight.Text = info.PicHeight.ToString();
                    this.User_Web.Text = Filter.ReCode(info.Web);
                    this.User_QQ.Text = Filter.ReCode(info.QQ);
                    this.User_Ts.Text = Filter.ReCode(info.Ts);
                    this.User_Mail.Text = Filter.ReCode(info.Mail);
                    this.User_Coin.Text = info.Coin.ToString();
                    this.User_Reply.Text = info.Reply.ToString();
                    this.User_Topic.Text = info.Topic.ToString();
                    this.User_Question.Text = Filter.ReCode(info.Question);
                    // Only an exact match with this value selects the first sex item; any other
                    // stored value, null included, selects the second.
                    if (info.Sex == "男")
                    {
                        this.User_Sex.SelectedIndex = 0;
                    }
                    else
                    {
                        this.User_Sex.SelectedIndex = 1;
                    }
                    // Setting SelectedValue to a value that is not in the list throws
                    // ArgumentOutOfRangeException; the empty catch then leaves the default
                    // selection.
                    try
                    {
                        this.User_Level.SelectedValue = info.GroupID.ToString();
                    }
                    catch
                    {
                    }
                    this.User_Sign.Text = Filter.ReCode(info.Sign);
                    this.User_Point.Text = info.Point.ToString();
                    this.User_TopicDel.Text = info.TopicDel.ToString();
                    this.User_ReplyDel.Text = info.ReplyDel.ToString();
                    this.User_LogIP.Text = info.LogIP;
                    this.User_LogTime.Text = info.LogTime.ToString();
                    this.User_RegTime.Text = info.RegTime.ToString();
                }
                else
                {
                    Script.Alert("数据不存在");
                }
            }
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            UserInfo user = new UserInfo();
            user.ID = Convert.ToInt32(this.UserID.Text);
            // The password box is never filled on load, so Pass is set only when a new password is
            // typed; the answer follows the same rule.
            if (this.User_Pass.Text.Trim() != string.Empty)
            {
                // The MD5 hex digest has 32 characters; Substring(8, 16) keeps characters 8
                // through 23, and ToLower turns them into 16 lowercase hex digits. The input is
                // trimmed and passed through SafeCode before hashing, so any comparison with the
                // stored value has to apply the same steps.
                user.Pass = FormsAuthentication.HashPasswordForStoringInConfigFile(Filter.SafeCode(this.User_Pass.Text.Trim()), "md5").Substring(8, 16).ToLower();
            }
            if (this.User_Answer.Text.Trim() != string.Empty)
            {
                user.Answer = FormsAuthentication.HashPasswordForStoringInConfigFile(Filter.SafeCode(this.User_Answer.Text.Trim()), "md5").Substring(8, 16).ToLower();
            }
            user.Pic = Filter.SafeCode(this.User_Pic.Text);
            // Every numeric box must hold an integer, since Convert.ToInt32 throws on empty or
            // non-numeric text.
            user.PicWidth = Convert.ToInt32(this.User_PicWidth.Text);
            user.PicHeight = Convert.ToInt32(this.User_PicHeight.Text);
            user.Web = Filter.SafeCode(this.User_Web.Text);
            user.QQ = Filter.SafeCode(this.User_QQ.Text);
            user.Ts = Filter.SafeCode(this.User_Ts.Text);
            user.Mail = Filter.SafeCode(this.User_Mail.Text);
            user.Coin = Convert.ToInt32(this.User_Coin.Text);
            user.Reply = Convert.ToInt32(this.User_Reply.Text);
            user.Topic = Convert.ToInt32(this.User_Topic.Text);
            user.Question = Filter.SafeCode(this.User_Question.Text);
            user.Sex = this.User_Sex.SelectedValue;
            // Level takes the group's display name and GroupID takes its ID, both from the same
            // selected item.
            user.Level = this.User_Level.SelectedItem.Text;
            user.GroupID = Convert.ToInt32(this.User_Level.SelectedValue);
            user.Sign = Filter.SafeCode(this.User_Sign.Text);
            user.Point = Convert.ToInt32(this.User_Point.Text);
            user.TopicDel = Convert.ToInt32(this.User_TopicDel.Text);
            user.ReplyDel = Convert.ToInt32(this.User_ReplyDel.Text);
            user.LogIP = this.User_LogIP.Text;
            // Both dates are parsed from the text written on load, and the current culture is used
            // both to write and to read them.
            user.LogTime = Convert.ToDateTime(this.User_LogTime.Text);
            user.RegTime = Convert.ToDateTime(this.User_RegTime.Text);
            new AdminUserViewBLL().UpdateUser(user);
        }
    }
}
