/*
 * Records one uploaded file with the board, topic and reply ids it is attached to, plus its name,
 * size, user, action, type and time. Each property stores and returns its private field unchanged.
 * Because the class is Serializable, its field names are part of any formatter-serialized data.
 */
using System;

namespace Pellenex.Model
{
	/// <summary>
	/// 实体类UploadInfo
	/// </summary>
	[Serializable]
	public class UploadInfo
	{
		private int _id;
		private int _boardid;
		private int _topicid;
		private int _replyid;
		private string _filename;
		private int _filesize;
		private string _user;
		private string _action;
		/// <summary>
		/// Action and Type are free strings, and no set of allowed values is enforced here.
		/// </summary>
		private string _type;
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
		public int TopicID
		{
			set{ _topicid=value;}
			get{return _topicid;}
		}
		public int ReplyID
		{
			set{ _replyid=value;}
			get{return _replyid;}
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
		public string Action
		{
			set{ _action=value;}
			get{return _action;}
		}
		public string Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}

		/// <summary>
		/// 无参构造方法 
		/// </summary>
		public UploadInfo()
		{			
		}
	}
}
