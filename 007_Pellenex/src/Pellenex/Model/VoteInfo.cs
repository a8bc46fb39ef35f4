/*
 * Stores one vote item: board id, content, click count, integer type, the user, vote and select
 * strings, and who added it and when. Properties pass values straight to private fields without
 * checks, and the Serializable mark ties formatter output to these field names.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类VoteInfo
	/// </summary>
	[Serializable]
	public class VoteInfo
	{
		private int _id;
		private int _boardid;
		private string _content;
		private int _click;
		private int _type;
		private string _user;
		/// <summary>
		/// User, Vote and Select are plain strings, and this class does not parse or count whatever
		/// they contain.
		/// </summary>
		private string _vote;
		private string _select;
		private string _adduser;
		private DateTime _addtime;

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
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int Click
		{
			set{ _click=value;}
			get{return _click;}
		}
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public string User
		{
			set{ _user=value;}
			get{return _user;}
		}
		public string Vote
		{
			set{ _vote=value;}
			get{return _vote;}
		}
		public string Select
		{
			set{ _select=value;}
			get{return _select;}
		}
		public string AddUser
		{
			set{ _adduser=value;}
			get{return _adduser;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public VoteInfo()
		{			
		}
	}
}
