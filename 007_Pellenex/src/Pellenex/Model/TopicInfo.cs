/*
 * Holds one topic's data as a mutable record: every public property reads and writes its own
 * private field directly, with no validation, conversion or change notification. The class is
 * marked Serializable and defines no custom serialization, so runtime formatters write the private
 * fields by name, and renaming or removing a field breaks data serialized earlier. An instance
 * from the parameterless constructor has zero ints, false flags, null strings and
 * DateTime.MinValue times until a caller sets them.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类TopicInfo
	/// </summary>
	[Serializable]
	public class TopicInfo
	{
		private int _id;
		private int _boardid;
		/// <summary>
		/// Active, IsConfirm and IsDel are ints rather than bools, so any integer is accepted and
		/// kept as is; nothing here limits them to 0 and 1.
		/// </summary>
		private int _active;
		private string _title;
		private string _titlecolor;
		private string _content;
		private string _adduser;
		private int _adduserid;
		private int _click;
		private int _reply;
		private string _lastreplyuser;
		private DateTime _lastreplytime;
		private string _ip;
		private string _edituser;
		/// <summary>
		/// Unlike AddTime and LastReplyTime, the edit time is kept as a string, so no parsing or
		/// format check happens when it is set.
		/// </summary>
		private string _edittime;
		/// <summary>
		/// The four flags are independent bools, and setting one does not clear or check another.
		/// </summary>
		private bool _istop;
		private bool _islock;
		private bool _ishide;
		private bool _isgood;
		private int _mode;
		private string _state;
		private int _votenum;
		private DateTime _addtime;
		private string _replyuser;
		private string _buyuser;
		private int _coin;
		private int _isconfirm;
		private int _isdel;
		/// <summary>
		/// Table is a plain integer like the other counters, and this class gives it no range or
		/// meaning of its own.
		/// </summary>
		private int _table;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int BoardID
		{
			set{ _boardid=value;}
			get{return _boardid;}
		}
		public int Active
		{
			set{ _active=value;}
			get{return _active;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string TitleColor
		{
			set{ _titlecolor=value;}
			get{return _titlecolor;}
		}
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string AddUser
		{
			set{ _adduser=value;}
			get{return _adduser;}
		}
		public int AddUserID
		{
			set{ _adduserid=value;}
			get{return _adduserid;}
		}
		public int Click
		{
			set{ _click=value;}
			get{return _click;}
		}
		public int Reply
		{
			set{ _reply=value;}
			get{return _reply;}
		}
		public string LastReplyUser
		{
			set{ _lastreplyuser=value;}
			get{return _lastreplyuser;}
		}
		public DateTime LastReplyTime
		{
			set{ _lastreplytime=value;}
			get{return _lastreplytime;}
		}
		public string IP
		{
			set{ _ip=value;}
			get{return _ip;}
		}
		public string EditUser
		{
			set{ _edituser=value;}
			get{return _edituser;}
		}
		public string EditTime
		{
			set{ _edittime=value;}
			get{return _edittime;}
		}
		public bool IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}
		public bool IsLock
		{
			set{ _islock=value;}
			get{return _islock;}
		}
		public bool IsHide
		{
			set{ _ishide=value;}
			get{return _ishide;}
		}
		public bool IsGood
		{
			set{ _isgood=value;}
			get{return _isgood;}
		}
		public int Mode
		{
			set{ _mode=value;}
			get{return _mode;}
		}
		public string State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public int VoteNum
		{
			set{ _votenum=value;}
			get{return _votenum;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string ReplyUser
		{
			set{ _replyuser=value;}
			get{return _replyuser;}
		}
		public string BuyUser
		{
			set{ _buyuser=value;}
			get{return _buyuser;}
		}
		public int Coin
		{
			set{ _coin=value;}
			get{return _coin;}
		}
		public int IsConfirm
		{
			set{ _isconfirm=value;}
			get{return _isconfirm;}
		}
		public int IsDel
		{
			set{ _isdel=value;}
			get{return _isdel;}
		}
        public int Table
        {
            set { _table = value; }
            get { return _table; }
        }

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public TopicInfo()
		{			
		}
	}
}
