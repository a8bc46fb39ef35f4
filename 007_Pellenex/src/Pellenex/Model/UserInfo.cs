/*
 * Holds one user's profile, counters, permissions and upload limits as a mutable Serializable
 * record. Every property is a direct read and write of a private field, so the class does no
 * validation, trimming or consistency check between related values, such as Pic against PicWidth
 * and PicHeight. Unset members stay at their defaults: 0 for ints, null for strings, false for
 * IsLock and DateTime.MinValue for the three times. No custom serialization is defined, so runtime
 * formatters save the private fields by name, and changing a field name breaks previously
 * serialized users.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类UserInfo
	/// </summary>
	[Serializable]
	public class UserInfo
	{
		private int _id;
		private string _name;
		/// <summary>
		/// Pass is stored and returned exactly as assigned; this class does not transform it, so
		/// whatever form a caller sets is what gets serialized with the object.
		/// </summary>
		private string _pass;
		private string _pic;
		private int _picwidth;
		private int _picheight;
		private string _web;
		private string _qq;
		private string _ts;
		private string _introduce;
		private string _mail;
		/// <summary>
		/// Coin, Point and the topic and reply counters are plain ints with no lower bound, so
		/// subtracting 1 from a value of 0 stores -1 without complaint.
		/// </summary>
		private int _coin;
		private int _reply;
		private int _topic;
		private string _question;
		private string _answer;
		private string _sex;
		private string _level;
		private string _sign;
		private int _point;
		private int _topicdel;
		private int _replydel;
		private int _goodtopic;
		private string _logip;
		private int _uploadnum;
		private DateTime _uploadtime;
		private DateTime _logtime;
		private bool _islock;
		/// <summary>
		/// Favorite and Friend are single strings, so this class holds no collection for them and
		/// does no splitting or parsing.
		/// </summary>
		private string _favorite;
		private string _friend;
		private DateTime _regtime;
		private string _power;
		/// <summary>
		/// The upload limits and the edit and delete day counts are stored as given; nothing here
		/// compares UploadNum with AllowUploadNum or applies the day values to any time.
		/// </summary>
		private int _allowuploadnum;
		private int _allowuploadsize;
		private int _topiceditday;
		private int _replyeditday;
		private int _topicdelday;
		private int _replydelday;
		private int _groupid;
		private int _grouptype;
		/// <summary>
		/// IsConfirm is an int, not a bool, so values other than 0 and 1 are kept unchanged.
		/// </summary>
		private int _isconfirm;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string Pass
		{
			set{ _pass=value;}
			get{return _pass;}
		}
		public string Pic
		{
			set{ _pic=value;}
			get{return _pic;}
		}
		public int PicWidth
		{
			set{ _picwidth=value;}
			get{return _picwidth;}
		}
		public int PicHeight
		{
			set{ _picheight=value;}
			get{return _picheight;}
		}
		public string Web
		{
			set{ _web=value;}
			get{return _web;}
		}
		public string QQ
		{
			set{ _qq=value;}
			get{return _qq;}
		}
		public string Ts
		{
			set{ _ts=value;}
			get{return _ts;}
		}
		public string Introduce
		{
			set{ _introduce=value;}
			get{return _introduce;}
		}
		public string Mail
		{
			set{ _mail=value;}
			get{return _mail;}
		}
		public int Coin
		{
			set{ _coin=value;}
			get{return _coin;}
		}
		public int Reply
		{
			set{ _reply=value;}
			get{return _reply;}
		}
		public int Topic
		{
			set{ _topic=value;}
			get{return _topic;}
		}
		public string Question
		{
			set{ _question=value;}
			get{return _question;}
		}
		public string Answer
		{
			set{ _answer=value;}
			get{return _answer;}
		}
		public string Sex
		{
			set{ _sex=value;}
			get{return _sex;}
		}
		public string Level
		{
			set{ _level=value;}
			get{return _level;}
		}
		public string Sign
		{
			set{ _sign=value;}
			get{return _sign;}
		}
		public int Point
		{
			set{ _point=value;}
			get{return _point;}
		}
		public int TopicDel
		{
			set{ _topicdel=value;}
			get{return _topicdel;}
		}
		public int ReplyDel
		{
			set{ _replydel=value;}
			get{return _replydel;}
		}
		public int GoodTopic
		{
			set{ _goodtopic=value;}
			get{return _goodtopic;}
		}
		public string LogIP
		{
			set{ _logip=value;}
			get{return _logip;}
		}
		public int UploadNum
		{
			set{ _uploadnum=value;}
			get{return _uploadnum;}
		}
		public DateTime UploadTime
		{
			set{ _uploadtime=value;}
			get{return _uploadtime;}
		}
		public DateTime LogTime
		{
			set{ _logtime=value;}
			get{return _logtime;}
		}
		public bool IsLock
		{
			set{ _islock=value;}
			get{return _islock;}
		}
		public string Favorite
		{
			set{ _favorite=value;}
			get{return _favorite;}
		}
		public string Friend
		{
			set{ _friend=value;}
			get{return _friend;}
		}
		public DateTime RegTime
		{
			set{ _regtime=value;}
			get{return _regtime;}
		}
		public string Power
		{
			set{ _power=value;}
			get{return _power;}
		}
		public int AllowUploadNum
		{
			set{ _allowuploadnum=value;}
			get{return _allowuploadnum;}
		}
		public int AllowUploadSize
		{
			set{ _allowuploadsize=value;}
			get{return _allowuploadsize;}
		}
		public int TopicEditDay
		{
			set{ _topiceditday=value;}
			get{return _topiceditday;}
		}
		public int ReplyEditDay
		{
			set{ _replyeditday=value;}
			get{return _replyeditday;}
		}
		public int TopicDelDay
		{
			set{ _topicdelday=value;}
			get{return _topicdelday;}
		}
		public int ReplyDelDay
		{
			set{ _replydelday=value;}
			get{return _replydelday;}
		}
		public int GroupID
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}
		public int GroupType
		{
			set{ _grouptype=value;}
			get{return _grouptype;}
		}
		public int IsConfirm
		{
			set{ _isconfirm=value;}
			get{return _isconfirm;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public UserInfo()
		{			
		}
	}
}
