/*
 * Carries a user's profile and permission values as a flat set of get/set properties with no
 * logic, so whatever a caller assigns is returned unchanged. Counters such as Level, Topic, Reply,
 * Coin and Point are stored as strings, so any arithmetic on them needs parsing by the caller,
 * while the permission members reuse the types used in BoardPowerInfo. No base type is declared,
 * so moving values between the two classes takes one assignment per property.
 */
namespace Pellenex.Model
{
	/// <summary>
	/// CookiesInfo 总概说明。
	/// </summary>
	public class CookiesInfo
	{
		private string _name;
		/// <summary>
		/// Pass is stored exactly as given; this class does no hashing or encoding of it.
		/// </summary>
		private string _pass;
		private string _id;
		private string _sex;
		private string _level;
		private string _topic;
		private string _reply;
		private string _coin;
		private string _point;
		private string _pic;
		private string _regtime;
		private string _power;
		/// <summary>
		/// These six ints match six of BoardPowerInfo's ints by name and type, and read as zero
		/// when never assigned.
		/// </summary>
		private int _allowuploadnum;
		private int _allowuploadsize;
		private int _topiceditday;
		private int _replyeditday;
		private int _topicdelday;
		private int _replydelday;
		private int _groupid;
		private bool _islock;
		private int _grouptype;
		/// <summary>
		/// IsConfirm is an int rather than a bool like IsLock, so any integer set here is kept as
		/// is; nothing limits it to two values.
		/// </summary>
		private int _isconfirm;

		public string Name
		{
			get{ return _name; }
			set{ _name = value; }
		}
	
		public string Pass
		{
			get{ return _pass; }
			set{ _pass = value; }
		}
	
		public string ID
		{
			get{ return _id; }
			set{ _id = value; }
		}
	
		public string Sex
		{
			get{ return _sex; }
			set{ _sex = value; }
		}
	
		public string Level
		{
			get{ return _level; }
			set{ _level = value; }
		}
	
		public string Topic
		{
			get{ return _topic; }
			set{ _topic = value; }
		}
	
		public string Reply
		{
			get{ return _reply; }
			set{ _reply = value; }
		}
	
		public string Coin
		{
			get{ return _coin; }
			set{ _coin = value; }
		}
	
		public string Point
		{
			get{ return _point; }
			set{ _point = value; }
		}
	
		public string Pic
		{
			get{ return _pic; }
			set{ _pic = value; }
		}
	
		public string RegTime
		{
			get{ return _regtime; }
			set{ _regtime = value; }
		}
	
		public string Power
		{
			get{ return _power; }
			set{ _power = value; }
		}
	
		public int AllowUploadNum
		{
			get{ return _allowuploadnum;}
			set{ _allowuploadnum = value;}
		}
	
		public int AllowUploadSize
		{
			get{ return _allowuploadsize;}
			set{ _allowuploadsize = value;}
		}
	
		public int TopicEditDay
		{
			get{ return _topiceditday;}
			set{ _topiceditday = value;}
		}
	
		public int ReplyEditDay
		{
			get{ return _replyeditday;}
			set{ _replyeditday = value;}
		}
	
		public int TopicDelDay
		{
			get{ return _topicdelday;}
			set{ _topicdelday = value;}
		}
	
		public int ReplyDelDay
		{
			get{ return _replydelday;}
			set{ _replydelday = value;}
		}
	
		public int GroupID
		{
			get{ return _groupid;}
			set{ _groupid = value;}
		}

		public bool IsLock
		{
			get{ return _islock;}
			set{ _islock = value;}
		}
	
		public int GroupType
		{
			get{ return _grouptype;}
			set{ _grouptype = value;}
		}
	
		public int IsConfirm
		{
			get{ return _isconfirm;}
			set{ _isconfirm = value;}
		}
	}
}
