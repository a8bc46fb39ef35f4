-- Pellenex forum database (SQLite stand-in for the original Access/Jet file).
-- Build: sqlite3 web/App_Data/Pellenex.db < web/Pellenex.sql
-- Types: AutoNumber -> INTEGER PRIMARY KEY AUTOINCREMENT, Long -> INTEGER, Yes/No -> BIT (0/1),
-- Date/Time -> DATETIME ('yyyy-MM-dd HH:mm:ss'), Text/Memo -> TEXT COLLATE NOCASE (Jet compares text case-insensitively).
-- DEFAULTs only where a DAL INSERT omits a column that a later read needs non-NULL.
BEGIN;

-- Forum settings: exactly one row, ID=1 (PublicDAL.Refresh_Cache reads the 64 columns below)
CREATE TABLE Pellenex_Config (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  New_User TEXT COLLATE NOCASE,
  Total_User INTEGER, User_Boy INTEGER, User_Girl INTEGER,
  Today_Topic INTEGER, Today_Reply INTEGER, Total_Topic INTEGER, Total_Reply INTEGER,
  Bbs_Name TEXT COLLATE NOCASE, Bbs_Rule TEXT COLLATE NOCASE,
  Bad_Word TEXT COLLATE NOCASE, Forbidden_IP TEXT COLLATE NOCASE,
  Is_UserList BIT, Is_UserReg BIT,
  Model_Name TEXT COLLATE NOCASE, ModelID INTEGER,
  Skin_Name TEXT COLLATE NOCASE, SkinID INTEGER, Style_Path TEXT COLLATE NOCASE,
  Refresh_Time INTEGER,                                   -- minutes before an online row is purged
  Face_UploadCoin INTEGER, Face_UploadSize INTEGER,       -- coins per avatar upload, KB
  Login_Coin INTEGER, Login_Point INTEGER, Topic_Coin INTEGER, Topic_Point INTEGER,
  Reply_Coin INTEGER, Reply_Point INTEGER, Topic_GoodCoin INTEGER, Topic_GoodPoint INTEGER,
  Topic_DelCoin INTEGER, Topic_DelPoint INTEGER, Reply_DelCoin INTEGER, Reply_DelPoint INTEGER,
  Active_Time DATETIME, Hightest_Num INTEGER, Hightest_Time DATETIME,
  Max_PicHeight INTEGER, Max_PicWidth INTEGER,
  Boy_Pic TEXT COLLATE NOCASE, Girl_Pic TEXT COLLATE NOCASE,
  Reg_Coin INTEGER, Reg_Point INTEGER,
  Admin_Pic TEXT COLLATE NOCASE, SuperMaster_Pic TEXT COLLATE NOCASE, Master_Pic TEXT COLLATE NOCASE,
  Honour_Pic TEXT COLLATE NOCASE, Reg_Pic TEXT COLLATE NOCASE, Other_Pic TEXT COLLATE NOCASE, Guest_Pic TEXT COLLATE NOCASE,
  Pic_Width INTEGER, Pic_Height INTEGER, Pic_PerLine INTEGER, Face_PerLine INTEGER,
  Topic_PerTime INTEGER, Reply_PerTime INTEGER,           -- seconds between two posts of one session
  Admin_Path TEXT COLLATE NOCASE,
  Is_Open BIT,
  Topic_Time INTEGER, Reply_Time INTEGER,                 -- minutes a new member waits before posting
  Allow_Upload INTEGER, User_NeedConfirm INTEGER,         -- 0/1, read with Convert.ToInt32 (not Yes/No)
  Upload_Face TEXT COLLATE NOCASE, Upload_File TEXT COLLATE NOCASE
);

-- Template sets (29 Memo columns split on |n| markers by PublicDAL.Refresh_Template)
CREATE TABLE Pellenex_Model (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Model_Name TEXT COLLATE NOCASE,
  Pellenex_Top TEXT COLLATE NOCASE, Pellenex_Foot TEXT COLLATE NOCASE, Pellenex_Index TEXT COLLATE NOCASE,
  Pellenex_Board TEXT COLLATE NOCASE, Pellenex_Topic TEXT COLLATE NOCASE, Pellenex_UserReg TEXT COLLATE NOCASE,
  Pellenex_UserLogin TEXT COLLATE NOCASE, Pellenex_UserModify TEXT COLLATE NOCASE, Pellenex_BbsSearch TEXT COLLATE NOCASE,
  Pellenex_BbsSearchResult TEXT COLLATE NOCASE, Pellenex_BbsTopic TEXT COLLATE NOCASE, Pellenex_BbsUser TEXT COLLATE NOCASE,
  Pellenex_UserMsgRead TEXT COLLATE NOCASE, Pellenex_UserMsg TEXT COLLATE NOCASE, Pellenex_UserMsgSend TEXT COLLATE NOCASE,
  Pellenex_ReplyEdit TEXT COLLATE NOCASE, Pellenex_TopicAdd TEXT COLLATE NOCASE, Pellenex_TopicEdit TEXT COLLATE NOCASE,
  Pellenex_UserFavorite TEXT COLLATE NOCASE, Pellenex_UserInfo TEXT COLLATE NOCASE, Pellenex_UserOnline TEXT COLLATE NOCASE,
  Pellenex_UserTopic TEXT COLLATE NOCASE, Pellenex_UserFriend TEXT COLLATE NOCASE, Pellenex_UserProtocol TEXT COLLATE NOCASE,
  Pellenex_Err TEXT COLLATE NOCASE, Pellenex_Reply TEXT COLLATE NOCASE, Pellenex_BoardLog TEXT COLLATE NOCASE,
  Pellenex_BoardConfirm TEXT COLLATE NOCASE, Pellenex_BoardManage TEXT COLLATE NOCASE
);

CREATE TABLE Pellenex_Skin (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Skin_ModelID INTEGER, Skin_Name TEXT COLLATE NOCASE, Skin_Path TEXT COLLATE NOCASE
);

-- Boards: ID given by the code (Max(ID)+1); FatherPath '|' for a category, '|1|5|' below
CREATE TABLE Pellenex_Board (
  ID INTEGER PRIMARY KEY,
  Board_FatherID INTEGER, Board_FatherPath TEXT COLLATE NOCASE, Board_Depth INTEGER, Board_RootID INTEGER,
  Board_ChildNum INTEGER, Board_Order INTEGER,
  Board_Title TEXT COLLATE NOCASE, Board_TitleColor TEXT COLLATE NOCASE, Board_Rule TEXT COLLATE NOCASE,
  Board_Face TEXT COLLATE NOCASE, Board_Content TEXT COLLATE NOCASE, Board_Master TEXT COLLATE NOCASE,
  Board_IsLock BIT, Board_State TEXT COLLATE NOCASE, Board_AddTime DATETIME, Board_ActiveTime DATETIME,
  Board_NeedConfirm INTEGER, Board_ChildOrderType INTEGER, Board_ChildLineNum INTEGER, Board_AllowTopic INTEGER,
  Board_TopicPerPage INTEGER, Board_ReplyPerPage INTEGER, Board_ActiveBoardID INTEGER, Board_TopicCount INTEGER,
  -- not in AdminBoardAddDAL.Add's INSERT, read by Refresh_BoardCache
  Board_ActiveTopicID INTEGER DEFAULT 0,
  Board_ActiveTopicTitle TEXT COLLATE NOCASE DEFAULT '',
  Board_ActiveUser TEXT COLLATE NOCASE DEFAULT '',
  Board_TodayTopic INTEGER DEFAULT 0, Board_TodayReply INTEGER DEFAULT 0,
  Board_TotalTopic INTEGER DEFAULT 0, Board_TotalReply INTEGER DEFAULT 0
);

-- User groups. Group_Type 1 system, 2 rank by points, 3 custom. ID 5 is the guest group (hard-coded).
-- Power format: |p|p|...|x|UploadNum|UploadSizeKB|TopicEditDays|ReplyEditDays|TopicDelDays|ReplyDelDays|
CREATE TABLE Pellenex_Group (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Group_Name TEXT COLLATE NOCASE, Group_Power TEXT COLLATE NOCASE,
  Group_Type INTEGER, Group_Order INTEGER,
  Group_Point INTEGER DEFAULT 0,                          -- AdminGroupAddDAL omits it, AdminGroupDAL reads GetInt32
  Group_Color TEXT COLLATE NOCASE
);

