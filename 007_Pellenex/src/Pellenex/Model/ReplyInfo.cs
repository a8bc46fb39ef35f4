/*
 * Holds one reply's data: its board and topic ids, content, author name and user id, edit details,
 * floor, times and flags, as plain get/set properties with no logic. Unassigned members keep C#
 * defaults, so EditTime and AddTime read as DateTime.MinValue and ints as zero.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// ReplyInfo 总概说明。
	/// </summary>
	public class ReplyInfo
	{
		private int _id;
		private int _boardid;
		private int _topicid;
		private string _content;
		private string _user;
		private int _userid;
		private string _edituser;
		private DateTime _edittime;
		private string _ip;
		/// <summary>
		/// IsHide is a bool while IsDel is an int, so IsDel can carry any integer and this class
		/// limits neither.
		/// </summary>
		private bool _ishide;
		private int _floor;
		private DateTime _addtime;
		private int _isdel;
		/// <summary>
		/// Table is only stored; this class does not use it to pick anything.
		/// </summary>
		private int _table;


		public int ID
		{
			get{ return _id;}
			set{ _id = value;}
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
	
		public string Content
		{
			get{ return _content;}
			set{ _content = value;}
		}
	
		public string User
		{
			get{ return _user;}
			set{ _user = value;}
		}
	
		public int UserID
		{
			get{ return _userid;}
			set{ _userid = value;}
		}
	
		public string EditUser
		{
			get{ return _edituser;}
			set{ _edituser = value;}
		}
	
		public DateTime EditTime
		{
			get{ return _edittime;}
			set{ _edittime = value;}
		}
	
		public string IP
		{
			get{ return _ip;}
			set{ _ip = value;}
		}
	
		public bool IsHide
		{
			get{ return _ishide;}
			set{ _ishide = value;}
		}
	
		public int Floor
		{
			get{ return _floor;}
			set{ _floor = value;}
		}
	
		public DateTime AddTime
		{
			get{ return _addtime;}
			set{ _addtime = value;}
		}
	
		public int IsDel
		{
			get{ return _isdel;}
			set{ _isdel = value;}
		}

		public int Table
		{
			get { return _table; }
			set { _table = value; }
		}
	}
}
