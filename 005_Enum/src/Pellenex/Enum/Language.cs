/*
 * Collects the forum's fixed Chinese display text as public string constants on one sealed class,
 * grouped by region into basic operations, posting, topic status, user management, online users,
 * self-registration and other messages. There are no methods, no state and no reason to create an
 * instance, so callers read values such as Language.OK directly. Because every member is const,
 * the compiler copies each literal into every place that uses it, including other assemblies, so a
 * changed value only shows up there after those assemblies are rebuilt. Some entries are sentence
 * fragments meant to sit beside a number or name rather than stand alone.
 */
namespace Pellenex.Enum
{

    /// <summary>
    /// 语言资源枚举
    /// </summary>
    public sealed class Language
    {
        #region 基本操作
        /// <summary>
        /// Chinese words for yes and no, usable for showing a boolean value as text.
        /// </summary>
        public const string Yes = "是";
        public const string No = "否";
        /// <summary>
        /// Role titles, in this order: administrator, super moderator, moderator, forum VIP and
        /// visitor.
        /// </summary>
        public const string Admin = "管理员";
        public const string SuperMaster = "超级版主";
        public const string Master = "版主";
        public const string Honnor = "论坛贵宾";
        public const string Guest = "访客";
        public const string Add = "添加";
        public const string Modify = "修改";
        public const string Delete = "删除";
        public const string MoveUp = "上移";
        public const string MoveDown = "下移";
        public const string Lock = "锁定";
        /// <summary>
        /// Generic success and failure texts, followed by a success text for each of the actions
        /// Add, Modify, Delete, MoveUp and MoveDown listed above.
        /// </summary>
        public const string OK = "操作成功";
        public const string Fail = "操作失败";
        public const string AddOK = "添加成功";
        public const string ModifyOK = "修改成功";
        public const string DeleteOK = "删除成功";
        public const string MoveUpOK = "上移成功";
        public const string MoveDownOK = "下移成功";
        public const string DataNotExist = "数据不存在";
        public const string GroupExist = "该用户组已经存在";
        public const string NoData = "没有数据";
        public const string ErrorCode = "参数错误";
        /// <summary>
        /// Labels for a board's group permissions, for custom permissions, and for the three group
        /// categories: system, registered and special user groups.
        /// </summary>
        public const string GroupConfig = "本版户组权限";
        public const string WithSelRight = "采用了自定义权限";
        public const string SystemGroup = "系统用户组";
        public const string RegGroup = "注册用户组";
        public const string OtherGroup = "特殊用户组";
        public const string Coin = "金币";
        public const string Point = "积分";
        public const string Using = "当前正在使用";
        public const string Folder = "文件夹";
        /// <summary>
        /// Titles for the newest and hot topic lists and for the rankings by newest registration,
        /// coins and points.
        /// </summary>
        public const string NewTopic = "最新贴子";
        public const string HotTopic = "热门贴子";
        public const string ByNewUser = "最新注册用户排行";
        public const string ByCoin = "用户金币排行榜";
        public const string ByPoint = "用户积分排行榜";
        public const string Male = "男";
        public const string Female = "女";
        public const string NoRight = "没有权限";
        /// <summary>
        /// Access-denied messages that narrow in scope, from the whole board, to the board's topic
        /// list, to a single topic's content.
        /// </summary>
        public const string NoBoardRight = "你无权访问该版面";
        public const string NoTopicListRight = "你没有查看该版贴子列表的权限";
        public const string NoTopicContentRight = "你没有查看该贴子内容的权限";
        public const string TopicList = "贴子列表";
        public const string MsgBox = "我的收件箱";
        public const string NoMaster = "暂无版主";
        public const string Index = "论坛首页";
        public const string NotLogin = "未登录";
        public const string Login = "登录";
        public const string ForgetPass = "忘记密码";
        public const string Welcome = "欢迎你";
        public const string ReLogin = "重登录";
        public const string BackGroup = "后台管理";
        /// <summary>
        /// Texts for a closed forum, a locked IP and a locked account. The IP message tells an
        /// administrator to log in and enter the back end.
        /// </summary>
        public const string Closed = "论坛暂时关闭，请迟点再访问";
        public const string IPLocked = "你的IP被锁定，禁止访问论坛,如果你是管理，请登录后进入后台管理";
        public const string UserLocked = "你的用户名为锁定状态，无法登录论坛";
        public const string NoCoinDeal = "不操作金币";
        public const string NoPointDeal = "不操作积分";
        public const string MoveTopic = "移动主题";
        public const string GoodTopic = "加精贴子";
        public const string DelGoodTopic = "解除精华";
        public const string MainTopTopic = "总固顶主题";
        public const string TopTopic = "固顶主题";
        public const string DelTopTopic = "解除固顶";
        public const string HideTopic = "屏蔽主题";
        public const string DelHideTopic = "解除屏蔽";
        public const string LockTopic = "锁定主题";
        public const string DelLockTopic = "解锁主题";
        public const string EditTopic = "编辑主题";
        public const string EditReply = "编辑回复";
        public const string DeleteTopic = "删除主题";
        public const string DeleteReply = "删除回复";
        /// <summary>
        /// Notices sent to a user when a topic or reply is deleted, or an article is made a
        /// featured post or moved. Each starts with a bracketed "system message" tag.
        /// </summary>
        public const string DeleteTopicMsg = "[系统消息]你有主题被删除";
        public const string DeleteReplyMsg = "[系统消息]你有回复被删除";
        public const string GoodTopicMsg = "[系统消息]你有文章被设为精华贴";
        public const string MoveTopicMsg = "[系统消息]你有文章被移动";
        public const string DeleteReason = "删除原因";
        public const string GoodReason = "加精原因";
        public const string AddCoin = "加金币";
        public const string AddPoint = "加积分";
        public const string DeleteContent = "被删除的内容为";
        #endregion
       