-- Board x group rights (spelling as in the code)
CREATE TABLE Pellenex_Permision (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Permision_BoardID INTEGER, Permision_GroupID INTEGER, Permision_GroupName TEXT COLLATE NOCASE,
  Permision_Power TEXT COLLATE NOCASE, Permision_GroupType INTEGER,
  Permision_GroupOrder INTEGER DEFAULT 0,                 -- AdminRegGroupAddDAL omits it; PermisionInfo.GroupOrder is int
  Permision_Type INTEGER                                  -- 1 copied from group, 2 custom
);

CREATE TABLE Pellenex_User (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  User_Name TEXT COLLATE NOCASE, User_Pass TEXT COLLATE NOCASE,
  User_Question TEXT COLLATE NOCASE, User_Answer TEXT COLLATE NOCASE,
  User_Mail TEXT COLLATE NOCASE, User_Sex TEXT COLLATE NOCASE, User_QQ TEXT COLLATE NOCASE, User_Web TEXT COLLATE NOCASE,
  User_Pic TEXT COLLATE NOCASE, User_Ts TEXT COLLATE NOCASE, User_LogIP TEXT COLLATE NOCASE, User_Level TEXT COLLATE NOCASE,
  User_LogTime DATETIME, User_RegTime DATETIME,
  User_PicWidth INTEGER, User_PicHeight INTEGER, User_Coin INTEGER, User_Reply INTEGER, User_Topic INTEGER,
  User_Point INTEGER, User_TopicDel INTEGER, User_ReplyDel INTEGER,
  User_Favorite TEXT COLLATE NOCASE, User_Friend TEXT COLLATE NOCASE, -- comma-separated topic / user IDs
  User_UploadTime DATETIME, User_GoodTopic INTEGER, User_UploadNum INTEGER,
  User_IsLock BIT, User_GroupID INTEGER, User_GroupType INTEGER, User_IsConfirm INTEGER,
  User_Sign TEXT COLLATE NOCASE
);

CREATE TABLE Pellenex_Topic (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Topic_BoardID INTEGER, Topic_Title TEXT COLLATE NOCASE,
  Topic_TitleColor TEXT COLLATE NOCASE DEFAULT '',        -- omitted by the vote-topic INSERT
  Topic_AddUser TEXT COLLATE NOCASE, Topic_AddUserID INTEGER, Topic_IP TEXT COLLATE NOCASE,
  Topic_AddTime DATETIME, Topic_LastReplyUser TEXT COLLATE NOCASE, Topic_LastReplyTime DATETIME,
  Topic_EditUser TEXT COLLATE NOCASE, Topic_EditTime DATETIME,
  Topic_VoteNum INTEGER, Topic_Mode INTEGER, Topic_Active INTEGER, Topic_Click INTEGER, Topic_Reply INTEGER,
  Topic_IsTop BIT, Topic_IsLock BIT,
  Topic_IsHide BIT DEFAULT 0, Topic_IsGood BIT DEFAULT 0, -- omitted by both topic INSERTs
  Topic_IsConfirm INTEGER, Topic_IsDel INTEGER,
  Topic_Coin INTEGER DEFAULT 0,                           -- omitted by the vote-topic INSERT
  Topic_Table INTEGER                                     -- N of Pellenex_ReplyN
);

-- Topic body, 1:1 with Pellenex_Topic (ID = topic ID, given by the code)
CREATE TABLE Pellenex_Content (
  ID INTEGER PRIMARY KEY,
  Topic_BoardID INTEGER, Topic_Content TEXT COLLATE NOCASE, Topic_State TEXT COLLATE NOCASE,
  Topic_ReplyUser TEXT COLLATE NOCASE, Topic_BuyUser TEXT COLLATE NOCASE
);

-- Registry of reply tables
CREATE TABLE Pellenex_Table (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Table_Order INTEGER, Table_Count INTEGER
);

-- Same shape as PublicDAL.AddNewTable's DDL for Pellenex_Reply2.. after translation
CREATE TABLE Pellenex_Reply1 (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Reply_BoardID INTEGER, Reply_TopicID INTEGER, Reply_Content TEXT COLLATE NOCASE,
  Reply_User TEXT COLLATE NOCASE, Reply_UserID INTEGER, Reply_EditUser TEXT COLLATE NOCASE,
  Reply_EditTime DATETIME, Reply_IP TEXT COLLATE NOCASE, Reply_IsHide BIT, Reply_Floor INTEGER,
  Reply_AddTime DATETIME, Reply_IsDel INTEGER
);

CREATE TABLE Pellenex_Vote (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Vote_BoardID INTEGER, Vote_Content TEXT COLLATE NOCASE, Vote_Vote TEXT COLLATE NOCASE,
  Vote_Click INTEGER, Vote_Type INTEGER, Vote_AddUser TEXT COLLATE NOCASE, Vote_AddTime DATETIME,
  Vote_Select TEXT COLLATE NOCASE DEFAULT '', Vote_User TEXT COLLATE NOCASE DEFAULT '' -- omitted by TopicAddDAL
);

CREATE TABLE Pellenex_Upload (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Upload_BoardID INTEGER, Upload_TopicID INTEGER, Upload_ReplyID INTEGER,
  Upload_FileName TEXT COLLATE NOCASE, Upload_FileSize INTEGER, Upload_User TEXT COLLATE NOCASE,
  Upload_Action TEXT COLLATE NOCASE, Upload_Type TEXT COLLATE NOCASE, Upload_AddTime DATETIME
);

CREATE TABLE Pellenex_UploadFace (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Upload_FileName TEXT COLLATE NOCASE, Upload_FileSize INTEGER, Upload_User TEXT COLLATE NOCASE, Upload_AddTime DATETIME
);

-- Avatar gallery
CREATE TABLE Pellenex_UserFace (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  UserFace_URL TEXT COLLATE NOCASE, UserFace_Order INTEGER
);

-- Smilies
CREATE TABLE Pellenex_Emot (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Emot_URL TEXT COLLATE NOCASE, Emot_Order INTEGER
);

-- Friend links (the code spells the column Link_Url and Link_URL; SQLite names are case-insensitive)
CREATE TABLE Pellenex_Link (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Link_Title TEXT COLLATE NOCASE, Link_Url TEXT COLLATE NOCASE, Link_Logo TEXT COLLATE NOCASE
);

CREATE TABLE Pellenex_Log (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Log_Type TEXT COLLATE NOCASE, Log_BoardID INTEGER, Log_TopicID INTEGER, Log_ReplyID INTEGER,
  Log_Title TEXT COLLATE NOCASE, Log_Content TEXT COLLATE NOCASE, Log_CoinNum INTEGER, Log_PointNum INTEGER,
  Log_DealUser TEXT COLLATE NOCASE, Log_User TEXT COLLATE NOCASE, Log_Reason TEXT COLLATE NOCASE, Log_AddTime DATETIME
);

-- Private messages; Msg_Read '未读'/'已读', Msg_Type 0 user / 1 system
CREATE TABLE Pellenex_Message (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Msg_From TEXT COLLATE NOCASE, Msg_To TEXT COLLATE NOCASE, Msg_Title TEXT COLLATE NOCASE,
  Msg_Content TEXT COLLATE NOCASE, Msg_Read TEXT COLLATE NOCASE, Msg_AddTime DATETIME,
  Msg_IsFromDel BIT DEFAULT 0, Msg_IsToDel BIT DEFAULT 0, -- omitted by UserMsgSendDAL, filtered with =False / =0
  Msg_Type INTEGER
);

-- Who is online; User_Order 1..7 (7 = guest)
CREATE TABLE Pellenex_Online (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  BoardID INTEGER, TopicID INTEGER, UserID INTEGER,
  User_Name TEXT COLLATE NOCASE, User_Pic TEXT COLLATE NOCASE, User_IP TEXT COLLATE NOCASE,
  User_ActiveTime DATETIME, Possition TEXT COLLATE NOCASE, Link TEXT COLLATE NOCASE,
  User_Order INTEGER, UserCode TEXT COLLATE NOCASE
);

-- ---------------------------------------------------------------- first-run rows

