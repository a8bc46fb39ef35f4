using System;

namespace Pellenex.Model
{
    /// <summary>
    /// 数据访问模式模型参数
    /// </summary>
    public class ModelInfo
    {
        #region 模型模式变量定义
        /// <summary>
        /// 模块编号
        /// </summary>
        private int _id;
        /// <summary>
        /// 模块名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 顶部模板
        /// </summary>
        private string _top;
        /// <summary>
        /// 底部模板
        /// </summary>
        private string _foot;
        /// <summary>
        /// 首页模板
        /// </summary>
        private string _index;
        /// <summary>
        /// 版面页模板
        /// </summary>
        private string _board;
        /// <summary>
        /// 主题页模板
        /// </summary>
        private string _topic;
        /// <summary>
        /// 用户注册页模板
        /// </summary>
        private string _userreg;
        /// <summary>
        /// 用户登录页模板
        /// </summary>
        private string _userlogin;
        /// <summary>
        /// 用户资料修改模板
        /// </summary>
        private string _usermodify;
        /// <summary>
        /// 论坛搜索页模板
        /// </summary>
        private string _bbssearch;
        /// <summary>
        /// 搜索搜索结果页模板
        /// </summary>
        private string _bbssearchresult;
        /// <summary>
        /// 论坛主题页模板
        /// </summary>
        private string _bbstopic;
        /// <summary>
        /// 论坛用户列表页模板
        /// </summary>
        private string _bbsuser;
        /// <summary>
        /// 用户已读短信模板
        /// </summary>
        private string _usermsgread;
        /// <summary>
        /// 用户发短信模板
        /// </summary>
        private string _usermsgsend;
        /// <summary>
        /// 用户收件箱模板
        /// </summary>
        private string _usermsg;

        /// <summary>
        /// 回复编辑模板
        /// </summary>
        private string _replyedit;
        /// <summary>
        /// 主题添加模板
        /// </summary>
        private string _topicadd;
        /// <summary>
        /// 主题编辑模板
        /// </summary>
        private string _topicedit;
        /// <summary>
        /// 我的收藏模板
        /// </summary>
        private string _userfavorite;
        /// <summary>
        /// 我的信息模板
        /// </summary>
        private string _userinfo;
        /// <summary>
        /// 在线用户模板
        /// </summary>
        private string _useronline;
        /// <summary>
        /// 我发表的主题模板
        /// </summary>
        private string _usertopic;
        /// <summary>
        /// 好友列表模板地址
        /// </summary>
        private string _userfriend;

        /// <summary>
        /// 注册协议模板
        /// </summary>
        private string _userprotocol;


