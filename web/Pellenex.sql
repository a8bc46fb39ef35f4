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
