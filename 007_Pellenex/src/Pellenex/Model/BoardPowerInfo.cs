/*
 * Holds one set of board permission values as plain settable properties with no checks, so callers
 * fill and read them directly; a new instance has Power null and every int zero until assigned.
 * The same seven members, Power and the six ints other than Type, appear with matching types in
 * CookiesInfo.
 */
using System;
namespace Pellenex.Model
{
	/// <summary>
	/// BoardPowerInfo 总概说明。
	/// </summary>
	public class BoardPowerInfo
	{
		/// <summary>
		/// Power is kept as raw text; nothing here parses or validates it.
		/// </summary>
		private string _power;
		private int _allowuploadnum;
		private int _allowuploadsize;
		private int _topiceditday;
		private int _replyeditday;
		private int _topicdelday;
		private int _replydelday;
		private int _type;

		public string Power
		{
			get{ return _power;}
			set{ _power = value;}
		}
	
		public int AllowUploadNum
		{
			get{ return _allowuploadnum;}
			set{ _allowuploadnum = value;}
		}
	
		public int AllowUploadSize
		{
			get{ return _allowuploadsize;}
			set{ _allowuploadsize = value;}
		}
	
		public int TopicEditDay
		{
			get{ return _topiceditday;}
			set{ _topiceditday = value;}
		}
	
		public int ReplyEditDay
		{
			get{ return _replyeditday;}
			set{ _replyeditday = value;}
		}
	
		public int TopicDelDay
		{
			get{ return _topicdelday;}
			set{ _topicdelday = value;}
		}
	
		public int ReplyDelDay
		{
			get{ return _replydelday;}
			set{ _replydelday = value;}
		}
	
		public int Type
		{
			get{ return _type;}
			set{ _type = value;}
		}
	}
}