        #region 发表或者删除贴子
        /// <summary>
        /// Names of the topic kinds: normal, vote, permission, visible after reply, coloured title
        /// and bought with coins.
        /// </summary>
        public const string NormalTopic = "普通贴";
        public const string VoteTopic = "投票贴";
        public const string RightTopic = "权限贴";
        public const string ReplyTopic = "回复可见贴";
        public const string ColorTopic = "颜色标题贴";
        public const string CoinTopic = "金币购买贴";
        /// <summary>
        /// These four start with "minutes" or "seconds", so a number is expected in front of them.
        /// For example, 5 followed by NewUserNoTopic reads as "newly registered users may not post
        /// within 5 minutes".
        /// </summary>
        public const string NewUserNoTopic = "分钟内新注册用户不允许发贴";
        public const string NewUserNoReply = "分钟内新注册用户不允许回复";
        public const string TimeNoTopic = "秒内论坛不连续重复发贴";
        public const string TimeNoReply = "秒内论坛不连续重复回复";
        #endregion
        
        #region 贴子状态
        public const string Vote = "我来投票";
        public const string ViewVoteResult = "查看投票结果";
        public const string Hided = "贴子被屏蔽";
        public const string Locked = "主题为锁定状态，不允许回复";
        /// <summary>
        /// Edited ends with "edit time is" and TopicNeedBuy ends with a colon, so each reads as a
        /// prefix for a time or a coin count that follows.
        /// </summary>
        public const string Edited = "编辑过文章,编辑时间为";
        public const string TopicNeedBuy = "此贴为金币贴,购买此需要花费论坛金币个数：";
        public const string Buy = "我要购买";
        public const string TopicNeedReply = "此贴为回复可见贴,需要回复才可以看查看";
        public const string BuyOK = "购买成功";
        public const string BuyFail = "购买失败,你的金币不足";
        /// <summary>
        /// MoveReason starts with a possessive particle and ends with a colon, so it reads as the
        /// middle of a sentence, with the reason before it and the target board name after.
        /// </summary>
        public const string MoveReason = "的原因被移动至版面：";
        public const string NoReplyRight = "没有回复该贴权限";
        public const string Voted = "你已经投过票了";
        public const string VoteOK = "投票成功";
        public const string Favorited = "你已经收藏了此贴子";
        public const string Friended = "该用友已经存在";
        #endregion

        #region 用户管理
        public const string ViewUserInfo = "正在查看以下用户资料";
        public const string Loging = "正在登录论坛";
        /// <summary>
        /// Login failure texts for a wrong verification code and for a wrong user name or password.
        /// The second does not say which of the two was wrong.
        /// </summary>
        public const string ErrorCodeNum = "验证码错误";
        public const string LoginFail = "登录失败，用户名或者密码错误";
        public const string Modifying = "正在修改个人资料";
        public const string MsgReciveBox = "收件箱管理";
        public const string MsgSendUser = "发件人";
        public const string MsgRecieveUser = "收件人";
        public const string MsgSendBox = "发件箱管理";
        public const string NoSelectedData = "请选择要操作的记录";
        /// <summary>
        /// Read states shown for a private message.
        /// </summary>
        public const string MsgNotRead = "未读";
        public const string MsgRead = "已读";
        #endregion

        #region 在线用户
        
        public const string OnlineUser = "在线用户列表";
        public const string ViewOnlineUser = "正在查看在线用户列表";

        #endregion
        
