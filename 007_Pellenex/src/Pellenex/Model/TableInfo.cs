using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类TableInfo
	/// </summary>
	[Serializable]
	public class TableInfo
	{
		private int _id;
		private int _order;
		private int _count;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int Order
		{
			set{ _order=value;}
			get{return _order;}
		}
		public int Count
		{
			set{ _count=value;}
			get{return _count;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public TableInfo()
		{			
		}
	}
}
