/*
 * Pairs an id with a URL and an integer Order in a Serializable record whose properties pass
 * values straight to private fields, and nothing here keeps Order unique or sorted.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类UserFaceInfo
	/// </summary>
	[Serializable]
	public class UserFaceInfo
	{
		private int _id;
		private string _url;
		private int _order;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string URL
		{
			set{ _url=value;}
			get{return _url;}
		}
		public int Order
		{
			set{ _order=value;}
			get{return _order;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public UserFaceInfo()
		{			
		}
	}
}
