using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类MessageInfo
	/// </summary>
	[Serializable]
	public class MessageInfo
	{
		private int _id;
		private string _title;
		private string _content;
		private string _from;
		private string _to;
		private string _read;
		private DateTime _addtime;
		private int _type;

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
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string From
		{
			set{ _from=value;}
			get{return _from;}
		}
		public string To
		{
			set{ _to=value;}
			get{return _to;}
		}
		public string Read
		{
			set{ _read=value;}
			get{return _read;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public MessageInfo()
		{			
		}
	}
}
