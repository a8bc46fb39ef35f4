using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类LinkInfo
	/// </summary>
	[Serializable]
	public class LinkInfo
	{
		private int _id;
		private string _title;
		private string _url;
		private string _logo;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string URL
		{
			set{ _url=value;}
			get{return _url;}
		}
		public string Logo
		{
			set{ _logo=value;}
			get{return _logo;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public LinkInfo()
		{			
		}
	}
}