        #region 自助注册
        /// <summary>
        /// Self-registration texts: registration disabled, in progress, name already taken, failed
        /// and succeeded.
        /// </summary>
        public const string RegForbidden = "当前论坛设置不允许注册新用户";
        public const string Reging = "正在注册新用户";
        public const string UserExisted = "此用户名已经存在，请重新注册";
        public const string RegFail = "注册失败，请重新注册";
        public const string RegOK = "注册成功";
        #endregion

        #region 其它
        
        public const string ViewOtherUserTopic = "正在查看下面用户发表的主题";
        /// <summary>
        /// Texts for moving an item up or down when it is already at the top or the bottom.
        /// </summary>
        public const string AreadyTop = "已经是最顶了";
        public const string AreadyFoot = "已经是最底了";
        /// <summary>
        /// Two database connection failure texts. The first points to the connection strings in
        /// web.config and admin/web.config, the second to the database file name.
        /// </summary>
        public const string DataLinkError = "数据库连接失败,请检查web.config文件或者admin/web.config文件里的数据库连接字符串是否正确";
        public const string DataLinkError1 = "数据库连失败，请检查数据库文件名是否正确";       
        public const string ModelDataError = "模板数据有误";
        public const string GoBoard = "跳转论坛至...";
        public const string NewWindow = "点击打开新窗口查看";
        public const string DownLoad = "点击下载此文件";
        public const string FullWindow = "全屏欣赏";
        public const string LoginOK = "登录成功";
        public const string OnlyBoard = "请选择小版面进行操作";
        public const string AllUser = "所有用户";
        public const string NoselectFile = "请选择要上传的文件";
        public const string FileTypeError = "不允放上传此类文件";
        public const string FileSizeError = "文件大小超出限制";
        public const string NotEnoughCoin = "你的论坛金币不足";
        /// <summary>
        /// Upload write failures that name the upload_face and upload_file folders as lacking write
        /// permission.
        /// </summary>
        public const string FileWriteError = "写入文件出错,upload_face文件夹没有写入权限";
        public const string FileWriteError1 = "写入文件出错,upload_file文件夹没有写入权限,请与服务器管理人员联系";
        public const string UploadOK = "上传成功";
        public const string PicType = "图片文件";
        public const string OtherType = "其它类型";
        /// <summary>
        /// UploadMsg and UploadMsg1 form one sentence around a count: "you have uploaded today" + 3
        /// + "files, cannot upload more".
        /// </summary>
        public const string UploadMsg = "你今天已经上传了";
        public const string UploadMsg1 = "个文件,不能再上传了";
        public const string NoSelectGroup = "请选择至少一个可查看用户组";
        public const string NoSelectVote = "请选择你要投票的项目";
        public const string RegError = "带星号的项目必须全部填写";
        public const string MaleTS = "我是帅哥";
        public const string FemaleTS = "我是美女";
        public const string Possition = "论坛位置";
        public const string Active = "活动时间";
        /// <summary>
        /// Two separate texts: one for a missing config.dat, and one for a config.dat that is empty
        /// or badly formatted.
        /// </summary>
        public const string ConfigError = "系统缺少 config.dat 文件，请与管理员联系";
        public const string ConfigError1 = "config.dat 文件内容为空或者数据格式不正确，请与管理员联系";
        public const string NoDownLoadRight = "你无权下载该附件";
        public const string NoFile = "文件不存在";
        public const string ForbiddenUpload = "论坛当前关闭上传功能";
        public const string UserUnConfirmed = "你的用户名需要审核，请等待审核通过";
        public const string BadWordErrorCode = "后台脏字过滤设置格式错误,请管理员检查后台设置";
        public const string AsBigBoard = "作为大版面";
        /// <summary>
        /// Messages for board hierarchy checks: a board cannot be its own parent, cannot be placed
        /// under one of its own sub-boards, and one that has sub-boards must have them deleted
        /// first.
        /// </summary>
        public const string NotSelfBoard = "所属论坛不为能自己本身";
        public const string NotChildBoard = "不能将版面分配到其下属版面中";
        public const string WithChild = "该版含有子版面,请先删除子版面";
        public const string WithChildBoard = "该版含有子版面";
        public const string Secret = "保密";
        /// <summary>
        /// Labels for batch actions on topics: delete, lock, unlock, hide, unhide and move.
        /// </summary>
        public const string PrentyDelete = "批量删除";
        public const string PrentyLock = "批量锁定";
        public const string PrentyDelLock = "批量解锁";
        public const string PrentyHide = "批量屏蔽";
        public const string PrentyDelHide = "批量解屏" ;
        public const string PrentyMove = "批量移动";
        /// <summary>
        /// Asks the user to add a skin first.
        /// </summary>
        public const string NoSkin = "请先添加皮肤";
        #endregion
    }
}
