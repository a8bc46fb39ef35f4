/*
 * Ties a Power string to a board id and a group id through plain get/set properties, with group
 * name, type and order carried alongside; no checks or lookups happen here.
 */
using System;
namespace Pellenex.Model
{
	/// <summary>
	/// PermisionInfo 总概说明。
	/// </summary>
	public class PermisionInfo
	{
		private int _id;
		private int _boardid;
		private int _groupid;
		private string _groupname;
		/// <summary>
		/// Power is held as unparsed text, the same type as Power in BoardPowerInfo and
		/// CookiesInfo.
		/// </summary>
		private string _power;
		private int _grouptype;
		private int _grouporder;
		private int _type;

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
	
		public int GroupID
		{
			get{ return _groupid;}
			set{ _groupid = value;}
		}
	
		public string GroupName
		{
			get{ return _groupname;}
			set{ _groupname = value;}
		}
	
		public string Power
		{
			get{ return _power;}
			set{ _power = value;}
		}
	
		public int GroupType
		{
			get{ return _grouptype;}
			set{ _grouptype = value;}
		}
	
		public int GroupOrder
		{
			get{ return _grouporder;}
			set{ _grouporder = value;}
		}
	
		public int Type
		{
			get{ return _type;}
			set{ _type = value;}
		}
	}
}
