/*
 * Carries one uploaded face record (file name, size, user and time) as a Serializable property bag
 * whose properties pass values straight through to private fields with no checks.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类UploadFaceInfo
	/// </summary>
	[Serializable]
	public class UploadFaceInfo
	{
		private int _id;
		private string _filename;
		/// <summary>
		/// FileSize is an int, so the largest size it can hold is int.MaxValue.
		/// </summary>
		private int _filesize;
		private string _user;
		private DateTime _addtime;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string FileName
		{
			set{ _filename=value;}
			get{return _filename;}
		}
		public int FileSize
		{
			set{ _filesize=value;}
			get{return _filesize;}
		}
		public string User
		{
			set{ _user=value;}
			get{return _user;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public UploadFaceInfo()
		{			
		}
	}
}
