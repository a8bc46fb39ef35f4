/*
 * Holds a log entry's values as a plain data object: the board, topic and reply ids it concerns,
 * title and content text, coin and point amounts, the users involved, a reason and the time it was
 * added. Every member is an unchecked get/set pair, so unset ids read as zero and AddTime as
 * DateTime.MinValue.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// LogInfo 总概说明。
	/// </summary>
	public class LogInfo
	{
		private int _id;
		/// <summary>
		/// Type is a string here, unlike the int Type in PermisionInfo and BoardPowerInfo, so
		/// values cannot pass between them without conversion.
		/// </summary>
		private string _type;
		private int _boardid;
		private int _topicid;
		private int _replyid;
		private string _title;
		private string _content;
		private int _coinnum;
		private int _pointnum;
		private string _dealuser;
		private string _user;
		private string _reason;
		private DateTime _addtime;

		public int ID
		{
			get{ return _id;}
			set{ _id = value;}
		}
	
		public string Type
		{
			get{ return _type;}
			set{ _type = value;}
		}
	
		public int BoardID
		{
			get{ return _boardid;}
			set{ _boardid = value;}
		}
	
		public int TopicID
		{
			get{ return _topicid;}
			set{ _topicid = value;}
		}
	
		public int ReplyID
		{
			get{ return _replyid;}
			set{ _replyid = value;}
		}
	
		public string Title
		{
			get{ return _title;}
			set{ _title = value;}
		}
	
		public string Content
		{
			get{ return _content;}
			set{ _content = value;}
		}
	
		public int CoinNum
		{
			get{ return _coinnum;}
			set{ _coinnum = value;}
		}
	
		public int PointNum
		{
			get{ return _pointnum;}
			set{ _pointnum = value;}
		}
	
		public string DealUser
		{
			get{ return _dealuser;}
			set{ _dealuser = value;}
		}
	
		public string User
		{
			get{ return _user;}
			set{ _user = value;}
		}
	
		public string Reason
		{
			get{ return _reason;}
			set{ _reason = value;}
		}
	
		public DateTime AddTime
		{
			get{ return _addtime;}
			set{ _addtime = value;}
		}
	}
}
