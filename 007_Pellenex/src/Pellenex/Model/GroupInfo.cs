using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类GroupInfo
	/// </summary>
	[Serializable]
	public class GroupInfo
	{
		private int _id;
		private string _name;
		private string _power;
		private int _type;
		private string _color;
		private int _order;
		private int _point;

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
		public string Power
		{
			set{ _power=value;}
			get{return _power;}
		}
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public string Color
		{
			set{ _color=value;}
			get{return _color;}
		}
		public int Order
		{
			set{ _order=value;}
			get{return _order;}
		}
		public int Point
		{
			set{ _point=value;}
			get{return _point;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public GroupInfo()
		{			
		}
	}
}