INSERT INTO Pellenex_Config (ID, New_User, Total_User, User_Boy, User_Girl,
  Today_Topic, Today_Reply, Total_Topic, Total_Reply, Bbs_Name, Bbs_Rule, Bad_Word, Forbidden_IP,
  Is_UserList, Is_UserReg, Model_Name, ModelID, Skin_Name, SkinID, Style_Path, Refresh_Time,
  Face_UploadCoin, Face_UploadSize, Login_Coin, Login_Point, Topic_Coin, Topic_Point, Reply_Coin, Reply_Point,
  Topic_GoodCoin, Topic_GoodPoint, Topic_DelCoin, Topic_DelPoint, Reply_DelCoin, Reply_DelPoint,
  Active_Time, Hightest_Num, Hightest_Time, Max_PicHeight, Max_PicWidth, Boy_Pic, Girl_Pic, Reg_Coin, Reg_Point,
  Admin_Pic, SuperMaster_Pic, Master_Pic, Honour_Pic, Reg_Pic, Other_Pic, Guest_Pic,
  Pic_Width, Pic_Height, Pic_PerLine, Face_PerLine, Topic_PerTime, Reply_PerTime, Admin_Path, Is_Open,
  Topic_Time, Reply_Time, Allow_Upload, User_NeedConfirm, Upload_Face, Upload_File)
VALUES (1, 'admin', 1, 1, 0,
  0, 0, 0, 0, '佩勒内克斯论坛', '欢迎光临佩勒内克斯论坛。请文明发言、遵守论坛规则。', '', '',
  1, 1, '默认模板', 1, '默认风格', 1, 'skin/default', 20,
  5, 100, 1, 1, 2, 2, 1, 1,
  -- the Del values are added to the author's coins/points (User_Coin=User_Coin+n), so they are negative
  5, 5, -2, -2, -1, -1,
  '2026-12-10 00:00:00', 0, '2026-12-10 00:00:00', 150, 150, 'images/boy.gif', 'images/girl.gif', 10, 10,
  'images/group_admin.gif', 'images/group_supermaster.gif', 'images/group_master.gif', 'images/group_honour.gif',
  'images/group_reg.gif', 'images/group_other.gif', 'images/group_guest.gif',
  100, 100, 8, 8, 10, 10, 'admin', 1,
  0, 0, 1, 0, 'upload_face', 'upload_file');

INSERT INTO Pellenex_Skin (ID, Skin_ModelID, Skin_Name, Skin_Path) VALUES (1, 1, '默认风格', 'skin/default');

INSERT INTO Pellenex_Table (ID, Table_Order, Table_Count) VALUES (1, 1, 0);

-- A first avatar gallery and emoticons: blank placeholder images in images/face/ and images/emot/
INSERT INTO Pellenex_UserFace (UserFace_URL, UserFace_Order) VALUES ('images/face/1.gif', 1), ('images/face/2.gif', 2), ('images/face/3.gif', 3);
INSERT INTO Pellenex_Emot (Emot_URL, Emot_Order) VALUES ('images/emot/1.gif', 1), ('images/emot/2.gif', 2), ('images/emot/3.gif', 3);

-- Groups. A member is in the first type-2 group whose Group_Point is ABOVE his points (UserLoginDAL),
-- registration takes the type-2 group with the lowest Group_Point (UserRegDAL): Group_Point is the
-- exclusive upper bound of a rank, and the last rank's is very high so the fallback to group 5 never fires.
-- PublicDAL.CheckCookies looks the rank up by Group_Point without filtering Group_Type: the system groups
-- get a Group_Point below any member's points so that a member with negative points never gets the
-- name '管理员' (which grants admin rights in the front end) on a cookie login.
INSERT INTO Pellenex_Group (ID, Group_Name, Group_Power, Group_Type, Group_Order, Group_Point, Group_Color) VALUES
 (1, '管理员',   '|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|35|36|37|38|39|40|100|x|20|2048|365|365|365|365|', 1, 1, -999999999, '#FF0000'),
 (2, '超级版主', '|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|35|36|37|38|39|40|x|20|2048|365|365|365|365|', 1, 2, -999999999, '#0000FF'),
 (3, '版主',     '|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|31|32|33|34|35|36|37|38|39|40|x|20|2048|365|365|365|365|', 1, 3, -999999999, '#008000'),
 (4, '论坛贵宾', '|1|2|3|4|5|7|8|9|10|11|12|13|14|15|16|17|18|35|36|37|40|x|20|2048|10|300|2|2|', 1, 4, -999999999, '#FF6600'),
 (5, '访客',     '|1|2|4|5|x|0|0|0|0|0|0|', 1, 5, -999999999, '#808080'),
 (6, '新手上路', '|1|2|4|5|7|8|9|10|11|12|13|15|16|17|18|40|x|5|500|10|300|2|2|', 2, 6, 100, '#000000'),
 (7, '中级会员', '|1|2|4|5|7|8|9|10|11|12|13|15|16|17|18|40|x|10|1000|10|300|2|2|', 2, 7, 1000, '#333399'),
 (8, '高级会员', '|1|2|4|5|7|8|9|10|11|12|13|15|16|17|18|40|x|20|2000|10|300|2|2|', 2, 8, 999999999, '#663399');

-- One category (ID 1) and one board under it (ID 2), as AdminBoardAddDAL.Add writes them
-- (Board_State = the group IDs chosen on the admin screen, Board_ActiveTime = added time - 1 day).
INSERT INTO Pellenex_Board (ID, Board_FatherID, Board_FatherPath, Board_Depth, Board_RootID, Board_ChildNum, Board_Order,
  Board_Title, Board_TitleColor, Board_Rule, Board_Face, Board_Content, Board_Master, Board_IsLock, Board_State,
  Board_AddTime, Board_ActiveTime, Board_NeedConfirm, Board_ChildOrderType, Board_ChildLineNum, Board_AllowTopic,
  Board_TopicPerPage, Board_ReplyPerPage, Board_ActiveBoardID, Board_TopicCount) VALUES
 (1, 0, '|', 0, 1, 1, 1, '默认分类', '', '', '', '', '', 0, '|1|2|3|4|5|6|7|8|',
  '2026-12-10 00:00:00', '2026-12-09 00:00:00', 0, 0, 1, 0, 20, 10, 0, 0),
 (2, 1, '|1|', 1, 1, 0, 2, '默认版面', '', '请文明发言。', '', '论坛的第一个版面。欢迎在这里发帖交流。', '', 0, '|1|2|3|4|5|6|7|8|',
  '2026-12-10 00:00:00', '2026-12-09 00:00:00', 0, 0, 1, 1, 20, 10, 0, 0);

-- Rights of every group (guest included) on both boards, copied from the group (Permision_Type 1)
INSERT INTO Pellenex_Permision (Permision_BoardID, Permision_GroupID, Permision_GroupName, Permision_Power,
  Permision_GroupType, Permision_GroupOrder, Permision_Type)
  SELECT B.ID, G.ID, G.Group_Name, G.Group_Power, G.Group_Type, G.Group_Order, 1
  FROM Pellenex_Board B, Pellenex_Group G ORDER BY B.ID, G.ID;

-- Administrator: admin / pellenex. Passwords and answers are stored as
-- FormsAuthentication MD5 (uppercase hex of UTF-8) characters 9-24, lower-cased: 'pellenex' -> 701ecc7c260a20b1.
INSERT INTO Pellenex_User (ID, User_Name, User_Pass, User_Question, User_Answer, User_Mail, User_Sex, User_QQ, User_Web,
  User_Pic, User_Ts, User_LogIP, User_Level, User_LogTime, User_RegTime, User_PicWidth, User_PicHeight,
  User_Coin, User_Reply, User_Topic, User_Point, User_TopicDel, User_ReplyDel, User_Favorite, User_Friend,
  User_UploadTime, User_GoodTopic, User_UploadNum, User_IsLock, User_GroupID, User_GroupType, User_IsConfirm, User_Sign)
VALUES (1, 'admin', '701ecc7c260a20b1', '管理员密码', '701ecc7c260a20b1', 'admin@example.com', '男', '', '',
  'images/boy.gif', '论坛管理员', '127.0.0.1', '管理员', '2026-12-10 00:00:00', '2026-12-10 00:00:00', 100, 100,
  10, 0, 0, 10, 0, 0, '', '',
  '2026-12-10 00:00:00', 0, 0, 0, 1, 1, 1, '');

