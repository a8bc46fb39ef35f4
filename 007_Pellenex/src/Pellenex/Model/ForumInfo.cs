/*
 * Gathers forum-wide settings and running statistics into one object of plain get/set properties
 * with no validation or derived values. Counters, coin and point amounts, and size and per-line
 * limits are ints; names, paths, word lists and picture references are strings; IsUserList,
 * IsUserReg and IsOpen are bools; ActiveTime and HightestTime are the only DateTime members.
 * Unassigned members keep C# defaults: null strings, zero ints, false bools and DateTime.MinValue,
 * so a consumer reading a partly filled instance sees those values rather than an error.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// ForumInfo 总概说明。
	/// </summary>
	public class ForumInfo
	{
		private int _id;
		private string _newuser;
		/// <summary>
		/// TotalUser, UserBoy and UserGirl are independent ints; nothing here keeps UserBoy plus
		/// UserGirl equal to TotalUser, so any such relation is up to whoever fills the object.
		/// </summary>
		private int _totaluser;
		private int _userboy;
		private int _usergirl;
		/// <summary>
		/// The daily counters and the total counters are set separately; no property here adds
		/// today's numbers into the totals.
		/// </summary>
		private int _todaytopic;
		private int _todayreply;
		private int _totaltopic;
		private int _totalreply; 
		private string _bbsname;
		private string _bbsrule;
		/// <summary>
		/// BadWord and ForbiddenIP are single strings, so any list they carry stays in whatever
		/// text form the caller stored; no splitting or matching happens in this class.
		/// </summary>
		private string _badword;
		private string _forbiddenip;
		private bool _isuserlist;
		private bool _isuserreg;
		private bool _isopen;
		/// <summary>
		/// Model and skin each appear as a name plus an int id held in separate fields, so changing
		/// one does not update its partner.
		/// </summary>
		private string _modelname;
		private int _modelid;
		private string _skinname;
		private int _skinid;
		private string _stylepath;
		private int _refreshtime;
		/// <summary>
		/// FaceUploadCoin and the coin and point fields from LoginCoin down to ReplyDelPoint are
		/// plain ints with no sign rule, so a negative amount set by a caller is kept as is.
		/// </summary>
		private int _faceuploadcoin;
		private int _faceuploadsize;
		private int _logincoin;
		private int _loginpoint;
		private int _topiccoin;
		private int _topicpoint;
		private int _replycoin;
		private int _replypoint;
		private int _topicgoodcoin;
		private int _topicgoodpoint;
		private int _topicdelcoin;
		private int _topicdelpoint;
		private int _replydelcoin;
		private int _replydelpoint;
		/// <summary>
		/// ActiveTime is DateTime.MinValue until assigned, so comparing against it before it is
		/// loaded treats it as earlier than any real time.
		/// </summary>
		private DateTime _activetime;
		/// <summary>
		/// HightestNum and HightestTime are separate fields; nothing here updates the time when the
		/// number changes, so keeping them in step falls to the caller.
		/// </summary>
		private int _hightestnum;
		private DateTime _hightesttime;
		/// <summary>
		/// MaxPicHeight and MaxPicWidth are ints kept apart from PicHeight and PicWidth further
		/// down; none of these is checked against another here.
		/// </summary>
		private int _maxpicheight;
		private int _maxpicwidth;
		/// <summary>
		/// BoyPic, GirlPic and the picture members from AdminPic to GuestPic are bare strings with
		/// no path handling in this class.
		/// </summary>
		private string _boypic;
		private string _girlpic;
		private int _regcoin;
		private int _regpoint;
		private string _adminpic;
		private string _supermasterpic;
		private string _masterpic;
		private string _honourpic;
		private string _regpic;
		private string _otherpic;
		private string _guestpic;
		private int _picperline;
		private int _faceperline;
		private int _topicpertime;
		private int _replypertime;
		private string _adminpath;
		/// <summary>
		/// TopicTime and ReplyTime are ints separate from TopicPerTime and ReplyPerTime; this class
		/// fixes no unit for any of them.
		/// </summary>
		private int _topictime;
		private int _replytime;
		private int _picheight;
		private int _picwidth;
		/// <summary>
		/// AllowUpload and UserNeedConfirm are ints, not bools like IsOpen, so any integer set is
		/// kept and no range is enforced.
		/// </summary>
		private int _allowupload;
		private int _userneedconfirm;
		
		/// <summary>
		/// UploadFile and UploadFace are plain strings like the other path members and stay null
		/// until assigned.
		/// </summary>
		private string _uploadfile;
		private string _uploadface;

		public int ID
		{
			get{ return _id;} 
			set{ _id = value;} 
		}

		public string NewUser
		{
			get{ return _newuser;} 
			set{ _newuser = value;} 
		}

		public int TotalUser
		{
			get{ return _totaluser;} 
			set{ _totaluser = value;} 
		}

		public int UserBoy
		{
			get{ return _userboy;} 
			set{ _userboy = value;} 
		}

		public int UserGirl
		{
			get{ return _usergirl;} 
			set{ _usergirl = value;} 
		}

		public int TodayTopic
		{
			get{ return _todaytopic;} 
			set{ _todaytopic = value;} 
		}

		public int TodayReply
		{
			get{ return _todayreply;} 
			set{ _todayreply = value;} 
		}

		public int TotalTopic
		{
			get{ return _totaltopic;} 
			set{ _totaltopic = value;} 
		}

		public int TotalReply
		{
			get{ return _totalreply;} 
			set{ _totalreply = value;} 
		}

		public string BbsName
		{
			get{ return _bbsname;} 
			set{ _bbsname = value;} 
		}

		public string BbsRule
		{
			get{ return _bbsrule;} 
			set{ _bbsrule = value;} 
		}

		public string BadWord
		{
			get{ return _badword;} 
			set{ _badword = value;} 
		}

		public string ForbiddenIP
		{
			get{ return _forbiddenip;} 
			set{ _forbiddenip = value;} 
		}

		public bool IsUserList
		{
			get{ return _isuserlist;} 
			set{ _isuserlist = value;} 
		}

		public bool IsUserReg
		{
			get{ return _isuserreg;} 
			set{ _isuserreg = value;} 
		}

		public bool IsOpen
		{
			get{ return _isopen;} 
			set{ _isopen = value;} 
		}

		public string ModelName
		{
			get{ return _modelname;} 
			set{ _modelname = value;} 
		}

		public int ModelID
		{
			get{ return _modelid;} 
			set{ _modelid = value;} 
		}

		public string SkinName
		{
			get{ return _skinname;} 
			set{ _skinname = value;} 
		}

		public int SkinID
		{
			get{ return _skinid;} 
			set{ _skinid = value;} 
		}

		public string StylePath
		{
			get{ return _stylepath;} 
			set{ _stylepath = value;} 
		}

		public int RefreshTime
		{
			get{ return _refreshtime;} 
			set{ _refreshtime = value;} 
		}

		public int FaceUploadCoin
		{
			get{ return _faceuploadcoin;} 
			set{ _faceuploadcoin = value;} 
		}

		public int FaceUploadSize
		{
			get{ return _faceuploadsize;} 
			set{ _faceuploadsize = value;} 
		}

		public int LoginCoin
		{
			get{ return _logincoin;} 
			set{ _logincoin = value;} 
		}

		public int LoginPoint
		{
			get{ return _loginpoint;} 
			set{ _loginpoint = value;} 
		}

		public int TopicCoin
		{
			get{ return _topiccoin;} 
			set{ _topiccoin = value;} 
		}

		public int TopicPoint
		{
			get{ return _topicpoint;} 
			set{ _topicpoint = value;} 
		}

		public int ReplyCoin
		{
			get{ return _replycoin;} 
			set{ _replycoin = value;} 
		}

		public int ReplyPoint
		{
			get{ return _replypoint;} 
			set{ _replypoint = value;} 
		}

		public int TopicGoodCoin
		{
			get{ return _topicgoodcoin;} 
			set{ _topicgoodcoin = value;} 
		}

		public int TopicGoodPoint
		{
			get{ return _topicgoodpoint;} 
			set{ _topicgoodpoint = value;} 
		}

		public int TopicDelCoin
		{
			get{ return _topicdelcoin;} 
			set{ _topicdelcoin = value;} 
		}

		public int TopicDelPoint
		{
			get{ return _topicdelpoint;} 
			set{ _topicdelpoint = value;} 
		}

		public int ReplyDelCoin
		{
			get{ return _replydelcoin;} 
			set{ _replydelcoin = value;} 
		}

		public int ReplyDelPoint
		{
			get{ return _replydelpoint;} 
			set{ _replydelpoint = value;} 
		}

		public DateTime ActiveTime
		{
			get{ return _activetime;} 
			set{ _activetime = value;} 
		}

		public int HightestNum
		{
			get{ return _hightestnum;} 
			set{ _hightestnum = value;} 
		}

		public DateTime HightestTime
		{
			get{ return _hightesttime;} 
			set{ _hightesttime = value;} 
		}

		public int MaxPicHeight
		{
			get{ return _maxpicheight;} 
			set{ _maxpicheight = value;} 
		}

		public int MaxPicWidth
		{
			get{ return _maxpicwidth;} 
			set{ _maxpicwidth = value;} 
		}

		public string BoyPic
		{
			get{ return _boypic;} 
			set{ _boypic = value;}
		}
	
		public string GirlPic
		{
			get{ return _girlpic;} 
			set{ _girlpic = value;} 
		}

		public int RegCoin
		{
			get{ return _regcoin;} 
			set{ _regcoin = value;} 
		}

		public int RegPoint
		{
			get{ return _regpoint;} 
			set{ _regpoint = value;} 
		}

		public string AdminPic
		{
			get{ return _adminpic;} 
			set{ _adminpic = value;} 
		}

		public string SuperMasterPic
		{
			get{ return _supermasterpic;} 
			set{ _supermasterpic = value;} 
		}

		public string MasterPic
		{
			get{ return _masterpic;} 
			set{ _masterpic = value;} 
		}

		public string HonourPic
		{
			get{ return _honourpic;} 
			set{ _honourpic = value;} 
		}

		public string RegPic
		{
			get{ return _regpic;} 
			set{ _regpic = value;} 
		}

		public string OtherPic
		{
			get{ return _otherpic;} 
			set{ _otherpic = value;} 
		}

		public string GuestPic
		{
			get{ return _guestpic;} 
			set{ _guestpic = value;} 
		}

		public int PicPerLine
		{
			get{ return _picperline;} 
			set{ _picperline = value;} 
		}

		public int FacePerLine
		{
			get{ return _faceperline;} 
			set{ _faceperline = value;} 
		}

		public int TopicPerTime
		{
			get{ return _topicpertime;} 
			set{ _topicpertime = value;} 
		}

		public int ReplyPerTime
		{
			get{ return _replypertime;} 
			set{ _replypertime = value;} 
		}

		public string AdminPath
		{
			get{ return _adminpath;} 
			set{ _adminpath = value;} 
		}

		public int TopicTime
		{
			get{ return _topictime;} 
			set{ _topictime = value;} 
		}

		public int ReplyTime
		{
			get{ return _replytime;} 
			set{ _replytime = value;} 
		}

		public int PicWidth
		{
			get{ return _picwidth;} 
			set{ _picwidth = value;} 
		}

		public int PicHeight
		{
			get{ return _picheight;} 
			set{ _picheight = value;} 
		}

		public int AllowUpload
		{
			get{ return _allowupload;} 
			set{ _allowupload = value;} 
		}

		public int UserNeedConfirm
		{
			get{ return _userneedconfirm;} 
			set{ _userneedconfirm = value;} 
		}
		public string UploadFace
		{
			get{ return _uploadface;} 
			set{ _uploadface = value;} 
		}

		public string UploadFile
		{
			get{ return _uploadfile;} 
			set{ _uploadfile = value;} 
		}
	}
}
