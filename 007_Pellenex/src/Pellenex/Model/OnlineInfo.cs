/*
 * Groups one online record's values: a name and picture, the user id, the board and topic ids, a
 * position text, a link, the last active time and an Order value, all as plain get/set properties
 * with no logic.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// OnlineInfo 总概说明。
	/// </summary>
	public class OnlineInfo
	{
		private int _id;
		private string _name;
		private string _pic;
		/// <summary>
		/// UserID is an int kept beside the string Name; nothing here keeps the two consistent.
		/// </summary>
		private int _userid;
		private string _ip;
		private int _boardid;
		private int _topicid;
		private string _possition;
		private string _link;
		/// <summary>
		/// ActiveTime stays at DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _activetime;
		/// <summary>
		/// Order is only stored here; nothing in this class sorts by it.
		/// </summary>
		private int _order;

		public int ID
		{
			get{ return _id;}
			set{ _id = value;}
		}
	
		public string Name
		{
			get{ return _name;}
			set{ _name = value;}
		}
	
		public string Pic
		{
			get{ return _pic;}
			set{ _pic = value;}
		}
	
		public int UserID
		{
			get{ return _userid;}
			set{ _userid = value;}
		}
	
		public string IP
		{
			get{ return _ip;}
			set{ _ip = value;}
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
	
		public string Possition
		{
			get{ return _possition;}
			set{ _possition = value;}
		}
	
		public string Link
		{
			get{ return _link;}
			set{ _link = value;}
		}
	
		public DateTime ActiveTime
		{
			get{ return _activetime;}
			set{ _activetime = value;}
		}

		public int Order
		{
			get { return _order; }
			set { _order = value; }
		}
	}
}
