/*
 * Handles replying to a topic. Display fills the reply form template and writes it to the
 * response. SaveReply runs a chain of checks before anything is stored: board and group power, the
 * new-account delay, topic lock, and a per-session flood interval. It then stamps the reply with
 * the current user's data, saves it through TopicReplyDAL, and updates shared counters and the
 * session. Forum.Table and the global totals are shared state, changed only inside
 * lock(Forum.CacheLock). The session key "ReplyAddTime" is written at the end of SaveReply and
 * read by the next call.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using Pellenex.DAL;
using Pellenex.Enum;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 回复贴子相关类
	/// </summary>
	public sealed class TopicReplyBLL
	{
		/// <summary>
		/// 显示添加回复页面
		/// </summary>
		public static void Display(TopicInfo topic,int BoardID,int TopicID,int CurrentPage)
		{
			//检验论坛ID
			using(DataBase db=new DataBase())
			{
				// CheckBoard treats a board ID of 0 from the DAL as a missing board. A locked
				// board passes only if the session power holds ReplyLockBoardTopic.
				CheckBoard(BoardID);
			}
			StringBuilder str=new StringBuilder();
			str.Append(Template.Reply); 
			// StringBuilder.Replace swaps every occurrence of a placeholder, so a token used twice
			// in Template.Reply is filled both times.
			str.Replace("{$Bbs_Name}",Forum.BbsName);
			str.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
			str.Replace("{$Style_Path}",Forum.StylePath);
			// When the topic comes from IsExistsTopic, its title is already cut to at most 50
			// characters.
			str.Replace("{$Topic_Title}",topic.Title);
			str.Replace("{$BoardID}",BoardID.ToString());
			str.Replace("{$TopicID}",TopicID.ToString());
			str.Replace("{$CurrentPage}",CurrentPage.ToString());
			str.Replace("{$Bbs_Emot}",Forum.Emot);
			str.Replace("{$Pellenex_Foot}",Template.Foot);
			HttpContext.Current.Response.Write(str);
		}

		/// <summary>
		/// 保存回复内容
		/// </summary>
		public static void SaveReply(TopicInfo topic,ReplyInfo reply,int CurrentPage)
		{
            //判断是否有回复该贴权限
            BoardPowerInfo info=Public.ReadBoardPower(reply.BoardID.ToString(),Session.GroupID.ToString()); 
			// A null result means no power row exists for this board and group pair.
			if(info==null)
			{
				Err.Deal("没有回复该贴权限");
			}
			string BoardPower=info.Power;
			// The reply power is read from the board and group power string, not from
			// Session.Power.
			if(!Public.CheckPower(BoardPower,Power.ReplyNormalTopic))
			{
				Err.Deal("没有回复该贴权限");
			}
			//检查新注册用户是否能回复
			DateTime reg=Convert.ToDateTime(Session.RegTime);
			// Example: with ReplyTime 10, an account registered 4 minutes ago gives 4 < 10 and is
			// refused.
			if((DateTime.Now-reg).TotalMinutes<Forum.ReplyTime)
			{
				Err.Deal(Forum.ReplyTime+"分钟内新注册用户不允许回复");
			}
			//判断主题是否被锁定
			if(topic.IsLock&&!Public.CheckPower(BoardPower,Power.ReplyLockTopic))
			{
				Err.Deal("主题为锁定状态，不允许回复");
			}
			//回复发表时间控制
			if(HttpContext.Current.Session["ReplyAddTime"]!=null)
			{
				// The value was stored at the end of the previous successful SaveReply. Example:
				// ReplyPerTime 30, last reply at 12:00:00, now 12:00:20; 12:00:30 is later than
				// now, so the reply is refused.
				DateTime replytime=Convert.ToDateTime(HttpContext.Current.Session["ReplyAddTime"]);
				if(replytime.AddSeconds(Forum.ReplyPerTime)>DateTime.Now)
				{
					Err.Deal(Forum.ReplyPerTime+"秒内论坛不连续重复回复");
				}
			}
			//收集回复贴信息
			reply.Content=Public.ReplaceBadWord(reply.Content);
			reply.AddTime=DateTime.Now;
			// The name is kept in its Filter.SafeCode form, the same form TopicVoteBLL compares
			// voter names in.
			reply.User=Filter.SafeCode(Session.Name);
			reply.UserID=Convert.ToInt32(Session.ID);
			reply.IP=HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
			TableInfo table=Forum.Table;
			// The counter rises only when the topic's replies live in the current reply table
			// (topic.Table equals table.Order). The updated value is written back to Forum.Table.
			lock(Forum.CacheLock)
			{
				if(topic.Table==table.Order)
				{
					//回复数增加
					table.Count++;
					Forum.Table=table;
				}
			}

			// One connection serves the board check, the save and any table creation, so all three
			// use the same DataBase instance.
			using(DataBase db=new DataBase())
			{
				//检测当前论坛是否允许添加
				CheckBoard(reply.BoardID,db);
				//读取论坛信息
				BoardInfo board=Public.ReadBoardInfo(reply.BoardID.ToString());
				//保存回复
				TopicReplyDAL.SaveReply(reply,topic,board,Forum.ReplyCoin,Forum.ReplyPoint,table,db);
				//回复数达到上限时
				if(table.Count>=Convert.ToInt32(ConfigurationSettings.AppSettings["TableMaxCount"]))
				{
					//创建新的回复数据表
					PublicDAL.AddNewTable(table.Order,db);				
				}
			}
			//增加全局回复数
			lock(Forum.CacheLock)
			{
				// Total and today's reply counters are shared, so they are incremented under the
				// same cache lock as the table count.
				Forum.TotalReply++;
				Forum.TodayReply++;
			}
			//增加发贴人的论坛币，点券。
			Session.Coin=(Convert.ToInt32(Session.Coin)+Convert.ToInt32(Forum.ReplyCoin)).ToString();
			Session.Point=(Convert.ToInt32(Session.Point)+Convert.ToInt32(Forum.ReplyPoint)).ToString();
			//更新论坛导航上可能用到的数据
			try
			{
				// Any exception from refreshing board navigation data is caught and ignored. The
				// reply is already stored and the redirect still runs.
				Public.UpdateBoardInfo(reply.BoardID.ToString(),reply.TopicID,topic.Title,reply.User,2);
			}
			catch
			{

			}
			//对当前用户保存Session数据
			HttpContext.Current.Session["ReplyAddTime"]=DateTime.Now;
			//转向
			HttpContext.Current.Response.Redirect("Topic.aspx?BoardID="+reply.BoardID+"&TopicID="+reply.TopicID+"&Page="+CurrentPage,true);
		}

		/// <summary>
		/// 判断主题是否存在
		/// </summary>
		public static TopicInfo IsExistsTopic(int BoardID,int TopicID)
		{
			TopicInfo topic=new TopicInfo();
			using(DataBase db=new DataBase())
			{
				topic=TopicReplyDAL.IsExistsTopic(BoardID,TopicID,db);
			}
			// The DAL result with an ID of 0 is treated as no such topic for this board.
			if(topic.ID==0)
			{
				Err.Deal("参数错误");
			}
			// Example: a 60-character title keeps only characters 0 to 49.
			if(topic.Title.Length>50)
			{
				topic.Title=topic.Title.Substring(0,50);
			}
			return topic;
		}
		
		/// <summary>
		/// 检测论坛是否存在并是否锁定
		/// </summary>
		private static void CheckBoard(int BoardID)
		{
			// This overload opens and disposes its own connection. The overload below reuses the
			// caller's connection instead.
			BoardInfo board=new BoardInfo();
			using(DataBase db=new DataBase())
			{
				board=TopicAddDAL.CheckBoard(BoardID,db);
			}
			if(board.ID==0)
			{
				Err.Deal("数据不存在");
				return;
			}
			// The lock check uses the user's session power, not the board and group power string
			// that SaveReply checks.
			if(board.IsLock && !Public.CheckPower(Session.Power,Power.ReplyLockBoardTopic))
			{
				Err.Deal("没有权限");
			}
		}
		/// <summary>
		/// 检测论坛是否存在并是否锁定
		/// </summary>
		private static void CheckBoard(int BoardID,DataBase db)
		{
			// Same checks as the single-argument overload, run on a connection that the caller
			// owns and disposes.
			BoardInfo board=new BoardInfo();
			board=TopicAddDAL.CheckBoard(BoardID,db);
			if(board.ID==0)
			{
				Err.Deal("数据不存在");
				return;
			}
			if(board.IsLock && !Public.CheckPower(Session.Power,Power.ReplyLockBoardTopic))
			{
				Err.Deal("没有权限");
			}
		}

	}
}
