using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类SkinInfo
	/// </summary>
	[Serializable]
	public class SkinInfo
	{
		private int _id;
		private string _name;
		private string _path;
		private int _modelid;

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
		public string Path
		{
			set{ _path=value;}
			get{return _path;}
		}
		public int ModelID
		{
			set{ _modelid=value;}
			get{return _modelid;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public SkinInfo()
		{			
		}
	}
}