COMMIT;
-- default template (Pellenex_Model ID 1)
-- Default template set (Pellenex_Model ID 1 = Pellenex_Config.ModelID), the plainest working form.
-- PublicDAL.Refresh_Template splits each column on |1|, |2|, ... into the sections Template.<Name><n>, and
-- the BLL replaces the {$...} placeholders in them (case-sensitive). One value per column, in the order listed.
-- The values hold no semicolon, so the statement survives a script split on semicolons.
INSERT INTO Pellenex_Model (ID, Model_Name, Pellenex_Top, Pellenex_Foot, Pellenex_Index, Pellenex_Board, Pellenex_Topic, Pellenex_UserReg, Pellenex_UserLogin, Pellenex_UserModify, Pellenex_BbsSearch, Pellenex_BbsSearchResult, Pellenex_BbsTopic, Pellenex_BbsUser, Pellenex_UserMsgRead, Pellenex_UserMsg, Pellenex_UserMsgSend, Pellenex_ReplyEdit, Pellenex_TopicAdd, Pellenex_TopicEdit, Pellenex_UserFavorite, Pellenex_UserInfo, Pellenex_UserOnline, Pellenex_UserTopic, Pellenex_UserFriend, Pellenex_UserProtocol, Pellenex_Err, Pellenex_Reply, Pellenex_BoardLog, Pellenex_BoardConfirm, Pellenex_BoardManage) VALUES (1, '默认模板',
'<a name=top></a><table class=Top width=100% cellspacing=0 cellpadding=4>
<tr><td>{$Login} <a href=User_Reg.aspx>注册</a> <a href=User_Logout.aspx>退出</a> {$Admin}</td><td align=right>风格: {$Pellenex_Skin}</td></tr>
<tr><td colspan=2><a href=Index.aspx>论坛首页</a> | <a href=Bbs_Topic.aspx?Action=New>最新贴子</a> <a href=Bbs_Topic.aspx?Action=Hot>热门贴子</a> <a href=Bbs_Topic.aspx?Action=Good>精华区</a> | <a href=Bbs_User.aspx?Action=New>新注册用户</a> <a href=Bbs_User.aspx?Action=Point>积分排行</a> <a href=Bbs_User.aspx?Action=Coin>金币排行</a> | <a href=Bbs_Search.aspx>搜索</a> | <a href=User_Online.aspx>在线用户</a> | <a href=Rss.aspx>RSS</a><br>
<a href=User_Modify.aspx>修改资料</a> | <a href=User_Msg.aspx?Action=Recieve>收件箱</a> <a href=User_Msg.aspx?Action=Send>发件箱</a> <a href="javascript:void(window.open(''User_MsgSend.aspx'',''MsgSend'',''width=460,height=360''))">发短信</a> | <a href=User_Favorite.aspx>我的收藏</a> | <a href=User_Friend.aspx>我的好友</a> | <a href=User_Topic.aspx>我的主题</a> | <a href=User_GetPass.aspx>忘记密码</a></td></tr></table>
',
'<div class=Foot><a href=Index.aspx>论坛首页</a> | <a href=Rss.aspx>RSS</a> | <a href=#top>返回顶部</a></div>
',
'<html><head><title>{$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<table class=Main width=100% cellspacing=1 cellpadding=4><tr class=Title><td>{$Bbs_Name}</td></tr>
<tr><td>公告: {$Bbs_Rule}</td></tr>
<tr><td>版面导航: {$Pellenex_Menu}</td></tr></table>
|1|<table class=Main width=100% cellspacing=1 cellpadding=4><tr><td width=110 align=center><img src="{$User_Pic}"></td><td>欢迎你: <a href=User_Info.aspx?Name={$User_Name}>{$User_Name}</a> 等级: {$User_Level} 注册时间: {$User_RegTime}<br>主题: {$User_Topic} 积分: {$User_Point} 金币: {$User_Coin}<br><a href=User_Msg.aspx?Action=Recieve>我的收件箱</a>: {$User_Msg}</td><td>新用户: <a href=User_Info.aspx?Name={$New_User}>{$New_User}</a> 用户总数: {$Total_User}<br>今日主题: {$Today_Topic} 今日回复: {$Today_Reply}<br>主题总数: {$Total_Topic} 回复总数: {$Total_Reply}</td></tr></table>
|2|<table class=Main width=100% cellspacing=1 cellpadding=4><tr><td>你还没有登录: <a href=User_Login.aspx>登录</a> | <a href=User_Reg.aspx>注册</a> | <a href=User_GetPass.aspx>忘记密码</a></td><td>新用户: <a href=User_Info.aspx?Name={$New_User}>{$New_User}</a> 用户总数: {$Total_User}<br>今日主题: {$Today_Topic} 今日回复: {$Today_Reply}<br>主题总数: {$Total_Topic} 回复总数: {$Total_Reply}</td></tr></table>
|3|<table class=Main width=100% cellspacing=1 cellpadding=4><tr><td>{$Bbs_Name} 版面列表</td><td align=right><img src={$Style_Path}/board_new.gif> 今日有新贴 <img src={$Style_Path}/board_normal.gif> 今日无新贴 <img src={$Style_Path}/board_lock.gif> 锁定版面</td></tr></table>
|4|<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td colspan=5><img src={$Style_Path}/board_normal.gif> <a href=Board.aspx?BoardID={$BigBoardID}>{$BigBoard_Name}</a></td></tr>
|5|<tr><td width=40 align=center><img src={$Board_Pic}></td><td><a href=Board.aspx?BoardID={$Board_ID}>{$Board_Title}</a> {$Board_Face}<br>{$Board_Content}</td><td width=150>主题: {$Board_TotalTopic} 回复: {$Board_TotalReply}<br>今日: {$Board_TodayPost} (主题 {$Board_TodayTopic} 回复 {$Board_TodayReply})</td><td width=200>最后发表: <a href=Topic.aspx?BoardID={$Board_ActiveBoardID}&TopicID={$Board_ActiveTopicID}>{$Board_ActiveTopic}</a> {$Board_ActiveUser} {$Board_ActiveTime}</td><td width=120>版主: {$Board_Master}</td></tr>
|6|<tr><td valign=top><img src={$Board_Pic}> <a href=Board.aspx?BoardID={$Board_ID}>{$Board_Title}</a> {$Board_Face}<br>{$Board_Content}<br>主题: {$Board_TotalTopic} 回复: {$Board_TotalReply} 今日: {$Board_TodayPost} (主题 {$Board_TodayTopic} 回复 {$Board_TodayReply})<br>最后发表: <a href=Topic.aspx?BoardID={$Board_ActiveBoardID}&TopicID={$Board_ActiveTopicID}>{$Board_ActiveTopic}</a> {$Board_ActiveUser} {$Board_ActiveTime}<br>版主: {$Board_Master}</td></tr>|7|</table><br>
|8|<table class=Main width=100% cellspacing=1 cellpadding=4><tr class=Title><td>在线情况</td></tr>
<tr><td>当前在线 {$Bbs_TotalOnline} 人 (会员 {$Bbs_OnlineReg} 访客 {$Bbs_OnlineGuest}) 最高在线 {$Bbs_HightestNum} 人 ({$Bbs_HightestTime}) <a href=User_Online.aspx>在线用户列表</a><br>
{$Admin_Pic} 管理员 {$SuperMaster_Pic} 超级版主 {$Master_Pic} 版主 {$Honour_Pic} 论坛贵宾 {$Reg_Pic} 注册用户 {$Other_Pic} 特殊用户组 {$Guest_Pic} 访客
{$Bbs_UserList}</td></tr>
<tr class=Title><td>友情链接</td></tr><tr><td>{$Bbs_Link}</td></tr>
<tr><td>你的IP: {$User_IP} 系统: {$User_OS} 浏览器: {$User_IE}</td></tr></table>
<div align=center>{$Pellenex_Foot}执行时间 {$RunTime} 秒 查询 {$QueryNum} 次</div>
</body></html>',
'<html><head><title>{$Board_Title} - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<script type="text/javascript">
{$Board_Menu}
function showmenu(e,m){document.getElementById(''SubMenu'').innerHTML=m}
</script>
<table class=Main width=100% cellspacing=1 cellpadding=4><tr><td><a href=Index.aspx>{$Bbs_Name}</a> - {$Board_Path}<span id=SubMenu></span></td><td align=right>{$User_Msg}</td></tr>
<tr><td colspan=2>版面导航: {$Pellenex_Menu}</td></tr></table>
|1|<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td>{$Board_Title}</td><td align=right>版主: {$Board_Master}</td></tr>
<tr><td colspan=2>版规: {$Board_Rule}</td></tr>
<tr><td colspan=2>主题 {$Board_TotalTopic} 回复 {$Board_TotalReply} 今日主题 {$Board_TodayTopic} 今日回复 {$Board_TodayReply} | 论坛在线 {$Bbs_Online} 人 本版在线 <a href=User_Online.aspx?BoardID={$BoardID}>{$Board_Online}</a> 人</td></tr>
<tr><td><a href=Topic_Add.aspx?BoardID={$BoardID}>发表新贴</a> | 发表 <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=2>投票贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=3>权限贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=4>金币购买贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=5>回复可见贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=6>颜色标题贴</a></td><td align=right><a href=Bbs_Topic.aspx?Action=Good&BoardID={$BoardID}>本版精华</a> | <a href=Board_Manage.aspx?BoardID={$BoardID}>版面管理</a> <a href=Board_Confirm.aspx?BoardID={$BoardID}>审核贴子</a> <a href=Board_Log.aspx?BoardID={$BoardID}>管理日志</a></td></tr></table>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=30>状态</td><td>主题 (共 {$Board_Topic} 篇)</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|2|<tr><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page}</td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|3|</table>
<table width=100%><tr><td>{$Board_Page}</td><td align=right>{$Board_Select}</td></tr>
<tr><td colspan=2><a href=Topic_Add.aspx?BoardID={$BoardID}>发表新贴</a> | <img src={$Style_Path}/topic_normal.gif> 普通 <img src={$Style_Path}/topic_hot.gif> 热门 <img src={$Style_Path}/topic_good.gif> 精华 <img src={$Style_Path}/topic_vote.gif> 投票 <img src={$Style_Path}/topic_lock.gif> 锁定 <img src={$Style_Path}/topic_top.gif> 固顶 <img src={$Style_Path}/topic_maintop.gif> 总固顶</td></tr></table>
|4|<div align=center>{$Pellenex_Foot}执行时间 {$RunTime} 秒 查询 {$QueryNum} 次</div>
</body></html>',
'<html><head><title>{$Topic_Title} - {$Board_Title} - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<script type="text/javascript">
{$Board_Menu}
function showmenu(e,m){document.getElementById(''SubMenu'').innerHTML=m}
</script>
<table class=Main width=100% cellspacing=1 cellpadding=4><tr><td><a href=Index.aspx>{$Bbs_Name}</a> - {$Board_Path}<span id=SubMenu></span></td><td align=right>{$User_Msg}</td></tr>
<tr><td colspan=2>版面导航: {$Pellenex_Menu}</td></tr></table>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td>{$Topic_Title} (人气 {$Topic_Click})</td><td align=right>版主: {$Board_Master}</td></tr>
<tr><td><a href=Topic_Add.aspx?BoardID={$BoardID}>发表新贴</a> <a href=Topic_Reply.aspx?BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>回复主题</a> <a href=User_Favorite.aspx?Action=Add&ID={$TopicID}>收藏</a></td><td align=right>管理: <a href=Topic_Edit.aspx?Action=Edit&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>编辑</a> <a href=Topic_Edit.aspx?Action=Del&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>删除</a> <a href=Topic_Edit.aspx?Action=Good&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>加精</a> <a href=Topic_Edit.aspx?Action=DelGood&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>解除精华</a> <a href=Topic_Edit.aspx?Action=Move&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>移动</a> <a href=Topic_Edit.aspx?Action=MainTop&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>总固顶</a> <a href=Topic_Edit.aspx?Action=Top&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>固顶</a> <a href=Topic_Edit.aspx?Action=DelTop&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>解除固顶</a> <a href=Topic_Edit.aspx?Action=Lock&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>锁定</a> <a href=Topic_Edit.aspx?Action=DelLock&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>解锁</a> <a href=Topic_Edit.aspx?Action=Hide&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>屏蔽</a> <a href=Topic_Edit.aspx?Action=DelHide&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>解除屏蔽</a></td></tr></table>
{$Topic_Vote}
|1|<table class=Post width=100% cellspacing=1 cellpadding=4>
<tr><td width=160 valign=top rowspan=2>{$Topic_ColorAddUser}<br><img src={$User_IsOnline}><br>{$User_Pic}<br>{$User_Ts}<br>等级: {$User_Level}<br>主题: {$User_Topic} 回复: {$User_Reply}<br>积分: {$User_Point} 金币: {$User_Coin}<br>注册: {$User_RegTime}</td><td valign=top><b>{$Topic_Title}</b> 楼主 发表于 {$Topic_AddTime}<hr>{$Topic_Content}<hr>{$User_Sign}<br>{$Pellenex_AD}</td></tr>
<tr><td><a href=User_Info.aspx?Name={$Topic_AddUser}>资料</a> <a href="javascript:void(window.open(''User_MsgSend.aspx?Name={$Topic_AddUser}'',''MsgSend'',''width=460,height=360''))">短信</a> <a href=User_Friend.aspx?Action=Add&Name={$Topic_AddUser}>加为好友</a> <a href="{$User_Web}" target=_blank>主页</a> <a href="mailto:{$User_Mail}">邮件</a> QQ: {$User_QQ} | <a href=Topic_Edit.aspx?Action=Edit&BoardID={$BoardID}&TopicID={$TopicID}>编辑</a> <a href=Topic_Edit.aspx?Action=Del&BoardID={$BoardID}&TopicID={$TopicID}>删除</a></td></tr></table>
|2|<table class=Post width=100% cellspacing=1 cellpadding=4>
<tr><td width=160 valign=top rowspan=2>{$Reply_ColorUser}<br><img src={$User_IsOnline}><br>{$User_Pic}<br>{$User_Ts}<br>等级: {$User_Level}<br>主题: {$User_Topic} 回复: {$User_Reply}<br>积分: {$User_Point} 金币: {$User_Coin}<br>注册: {$User_RegTime}</td><td valign=top>第 {$Reply_Floor} 楼 发表于 {$Reply_AddTime}<hr>{$Reply_Content}<hr>{$User_Sign}<br>{$Pellenex_AD}</td></tr>
<tr><td><a href=User_Info.aspx?Name={$Reply_User}>资料</a> <a href="javascript:void(window.open(''User_MsgSend.aspx?Name={$Reply_User}'',''MsgSend'',''width=460,height=360''))">短信</a> <a href=User_Friend.aspx?Action=Add&Name={$Reply_User}>加为好友</a> <a href="{$User_Web}" target=_blank>主页</a> <a href="mailto:{$User_Mail}">邮件</a> QQ: {$User_QQ} | <a href=Reply_Edit.aspx?Action=Edit&ID={$ReplyID}&BoardID={$BoardID}&TopicID={$TopicID}>编辑</a> <a href=Reply_Edit.aspx?Action=Del&ID={$ReplyID}&BoardID={$BoardID}&TopicID={$TopicID}>删除</a> <a href=Reply_Edit.aspx?Action=Hide&ID={$ReplyID}&BoardID={$BoardID}&TopicID={$TopicID}>屏蔽</a> <a href=Reply_Edit.aspx?Action=DelHide&ID={$ReplyID}&BoardID={$BoardID}&TopicID={$TopicID}>解除屏蔽</a></td></tr></table>
|3|<br>
|4|<form method=post action="Topic_Reply.aspx?BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>快速回复: {$Topic_Title}</td></tr>
<tr><td valign=top width=160>内容<br>{$Bbs_Emot}</td><td><textarea name=Topic_Content id=Editor_Composition rows=12 cols=80></textarea><br>
<iframe src="File_Upload.aspx?BoardID={$BoardID}&TopicID={$TopicID}&ReplyID=0&Action=回复帖子" width=100% height=40 frameborder=0 scrolling=no></iframe></td></tr>
<tr><td></td><td><input type=submit value=发表回复></td></tr></table></form>
<script type="text/javascript">
var Editor=document.getElementById(''Editor_Composition'')
function dansin(u){Editor.value+=''[img]''+u+''[/img]''}
Editor.document={selection:{createRange:function(){return {pasteHTML:function(s){Editor.value+=s}}}}}
</script>
|5|<table width=100%><tr><td>{$Topic_Page}</td><td align=right>{$Board_Select}</td></tr></table>
<div align=center><a href=Board.aspx?BoardID={$BoardID}>返回版面</a> | <a href=Topic.aspx?BoardID={$BoardID}&TopicID={$TopicID}>刷新</a><br>{$Pellenex_Foot}执行时间 {$RunTime} 秒 查询 {$QueryNum} 次</div>
</body></html>',
'<html><head><title>注册新用户 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action=User_Reg.aspx?Action=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>注册新用户 (带*号的项目必须填写, 注册前请阅读<a href=User_Protocol.aspx>论坛协议</a>)</td></tr>
<tr><td width=120>用户名*</td><td><input type=text name=UserName size=20 maxlength=20> 2-20个字符</td></tr>
<tr><td>密码*</td><td><input type=password name=UserPass size=20></td></tr>
<tr><td>密码问题*</td><td><input type=text name=UserQuestion size=30></td></tr>
<tr><td>问题答案*</td><td><input type=text name=UserAnswer size=30></td></tr>
<tr><td>性别</td><td><input type=radio name=UserSex value=男 checked>男 <input type=radio name=UserSex value=女>女</td></tr>
<tr><td>邮箱</td><td><input type=text name=UserMail size=30></td></tr>
<tr><td>QQ</td><td><input type=text name=UserQQ size=20></td></tr>
<tr><td>主页</td><td><input type=text name=UserWeb size=40></td></tr>
<tr><td></td><td><input type=submit value=注册></td></tr></table></form>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>用户登录 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action=User_Login.aspx?Action=Login><input type=hidden name=URL value="{$URL}">
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>用户登录</td></tr>
<tr><td width=120>用户名</td><td><input type=text name=UserName size=20> <a href=User_Reg.aspx>注册</a></td></tr>
<tr><td>密码</td><td><input type=password name=UserPass size=20> <a href=User_GetPass.aspx>忘记密码</a></td></tr>
<tr><td>验证码</td><td><input type=text name=UserCode size=6> <img src=Show_Code.aspx alt=验证码></td></tr>
<tr><td>保存登录</td><td><select name=UserCookies><option value="" selected>不保存</option><option value=1>一天</option><option value=7>一周</option><option value=30>一月</option><option value=360>一年</option></select></td></tr>
<tr><td></td><td><input type=submit value=登录></td></tr></table></form>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>修改资料 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form name=modify method=post action=User_Modify.aspx?Action=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>修改个人资料: {$User_Name}</td></tr>
<tr><td width=120>新密码</td><td><input type=password name=UserPass size=20> 不修改请留空</td></tr>
<tr><td>密码问题</td><td><input type=text name=UserQuestion size=30 value="{$User_Question}"></td></tr>
<tr><td>问题答案</td><td><input type=text name=UserAnswer size=30> 不修改请留空</td></tr>
<tr><td>性别</td><td><input type=radio name=UserSex value=男 {$Boy_Checked}>男 <input type=radio name=UserSex value=女 {$Girl_Checked}>女</td></tr>
<tr><td>邮箱</td><td><input type=text name=UserMail size=30 value="{$User_Mail}"></td></tr>
<tr><td>QQ</td><td><input type=text name=UserQQ size=20 value="{$User_QQ}"></td></tr>
<tr><td>主页</td><td><input type=text name=UserWeb size=40 value="{$User_Web}"></td></tr>
<tr><td>头衔</td><td><input type=text name=UserTs size=20 maxlength=20 value="{$User_Ts}"></td></tr>
<tr><td valign=top>头像</td><td><img name=UserImage src="{$User_Pic}" width={$User_PicWidth} height={$User_PicHeight}><br>
地址 <input type=text name=UserPic size=40 value="{$User_Pic}"> 宽 <input type=text name=UserPicWidth size=4 value={$User_PicWidth}> 高 <input type=text name=UserPicHeight size=4 value={$User_PicHeight}> (最大 {$Max_PicWidth}x{$Max_PicHeight})<br>
<a href="javascript:void(window.open(''Face_Select.aspx'',''FaceSelect'',''width=520,height=420,scrollbars=yes''))">选择论坛头像</a><br>
上传头像 (需要 {$Face_UploadCoin} 金币):<br><iframe src=Face_Upload.aspx width=100% height=40 frameborder=0 scrolling=no></iframe></td></tr>
<tr><td>签名</td><td><textarea name=UserSign rows=4 cols=60>{$User_Sign}</textarea></td></tr>
<tr><td></td><td><input type=submit value=修改></td></tr></table></form>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>论坛搜索 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=get action=Bbs_SearchResult.aspx>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>论坛搜索</td></tr>
<tr><td width=120>关键字</td><td><input type=text name=KeyWord size=40></td></tr>
<tr><td>搜索方式</td><td><select name=SearchType><option value=0 selected>按标题</option><option value=1>按作者</option></select></td></tr>
<tr><td>搜索版面</td><td><select name=BoardID><option value=0 selected>所有版面</option>{$Board_List}</select></td></tr>
<tr><td></td><td><input type=submit value=搜索></td></tr></table></form>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>搜索结果 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<p><a href=Bbs_Search.aspx>重新搜索</a></p>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=30>状态</td><td>主题</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|1|<tr><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page} <a href=User_Favorite.aspx?Action=Add&ID={$ID}>收藏</a></td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|2|</table>
{$SearchResult_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>{$Title} - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<h3>{$Title}</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=30>状态</td><td>主题</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|1|<tr><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page} <a href=User_Favorite.aspx?Action=Add&ID={$ID}>收藏</a></td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|2|</table>
{$BbsTopic_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>{$Title} - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<h3>{$Title}</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td>ID</td><td>性别</td><td>用户名</td><td>主题</td><td>回复</td><td>积分</td><td>金币</td><td>注册时间</td><td>最后登录</td></tr>
|1|<tr><td>{$ID}</td><td>{$User_Sex}</td><td><a href=User_Info.aspx?Name={$User_Name}>{$User_Name}</a> <a href="javascript:void(window.open(''User_MsgSend.aspx?Name={$User_Name}'',''MsgSend'',''width=460,height=360''))">短信</a></td><td>{$User_Topic}</td><td>{$User_Reply}</td><td>{$User_Point}</td><td>{$User_Coin}</td><td>{$User_RegTime}</td><td>{$User_LogTime}</td></tr>
|2|</table>
{$BbsUser_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>{$Msg_Title}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=1>{$Msg_Title}</td></tr>
<tr><td>{$User_Type}: {$Msg_User}</td></tr>
<tr><td>{$Msg_Content}</td></tr>
<tr><td><a href="javascript:void(window.open(''User_MsgSend.aspx?Name={$Msg_User}'',''MsgSend'',''width=460,height=360''))">给 {$Msg_User} 发短信</a> | <a href=User_Msg.aspx?Action=Recieve>收件箱</a> <a href=User_Msg.aspx?Action=Send>发件箱</a></td></tr></table>
</body></html>',
'<html><head><title>{$Title} - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<p><a href=User_Msg.aspx?Action=Recieve>收件箱</a> | <a href=User_Msg.aspx?Action=Send>发件箱</a> | <a href="javascript:void(window.open(''User_MsgSend.aspx'',''MsgSend'',''width=460,height=360''))">发短信</a></p>
<form method=post action=User_Msg.aspx?Action=Del><input type=hidden name=Action value={$Action}>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=5>{$Title}</td></tr>
<tr class=Title><td width=40>选择</td><td width=50>状态</td><td>标题</td><td width=120>{$User_Type}</td><td width=160>时间</td></tr>
|1|<tr><td><input type=checkbox name=MsgSelect value={$ID}></td><td>{$Msg_Read}</td><td><a href=User_MsgRead.aspx?ID={$ID}&Action={$Action} target=_blank>{$Msg_Title}</a></td><td><a href=User_Info.aspx?Name={$Msg_User}>{$Msg_User}</a></td><td>{$Msg_AddTime}</td></tr>
|2|<tr><td colspan=5><input type=submit value=删除选中的短信></td></tr></table></form>
{$UserMsg_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>发短信</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
<form method=post action=User_MsgSend.aspx?Action=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>发短信</td></tr>
<tr><td width=80>收件人</td><td><input type=text name=Msg_To size=20 value="{$Msg_To}"></td></tr>
<tr><td>标题</td><td><input type=text name=Msg_Title size=40 maxlength=50></td></tr>
<tr><td>内容</td><td><textarea name=Msg_Content rows=8 cols=40></textarea></td></tr>
<tr><td></td><td><input type=submit value=发送></td></tr></table></form>
</body></html>',
'<html><head><title>编辑回复 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
|1|<form method=post action="Reply_Edit.aspx?Action=Edit&ID={$ReplyID}&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>编辑回复 <a href=Topic.aspx?BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>返回主题</a></td></tr>
<tr><td valign=top width=160>内容<br>{$Pellenex_Emot}</td><td><textarea name=Topic_Content id=Editor_Composition rows=12 cols=80>{$ReplyContent}</textarea><br>
<iframe src="File_Upload.aspx?BoardID={$BoardID}&TopicID={$TopicID}&ReplyID={$ReplyID}&Action=编辑回复" width=100% height=40 frameborder=0 scrolling=no></iframe></td></tr>
<tr><td></td><td><input type=submit value=保存></td></tr></table></form>
<script type="text/javascript">
var Editor=document.getElementById(''Editor_Composition'')
function dansin(u){Editor.value+=''[img]''+u+''[/img]''}
Editor.document={selection:{createRange:function(){return {pasteHTML:function(s){Editor.value+=s}}}}}
</script>
|2|<form method=post action="Reply_Edit.aspx?Action=Del&ID={$ReplyID}&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Del>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>删除回复 (作者 {$Reply_User}) <a href=Topic.aspx?BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>返回主题</a></td></tr>
<tr><td width=120>删除原因</td><td><input type=text name=DelReason size=50></td></tr>
<tr><td>作者金币</td><td>{$Reply_DelCoin}</td></tr>
<tr><td>作者积分</td><td>{$Reply_DelPoint}</td></tr>
<tr><td></td><td><input type=checkbox name=IsMsg value=ON checked>发短信通知作者</td></tr>
<tr><td></td><td><input type=submit value=删除></td></tr></table></form>
|3|{$Pellenex_Foot}
</body></html>',
'<html><head><title>发表新贴 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action="Topic_Add.aspx?BoardID={$BoardID}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>发表新贴 <a href=Board.aspx?BoardID={$BoardID}>返回版面</a></td></tr>
<tr><td width=160>贴子类型</td><td><select name=Topic_Type>{$Topic_Type}</select> 附加项: <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=2>投票贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=3>权限贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=4>金币购买贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=5>回复可见贴</a> <a href=Topic_Add.aspx?BoardID={$BoardID}&Action=6>颜色标题贴</a></td></tr>
<tr><td>标题</td><td><input type=text name=Topic_Title size=60 maxlength=50></td></tr>
|1|<tr><td>投票选项<br>(每行一项)</td><td><textarea name=Vote_Content rows=5 cols=50></textarea><br><input type=radio name=Vote_Type value=0 checked>单选 <input type=radio name=Vote_Type value=1>多选</td></tr>
|2|<tr><td>可查看用户组<br>(按住Ctrl多选)</td><td><select name=D2 multiple size=6>{$Group_List}</select></td></tr>
|3|<tr><td>标题颜色</td><td><input type=text name=Title_Color size=10 value=#FF0000></td></tr>
|4|<tr><td>购买所需金币</td><td><input type=text name=Topic_Coin size=10 value=1></td></tr>
|5|<tr><td valign=top width=160>内容<br>{$Bbs_Emot}</td><td><textarea name=Topic_Content id=Editor_Composition rows=12 cols=80></textarea><br>
<iframe src="File_Upload.aspx?BoardID={$BoardID}&TopicID=0&ReplyID=0&Action=发表主题" width=100% height=40 frameborder=0 scrolling=no></iframe></td></tr>
<tr><td></td><td><input type=submit value=发表></td></tr></table></form>
<script type="text/javascript">
var Editor=document.getElementById(''Editor_Composition'')
function dansin(u){Editor.value+=''[img]''+u+''[/img]''}
Editor.document={selection:{createRange:function(){return {pasteHTML:function(s){Editor.value+=s}}}}}
</script>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>管理主题 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<p><a href=Index.aspx>论坛首页</a> - <a href=Board.aspx?BoardID={$BoardID}>返回版面</a> - <a href=Topic.aspx?BoardID={$BoardID}&TopicID={$TopicID}>{$Topic_Title}</a></p>
|1|<form method=post action="Topic_Edit.aspx?Action=Edit&BoardID={$BoardID}&TopicID={$TopicID}"><input type=hidden name=Action value=Save><input type=hidden name=Topic_Type value={$Topic_Type}><input type=hidden name=Topic_State value="">
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>编辑主题 ({$Topic_TypeName})</td></tr>
<tr><td width=160>标题</td><td><input type=text name=Topic_Title size=60 maxlength=50 value="{$Topic_Title}"></td></tr>
|2|<tr><td>投票选项<br>(每行一项)</td><td><textarea name=Vote_Content rows=5 cols=50>{$Vote_Content}</textarea><br><select name=Vote_Type><option value={$Vote_Type} selected>类型不变</option><option value=0>单选</option><option value=1>多选</option></select></td></tr>
|3|<tr><td>可查看用户组<br>(按住Ctrl多选, 只保存选中的)</td><td>原有: <select name=D2 multiple size=6>{$Group_List1}</select> 增加: <select name=D2 multiple size=6>{$Group_List}</select></td></tr>
|4|<tr><td>标题颜色</td><td><input type=text name=Title_Color size=10 value="{$Title_Color}"></td></tr>
|5|<tr><td>购买所需金币</td><td><input type=text name=Topic_Coin size=10 value={$Topic_Coin}></td></tr>
|6|<tr><td valign=top width=160>内容<br>{$Pellenex_Emot}</td><td><textarea name=Topic_Content id=Editor_Composition rows=12 cols=80>{$Topic_Content}</textarea><br>
<iframe src="File_Upload.aspx?BoardID={$BoardID}&TopicID={$TopicID}&ReplyID=0&Action=编辑主题" width=100% height=40 frameborder=0 scrolling=no></iframe></td></tr>
<tr><td></td><td><input type=submit value=保存></td></tr></table></form>
<script type="text/javascript">
var Editor=document.getElementById(''Editor_Composition'')
function dansin(u){Editor.value+=''[img]''+u+''[/img]''}
Editor.document={selection:{createRange:function(){return {pasteHTML:function(s){Editor.value+=s}}}}}
</script>
|7|<form method=post action="Topic_Edit.aspx?Action=Del&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>删除主题: {$Topic_Title} (作者 {$Topic_AddUser})</td></tr>
<tr><td width=160>删除原因</td><td><input type=text name=DelReason size=50></td></tr>
<tr><td>作者金币</td><td>{$Topic_DelCoin}</td></tr>
<tr><td>作者积分</td><td>{$Topic_DelPoint}</td></tr>
<tr><td></td><td><input type=checkbox name=IsMsg value=ON checked>发短信通知作者</td></tr>
<tr><td></td><td><input type=submit value=删除></td></tr></table></form>
|8|<form method=post action="Topic_Edit.aspx?Action=Good&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>加精贴子: {$Topic_Title} (作者 {$Topic_AddUser})</td></tr>
<tr><td width=160>加精原因</td><td><input type=text name=GoodReason size=50></td></tr>
<tr><td>作者金币</td><td>{$Topic_GoodCoin}</td></tr>
<tr><td>作者积分</td><td>{$Topic_GoodPoint}</td></tr>
<tr><td></td><td><input type=checkbox name=IsMsg value=ON checked>发短信通知作者</td></tr>
<tr><td></td><td><input type=submit value=加精></td></tr></table></form>
|9|<form method=post action="Topic_Edit.aspx?Action=Move&BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>移动主题: {$Topic_Title}</td></tr>
<tr><td width=160>移动到</td><td><select name=Move_Board>{$Board_List}</select></td></tr>
<tr><td>移动原因</td><td><input type=text name=MoveReason size=50></td></tr>
<tr><td></td><td><input type=checkbox name=IsMsg value=ON checked>发短信通知作者</td></tr>
<tr><td></td><td><input type=submit value=移动></td></tr></table></form>
|10|{$Pellenex_Foot}
</body></html>',
'<html><head><title>我的收藏 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action=User_Favorite.aspx?Action=Del>
<h3>我的收藏</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=40>选择</td><td width=30>状态</td><td>主题</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|1|<tr><td><input type=checkbox name=TopicSelect value={$ID}></td><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page}</td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|2|<tr><td colspan=7><input type=submit value=删除选中的收藏></td></tr></table></form>
{$UserFavorite_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>{$User_Name} - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>用户资料: {$User_Name}</td></tr>
<tr><td width=120>性别</td><td>{$User_Sex}</td></tr>
<tr><td>等级</td><td>{$User_Level}</td></tr>
<tr><td>头衔</td><td>{$User_Ts}</td></tr>
<tr><td>邮箱</td><td>{$User_Mail}</td></tr>
<tr><td>QQ</td><td>{$User_QQ}</td></tr>
<tr><td>主页</td><td><a href="{$User_Web}" target=_blank>{$User_Web}</a></td></tr>
<tr><td>发贴</td><td>主题 {$User_Topic} 回复 {$User_Reply} 精华 {$User_GoodTopic} 被删主题 {$User_TopicDel} 被删回复 {$User_ReplyDel}</td></tr>
<tr><td>金币 / 积分</td><td>{$User_Coin} / {$User_Point}</td></tr>
<tr><td>注册时间</td><td>{$User_RegTime}</td></tr>
<tr><td>最后登录</td><td>{$User_LogTime}</td></tr>
<tr><td>签名</td><td>{$User_Sign}</td></tr>
<tr><td></td><td><a href=User_Topic.aspx?Name={$User_Name}>他发表的主题</a> | <a href="javascript:void(window.open(''User_MsgSend.aspx?Name={$User_Name}'',''MsgSend'',''width=460,height=360''))">发短信</a> | <a href=User_Friend.aspx?Action=Add&Name={$User_Name}>加为好友</a></td></tr></table>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>{$Board_Title}{$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=4>{$Title}</td></tr>
<tr class=Title><td>用户</td><td>论坛位置</td><td>活动时间</td><td>IP</td></tr>
|1|<tr><td>{$User_Name}</td><td><a href="{$User_Link}">{$User_Possition}</a></td><td>{$User_ActiveTime}</td><td>{$User_IP}</td></tr>
|2|</table>
{$UserOnline_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>{$User_Name} 发表的主题 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<h3>{$User_Name} 发表的主题</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=30>状态</td><td>主题</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|1|<tr><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page} <a href=User_Favorite.aspx?Action=Add&ID={$ID}>收藏</a></td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|2|</table>
{$UserTopic_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>我的好友 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action=User_Friend.aspx?Action=Del>
<h3>我的好友</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=40>选择</td><td>性别</td><td>用户名</td><td>主题</td><td>回复</td><td>积分</td><td>金币</td><td>注册时间</td><td>最后登录</td></tr>
|1|<tr><td><input type=checkbox name=FriendSelect value={$ID}></td><td>{$User_Sex}</td><td><a href=User_Info.aspx?Name={$User_Name}>{$User_Name}</a> <a href="javascript:void(window.open(''User_MsgSend.aspx?Name={$User_Name}'',''MsgSend'',''width=460,height=360''))">短信</a></td><td>{$User_Topic}</td><td>{$User_Reply}</td><td>{$User_Point}</td><td>{$User_Coin}</td><td>{$User_RegTime}</td><td>{$User_LogTime}</td></tr>
|2|<tr><td colspan=9><input type=submit value=删除选中的好友></td></tr></table></form>
{$UserFriend_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>论坛协议 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=1>{$Bbs_Name} 论坛协议</td></tr>
<tr><td>1. 遵守国家法律法规, 不发表违法、色情、暴力的内容。<br>
2. 不发表广告、不恶意灌水、尊重他人。<br>
3. 贴子由作者本人负责, 管理员和版主有权编辑、移动或删除违反规定的贴子。</td></tr>
<tr><td><a href=User_Reg.aspx>同意协议, 注册新用户</a></td></tr></table>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>论坛提示 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=1>论坛提示</td></tr>
<tr><td>{$Err_Msg}</td></tr>
<tr><td><a href=Index.aspx>论坛首页</a> | <a href=User_Login.aspx>登录</a></td></tr></table>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>回复主题 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action="Topic_Reply.aspx?BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}"><input type=hidden name=Action value=Save>
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=2>回复主题: <a href=Topic.aspx?BoardID={$BoardID}&TopicID={$TopicID}&Page={$CurrentPage}>{$Topic_Title}</a></td></tr>
<tr><td valign=top width=160>内容<br>{$Bbs_Emot}</td><td><textarea name=Topic_Content id=Editor_Composition rows=12 cols=80></textarea><br>
<iframe src="File_Upload.aspx?BoardID={$BoardID}&TopicID={$TopicID}&ReplyID=0&Action=回复帖子" width=100% height=40 frameborder=0 scrolling=no></iframe></td></tr>
<tr><td></td><td><input type=submit value=发表回复></td></tr></table></form>
<script type="text/javascript">
var Editor=document.getElementById(''Editor_Composition'')
function dansin(u){Editor.value+=''[img]''+u+''[/img]''}
Editor.document={selection:{createRange:function(){return {pasteHTML:function(s){Editor.value+=s}}}}}
</script>
{$Pellenex_Foot}
</body></html>',
'<html><head><title>管理日志 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<table class=Main width=100% cellspacing=1 cellpadding=4>
<tr class=Title><td colspan=7><a href=Board.aspx?BoardID={$BoardID}>{$Board_Title}</a> 管理日志</td></tr>
<tr class=Title><td>操作</td><td>对象</td><td>操作人</td><td>原因</td><td>金币</td><td>积分</td><td>时间</td></tr>
|1|<tr><td>{$Log_Type}</td><td>{$Log_DealUser}</td><td>{$Log_User}</td><td>{$Log_Reason}</td><td>{$Log_Coin}</td><td>{$Log_Point}</td><td>{$Log_AddTime}</td></tr>
|2|</table>
{$BoardLog_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>审核贴子 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action="Board_Confirm.aspx?BoardID={$BoardID}&Page={$Page}">
<h3><a href=Board.aspx?BoardID={$BoardID}>{$Board_Title}</a> 审核贴子</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=40>选择</td><td width=30>状态</td><td>主题</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|1|<tr><td><input type=checkbox name=TopicID value={$TopicID}></td><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page}</td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|2|<tr><td colspan=7><input type=radio name=Action value=confirm checked>通过审核 <input type=radio name=Action value=del>删除 <input type=submit value=执行></td></tr></table></form>
{$BoardConfirm_Page}
{$Pellenex_Foot}
</body></html>',
'<html><head><title>版面管理 - {$Bbs_Name}</title><link rel="stylesheet" href="{$Style_Path}/style.css"></head><body>
{$Pellenex_Top}
<form method=post action="Board_Manage.aspx?BoardID={$BoardID}&Page={$Page}">
<h3><a href=Board.aspx?BoardID={$BoardID}>{$Board_Title}</a> 版面管理</h3>
<table class=List width=100% cellspacing=1 cellpadding=3>
<tr class=Title><td width=40>选择</td><td width=30>状态</td><td>主题</td><td width=100>作者</td><td width=50>回复</td><td width=50>人气</td><td width=160>最后回复</td></tr>
|1|<tr><td><input type=checkbox name=TopicID value={$TopicID}></td><td align=center><img src={$Topic_Pic}></td><td>{$Topic_Title} {$Topic_Page}</td><td><a href=User_Info.aspx?Name={$Topic_AddUser}>{$Topic_AddUser}</a></td><td>{$Topic_Reply}</td><td>{$Topic_Click}</td><td>{$Topic_LastReplyTime}<br>{$Topic_LastReplyUser}</td></tr>
|2|<tr><td colspan=7><input type=radio name=Action value=lock checked>锁定 <input type=radio name=Action value=dellock>解锁 <input type=radio name=Action value=hide>屏蔽 <input type=radio name=Action value=delhide>解除屏蔽 <input type=radio name=Action value=del>删除 <input type=radio name=Action value=move>移动到 <select name=MoveID>{$Board_Select}</select> <input type=submit value=执行></td></tr></table></form>
{$BoardManage_Page}
{$Pellenex_Foot}
</body></html>');
