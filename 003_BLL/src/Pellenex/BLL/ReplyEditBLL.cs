/*
 * Renders the edit and delete forms for a forum reply and carries out edit, delete, hide and
 * unhide on it. Pages are written straight to the current HTTP response, and each action ends with
 * a Script.Alert that returns to the topic page. CheckRight fills the reply's Table from its
 * TopicID and reloads the record through ReplyEditDAL. It then decides access through board
 * mastership up the parent chain, session level, or the group's board power bits. Each action
 * passes one DataBase instance to both its DAL call and its log insert.
 */
using System;
using System.Text;
using System.Web;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    public sealed class ReplyEditBLL
    {
        /// <summary>
        /// Type picks the page: "Edit" and "Del" build different forms, and any other value writes
        /// nothing. Replace works on the whole builder, so a placeholder replaced before a template
        /// piece is appended stays literal in that later piece.
        /// </summary>
        public static void Display(string Type,ReplyInfo reply,int CurrentPage)
        {
            if (Type=="Edit")
            {
                StringBuilder content=new StringBuilder();
				content.Append(Template.ReplyEdit1);
				content.Replace("{$Bbs_Name}",Forum.BbsName);
				content.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
				content.Append(Template.ReplyEdit2);
				content.Replace("{$BoardID}",reply.BoardID.ToString());
				content.Replace("{$TopicID}",reply.TopicID.ToString());
				content.Replace("{$ReplyID}",reply.ID.ToString());
				content.Replace("{$CurrentPage}",CurrentPage.ToString());
				content.Replace("{$Pellenex_Emot}",Forum.Emot);
				content.Replace("{$ReplyContent}",reply.Content);
				content.Append(Template.ReplyEdit4);
				// Style path and footer are replaced only after ReplyEdit4 is appended, so the
				// trailing template gets them too.
				content.Replace("{$Style_Path}",Forum.StylePath);
				content.Replace("{$Pellenex_Foot}",Template.Foot);
				HttpContext.Current.Response.Write(content.ToString());
            }
            //删除回复
            if (Type=="Del")
            {
                StringBuilder content=new StringBuilder();
				content.Append(Template.ReplyEdit1);
				content.Replace("{$Bbs_Name}",Forum.BbsName);
				content.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
				// ReplyEdit3 and ReplyEdit4 are appended together before any replacement, so
				// placeholders in both are filled.
				content.Append(Template.ReplyEdit3);
				content.Append(Template.ReplyEdit4);

				BoardPowerInfo BoardPower=new BoardPowerInfo();
				// Looks up the power record for this reply's board and the session's group. A null
				// result means no record, and the form then shows fixed amounts.
				BoardPower=Public.ReadBoardPower(reply.BoardID.ToString(),Session.GroupID.ToString());
				//不存在板块权限继承
				if (BoardPower==null)
				{
					// With no power record, both amounts are read-only and the opt-out boxes are
					// disabled. This matches DelReply, which then writes the forum defaults
					// ReplyDelCoin and ReplyDelPoint to the log.
					content.Replace("{$Reply_DelCoin}",
					 	"<input type=text name=Reply_DelCoin size=14 value="+Forum.ReplyDelCoin+" readonly> <input type=checkbox name=NoDelCoin value=ON disabled> 不操作金币"
					);
					content.Replace("{$Reply_DelPoint}",
					 	"<input type=text name=Reply_DelPoint size=14 value="+Forum.ReplyDelPoint+" readonly> <input type=checkbox name=NoDelPoint value=ON disabled> 不操作积分"
					);
				}
				else
				{
					string Power=BoardPower.Power;

					// ReplyCoin makes the coin field editable and enables its opt-out box.
					// ReplyPoint below is checked on its own, so a group with only ReplyPoint gets
					// a fixed coin field and an editable point field.
					if (Public.CheckPower(Power,Pellenex.Enum.Power.ReplyCoin))
					{
						content.Replace("{$Reply_DelCoin}",
							"<input type=text name=Reply_DelCoin size=14 value="+Forum.ReplyDelCoin+"> <input type=checkbox name=NoDelCoin value=ON> 不操作金币"
						);
					}
					else
					{
						content.Replace("{$Reply_DelCoin}",
							"<input type=text name=Reply_DelCoin size=14 value="+Forum.ReplyDelCoin+" readonly> <input type=checkbox name=NoDelCoin value=ON disabled> 不操作金币"
						);
					}

					if (Public.CheckPower(Power,Pellenex.Enum.Power.ReplyPoint))
					{
						content.Replace("{$Reply_DelPoint}",
							"<input type=text name=Reply_DelPoint size=14 value="+Forum.ReplyDelPoint+"> <input type=checkbox name=NoDelPoint value=ON> 不操作积分"
						);
					}
					else
					{
						content.Replace("{$Reply_DelPoint}",
							"<input type=text name=Reply_DelPoint size=14 value="+Forum.ReplyDelPoint+" readonly> <input type=checkbox name=NoDelPoint value=ON disabled> 不操作积分"
						);
					}
				}
				// Remaining placeholders fill the reply author, plus the IDs and page that the
				// form posts back.
				content.Replace("{$Reply_User}",reply.User);
				content.Replace("{$BoardID}",reply.BoardID.ToString());
				content.Replace("{$TopicID}",reply.TopicID.ToString());
				content.Replace("{$ReplyID}",reply.ID.ToString());
				content.Replace("{$CurrentPage}",CurrentPage.ToString());
				content.Replace("{$Style_Path}",Forum.StylePath);
				content.Replace("{$Pellenex_Foot}",Template.Foot);
				HttpContext.Current.Response.Write(content.ToString());
            }
        }

        /// <summary>
        /// 编辑回复
        /// </summary>
        public static void EditReply(ReplyInfo reply,int CurrentPage)
        {
			// Bad words are filtered from the new content, and the editor name and time are
			// stamped before saving.
			reply.Content   = Public.ReplaceBadWord(reply.Content);
			reply.EditUser  = Filter.SafeCode(Session.Name);
			reply.EditTime  = DateTime.Now;

			LogInfo log=new LogInfo();
			log.Type="编辑回复";
			log.Title="编辑回复";
			log.Content="编辑回复";
			// The edit log carries zero coin and point amounts and leaves ReplyID at 0; only board
			// and topic identify it.
			log.CoinNum=0;
			log.PointNum=0;
			log.BoardID=reply.BoardID;
			log.TopicID=reply.TopicID;
			log.ReplyID=0;				
			log.User=Filter.SafeCode(Session.Name);
			log.DealUser=Filter.SafeCode(reply.User);
			log.Reason=string.Empty;
			log.AddTime=DateTime.Now;

			// The edit and its log entry share this DataBase instance, which is disposed before
			// the alert is issued.
			using(DataBase dataBase=new DataBase())
			{
				ReplyEditDAL.EditReply(reply,dataBase);
                Public.InsertLog(log, dataBase);
			}
			Script.Alert("修改成功","Topic.aspx?BoardID="+reply.BoardID.ToString()+"&TopicID="+reply.TopicID.ToString()+"&Page="+CurrentPage.ToString());
        }

        /// <summary>
        /// 删除回复
        /// </summary>
        public static void DelReply(ReplyInfo reply,LogInfo log,int CurrentPage,bool IsMsg)
        {
			// The caller's log arrives with its coin, point and reason values. A group without the
			// matching power, or with no power record, has its amount replaced by the forum
			// default. Only groups holding ReplyCoin or ReplyPoint keep the caller's amounts.
			BoardPowerInfo BoardPower=new BoardPowerInfo();
			BoardPower=Public.ReadBoardPower(reply.BoardID.ToString(),Session.GroupID.ToString());
			if (BoardPower==null || !Public.CheckPower(BoardPower.Power,Pellenex.Enum.Power.ReplyCoin))
			{
				// Convert.ToInt32 throws if the configured default is not numeric text.
				log.CoinNum=Convert.ToInt32(Forum.ReplyDelCoin);
			}
			if (BoardPower==null || !Public.CheckPower(BoardPower.Power,Pellenex.Enum.Power.ReplyPoint))
			{
				log.PointNum=Convert.ToInt32(Forum.ReplyDelPoint);
			}			
			log.Type="删除回复";
			log.Title="删除回复";
			log.Content=reply.Content;
			log.BoardID=reply.BoardID;
			log.TopicID=reply.TopicID;
			log.ReplyID=0;				
			log.User=Filter.SafeCode(Session.Name);
			log.DealUser=Filter.SafeCode(reply.User);
			log.AddTime=DateTime.Now;
			
			// The message is filled only when IsMsg is true. Its reason comes from log.Reason as
			// supplied by the caller.
			MessageInfo msg=new MessageInfo();
			if (IsMsg)
			{
				msg.From=Filter.SafeCode(Session.Name);
				msg.To=reply.User;
				msg.Title="[系统消息]你有回复被删除";
				msg.Content="删除原因 [" + log.Reason + " ] ,<br>被删除的内容为：<br><font color=red>" + reply.Content + "<font>";
				msg.Type=1;
			}

			using(DataBase dataBase=new DataBase())
			{	
				// The board is read only to pass its FatherPath to DelReply along with the log.
				BoardInfo board=Public.ReadBoardInfo(reply.BoardID.ToString());
				ReplyEditDAL.DelReply(reply,log,board.FatherPath,dataBase);

				if (IsMsg)
				{
					Public.SendMsg(msg,dataBase);
				}
				// Order is delete, then optional message, then log, all on one DataBase instance.
				Public.InsertLog(log,dataBase);
			}
			// Forum.TotalReply is reached through the type and shared by every request, so the
			// lock keeps concurrent decrements from being lost.
			lock(Forum.CacheLock)
			{
				Forum.TotalReply --;//回复总数减一
			}
			Script.Alert("删除成功","Topic.aspx?BoardID="+reply.BoardID.ToString()+"&TopicID="+reply.TopicID.ToString()+"&Page="+CurrentPage.ToString());
        }

        /// <summary>
        /// 隐藏回复
        /// </summary>
        public static void HideReply(ReplyInfo reply,int CurrentPage)
        {
			using(DataBase dataBase=new DataBase())
			{
				// Flag 1 hides the reply; DelHideReply passes 0 to clear it.
				ReplyEditDAL.HideReply(1,reply,dataBase);
			}
			Script.Alert("操作成功","Topic.aspx?BoardID="+reply.BoardID.ToString()+"&TopicID="+reply.TopicID.ToString()+"&Page="+CurrentPage.ToString());
        }

        /// <summary>
        /// 取消隐藏回复
        /// </summary>
        public static void DelHideReply(ReplyInfo reply,int CurrentPage)
        {
			using(DataBase dataBase=new DataBase())
			{
				ReplyEditDAL.HideReply(0,reply,dataBase);
			}
			Script.Alert("操作成功","Topic.aspx?BoardID="+reply.BoardID.ToString()+"&TopicID="+reply.TopicID.ToString()+"&Page="+CurrentPage.ToString());
        }

        //检查版主权限(实体参照,操作权限)
        public static bool CheckRight(ref ReplyInfo reply,int Type)
        {
			bool result=false;
			bool manager=false;

			using(DataBase dataBase=new DataBase())
			{
				// Table is set before the read so ReadReplyInfo receives it on the same reply
				// object.
				reply.Table=ReplyEditDAL.ReadTable(reply.TopicID,dataBase);
				reply=ReplyEditDAL.ReadReplyInfo(ref reply,dataBase);
				if(reply.ID!=0)
				{
					reply.Content = Filter.EditReCode(reply.Content);
					BoardInfo board=Public.ReadBoardInfo(reply.BoardID.ToString());	
					int FatherID=board.FatherID;

					// Master holds pipe-delimited names. Wrapping the name in "|" makes the match
					// whole-name: "|abc|xyz|" matches "xyz" but not "xy".
					if(board.Master.IndexOf("|"+Filter.ReCode(Session.Name)+"|")>-1)
					{						
						manager=true;				
					}
					else
					{
						// Climbs parent boards until a root (FatherID 0) or the first match.
						while(FatherID!=0 && !manager)
						{
							BoardInfo fatherboard=Public.ReadBoardInfo(FatherID.ToString());
							if(fatherboard.Master.IndexOf("|"+Filter.ReCode(Session.Name)+"|")>-1)
							{
								manager=true;
							}
							FatherID=fatherboard.FatherID;
						}
					}

					if (!manager && Session.Level!="管理员" && Session.Level!="超级版主")
					{
						BoardPowerInfo BoardPower=new BoardPowerInfo();
						BoardPower=Public.ReadBoardPower(reply.BoardID.ToString(),Session.GroupID.ToString());
						if (BoardPower!=null)
						{
							string Power=BoardPower.Power;
							if( Public.CheckPower(Power,Type))
							{
								result=true;
							}
						}						
					}
					else
					{
						result=true;
					}
				}
				else
				{
					Script.Alert("数据不存在");
				}
			}
			return result;
        }

        //检查版主权限(实体参照,操作权限,操作权限二,操作类型)
        public static bool CheckRight(ref ReplyInfo reply,int Type,int Type1,string Type2)
        {
			bool result=false;
			bool manager=false;

			using(DataBase dataBase=new DataBase())
			{
				reply.Table=ReplyEditDAL.ReadTable(reply.TopicID,dataBase);
				reply=ReplyEditDAL.ReadReplyInfo(ref reply,dataBase);
				if(reply.ID!=0)
				{
					reply.Content = Filter.EditReCode(reply.Content);
					BoardInfo board=Public.ReadBoardInfo(reply.BoardID.ToString());	
					int FatherID=board.FatherID;

					if(board.Master.IndexOf("|"+Filter.ReCode(Session.Name)+"|")>-1)
					{						
						manager=true;				
					}
					else
					{
						while(FatherID!=0 && !manager)
						{
							BoardInfo fatherboard=Public.ReadBoardInfo(FatherID.ToString());
							if(fatherboard.Master.IndexOf("|"+Filter.ReCode(Session.Name)+"|")>-1)
							{
								manager=true;
							}
							FatherID=fatherboard.FatherID;
						}
					}

					// Same bypass for masters, administrators and super moderators as the
					// two-argument overload.
					if (!manager && Session.Level!="管理员" && Session.Level!="超级版主")
					{
						BoardPowerInfo BoardPower=new BoardPowerInfo();
						BoardPower=Public.ReadBoardPower(reply.BoardID.ToString(),Session.GroupID.ToString());
						if (BoardPower!=null)
						{		
							string Power=BoardPower.Power;		
							if( !Public.CheckPower(Power,Type))
							{
								if (reply.User==Session.Name &&  Public.CheckPower(Power,Type1))
								{
									if (Type2=="Edit")
									{
										// Age counts calendar dates and ignores time of day. A
										// reply added yesterday at 23:59 is 1 day old at 00:01
										// today, so ReplyEditDay 1 still allows the edit, and 0
										// limits it to the posting day.
										if((DateTime.Now.Date-reply.AddTime.Date).Days<=Convert.ToInt32(BoardPower.ReplyEditDay))
										{
											result=true;
										}	
									}
									if (Type2=="Del")
									{
										if((DateTime.Now.Date-reply.AddTime.Date).Days<=Convert.ToInt32(BoardPower.ReplyDelDay))
										{
											result=true;
										}
									}
									
								}
							}
							else
							{
								result=true;
							}
						}						
					}
					else
					{
						result=true;
					}
				}
				else
				{
					Script.Alert("数据不存在");
				}
			}
			return result;
		}
    }
}