        /// <summary>
        /// 错误页模板
        /// </summary>
        private string _err;
        /// <summary>
        /// 回复显示模板
        /// </summary>
        private string _reply;
                /// <summary>
        /// 版主管理操作日志模板地址
        /// </summary>
        private string _boardlog;
        /// <summary>
        /// 版主管理内容审查模板地址
        /// </summary>
        private string _boardconfirm;
        /// <summary>
        /// 版主管理界面模板地址
        /// </summary>
        private string _boardmanage;
        #endregion
        #region 模型模式属性
        /// <summary>
        /// 模板编号
        /// </summary>
        public int ID
        {
            // Properties only read and write their fields. Nothing here loads or checks template
            // text, an unassigned template reads as null, and ID defaults to zero.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 顶部模板
        /// </summary>
        public string Top
        {
            get { return _top; }
            set { _top = value; }
        }
        /// <summary>
        /// 底部模板
        /// </summary>
        public string Foot
        {
            get { return _foot; }
            set { _foot = value; }
        }
        /// <summary>
        /// 首页模板
        /// </summary>
        public string Index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// 版面页模板
        /// </summary>
        public string Board
        {
            get { return _board; }
            set { _board = value; }
        }
        /// <summary>
        /// 主题页模板
        /// </summary>
        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }
        /// <summary>
        /// 用户注册页模板
        /// </summary>
        public string UserReg
        {
            get { return _userreg; }
            set { _userreg = value; }
        }
        /// <summary>
        /// 用户登录页模板
        /// </summary>
        public string UserLogin
        {
            get { return _userlogin; }
            set { _userlogin = value; }
        }
        /// <summary>
        /// 用户资料修改模板
        /// </summary>
        public string UserModify
        {
            get { return _usermodify; }
            set { _usermodify = value; }
        }
        /// <summary>
        /// 论坛搜索页模板
        /// </summary>
        public string BbsSearch
        {
            get { return _bbssearch; }
            set { _bbssearch = value; }
        }
        /// <summary>
        /// 搜索搜索结果页模板
        /// </summary>
        public string BbsSearchResult
        {
            get { return _bbssearchresult; }
            set { _bbssearchresult = value; }
        }
        /// <summary>
        /// 论坛主题页模板
        /// </summary>
        public string BbsTopic
        {
            get { return _bbstopic; }
            set { _bbstopic = value; }
        }
        /// <summary>
        /// 论坛用户列表页模板
        /// </summary>
        public string BbsUser
        {
            get { return _bbsuser; }
            set { _bbsuser = value; }
        }
        /// <summary>
        /// 用户已读短信模板
        /// </summary>
        public string UserMsgRead
        {
            get { return _usermsgread; }
            set { _usermsgread = value; }
        }
        /// <summary>
        /// 用户发短信模板
        /// </summary>
        public string UserMsgSend
        {
            get { return _usermsgsend; }
            set { _usermsgsend = value; }
        }
        /// <summary>
        /// 用户收件箱模板
        /// </summary>
        public string UserMsg
        {
            get { return _usermsg; }
            set { _usermsg = value; }
        }
        /// <summary>
        /// 回复编辑模板
        /// </summary>
        public string ReplyEdit
        {
            get { return _replyedit; }
            set { _replyedit = value; }
        }
        /// <summary>
        /// 主题添加模板
        /// </summary>
        public string TopicAdd
        {
            get { return _topicadd; }
            set { _topicadd = value; }
        }
        /// <summary>
        /// 主题编辑模板
        /// </summary>
        public string TopicEdit
        {
            get { return _topicedit; }
            set { _topicedit = value; }
        }
        /// <summary>
        /// 我的收藏模板
        /// </summary>
        public string UserFavorite
        {
            get { return _userfavorite; }
            set { _userfavorite = value; }
        }
        /// <summary>
        /// 我的信息页模板
        /// </summary>
        public string UserInfo
        {
            get { return _userinfo; }
            set { _userinfo = value; }
        }
        /// <summary>
        /// 在线用户模板
        /// </summary>
        public string UserOnline
        {
            get { return _useronline; }
            set { _useronline = value; }
        }
        /// <summary>
        /// 我的帖子模板
        /// </summary>
        public string UserTopic
        {
            get { return _usertopic; }
            set { _usertopic = value; }
        }
        /// <summary>
        /// 我的好友模板地址
        /// </summary>
        public string UserFriend
        {
            get { return _userfriend; }
            set { _userfriend = value; }
        }
        /// <summary>
        /// 注册协议模板
        /// </summary>
        public string UserProtocol
        {
            get { return _userprotocol; }
            set { _userprotocol = value; }
        }
        /// <summary>
        /// 错误页模板
        /// </summary>
        public string Err
        {
            get { return _err; }
            set { _err = value; }
        }
        /// <summary>
        /// 回复显示模板
        /// </summary>
        public string Reply
        {
            get { return _reply; }
            set { _reply = value; }
        }
                /// <summary>
        /// 版主管理操作日志模板地址
        /// </summary>
        public string BoardLog
        {
            get { return _boardlog; }
            set { _boardlog = value; }
        }
        /// <summary>
        /// 版主管理内容审查模板地址
        /// </summary>
        public string BoardConfirm
        {
            get { return _boardconfirm; }
            set { _boardconfirm = value; }
        }
        /// <summary>
        /// 版主管理界面模板地址
        /// </summary>
        public string BoardManage
        {
            get { return _boardmanage; }
            set { _boardmanage = value; }
        }
        #endregion
    }
}
