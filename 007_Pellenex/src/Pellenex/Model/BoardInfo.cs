using System;

namespace Pellenex.Model
{
	/// <summary>
	/// BoardInfo 总概说明。
	/// </summary>
	public class BoardInfo
	{
		/// <summary>
		/// Plain data holder. Every property reads or writes its backing field with no checks, so
		/// any int (including zero or negatives) and any string (including null) is kept as given.
		/// </summary>
		private int _id;
		private int _fatherid;
		private string _fatherpath;
		private int _depth;
		private int _rootid;
		/// <summary>
		/// ChildPath starts as an empty string, unlike every other string here. A fresh instance
		/// yields empty text for it, while the other string properties yield null until assigned.
		/// </summary>
		private string _childpath = string.Empty;
		private int _childnum;
		private int _order;
		private int _childordertype;
		private int _childlinenum;
		private string _master;
		private string _face;
		private string _title;
		private string _titlecolor;
		private string _content;
		private string _rule;
		private int _totaltopic;
		private int _totalreply;
		private int _todaytopic;
		private int _todayreply;
		private int _activetopicid;
		private int _activeboardid;
		private string _activetopictitle;
		private string _activeuser;
		/// <summary>
		/// ActiveTime and AddTime read as DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _activetime;
		/// <summary>
		/// IsLock is false on a new instance.
		/// </summary>
		private bool _islock;
		private string _state;
		/// <summary>
		/// NeedConfirm and AllowTopic are ints, not bools, and no range is enforced here.
		/// </summary>
		private int _needconfirm;
		private int _allowtopic;
		private DateTime _addtime;
		/// <summary>
		/// TopicPerPage and ReplyPerPage are stored as given, so a zero stays zero. Any code
		/// dividing by them must handle that itself.
		/// </summary>
		private int _topicperpage;
		private int _replyperpage;
		private int _topiccount;

		public int ID
		{
			get{ return _id;}
			set{ _id = value;}
		}
	
		public int FatherID
		{
			get{ return _fatherid;}
			set{ _fatherid = value;}
		}
	
		public string FatherPath
		{
			get{ return _fatherpath;}
			set{ _fatherpath = value;}
		}
	
		public int Depth
		{
			get{ return _depth;}
			set{ _depth = value;}
		}
	
		public int RootID
		{
			get{ return _rootid;}
			set{ _rootid = value;}
		}
	
		public string ChildPath
		{
			get{ return _childpath;}
			set{ _childpath = value;}
		}
	
		public int ChildNum
		{
			get{ return _childnum;}
			set{ _childnum = value;}
		}
	
		public int Order
		{
			get{ return _order;}
			set{ _order = value;}
		}
	
		public int ChildOrderType
		{
			get{ return _childordertype;}
			set{ _childordertype = value;}
		}
	
		public int ChildLineNum
		{
			get{ return _childlinenum;}
			set{ _childlinenum = value;}
		}
	
		public string Master
		{
			get{ return _master;}
			set{ _master = value;}
		}
	
		public string Face
		{
			get{ return _face;}
			set{ _face = value;}
		}
	
		public string Title
		{
			get{ return _title;}
			set{ _title = value;}
		}
	
		public string TitleColor
		{
			get{ return _titlecolor;}
			set{ _titlecolor = value;}
		}
	
		public string Content
		{
			get{ return _content;}
			set{ _content = value;}
		}
	
		public string Rule
		{
			get{ return _rule;}
			set{ _rule = value;}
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
	
		public int ActiveTopicID
		{
			get{ return _activetopicid;}
			set{ _activetopicid = value;}
		}
	
		public int ActiveBoardID
		{
			get{ return _activeboardid;}
			set{ _activeboardid = value;}
		}
	
		public string ActiveTopicTitle
		{
			get{ return _activetopictitle;}
			set{ _activetopictitle = value;}
		}
	
		public string ActiveUser
		{
			get{ return _activeuser;}
			set{ _activeuser = value;}
		}
	
		public DateTime ActiveTime
		{
			get{ return _activetime;}
			set{ _activetime = value;}
		}

		public bool IsLock
		{
			get{ return _islock;}
			set{ _islock = value;}
		}
	
		public string State
		{
			get{ return _state;}
			set{ _state = value;}
		}
	
		public int NeedConfirm
		{
			get{ return _needconfirm;}
			set{ _needconfirm = value;}
		}
	
		public int AllowTopic
		{
			get{ return _allowtopic;}
			set{ _allowtopic = value;}
		}
	
		public DateTime AddTime
		{
			get{ return _addtime;}
			set{ _addtime = value;}
		}
	
		public int TopicPerPage
		{
			get{ return _topicperpage;}
			set{ _topicperpage = value;}
		}
	
		public int ReplyPerPage
		{
			get{ return _replyperpage;}
			set{ _replyperpage = value;}
		}
	
		public int TopicCount
		{
			get{ return _topiccount;}
			set{ _topiccount = value;}
		}
	}
}
