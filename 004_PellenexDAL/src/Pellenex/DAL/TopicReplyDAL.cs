/*
 * Saves a reply and keeps its counters in step, using the topic loaded by IsExistsTopic. SaveReply
 * first takes the next floor from ReadMaxFloor and inserts the reply into the topic's reply table.
 * It then records the replier in reply-mode topics and finds the new row's ID. After that it links
 * pending uploads and raises the counters on the topic, board chain, site config, user and reply
 * table.
 */
using System;
using System.Data.OleDb;

namespace Pellenex.DAL
{
	public sealed class TopicReplyDAL
	{
		public static void SaveReply(Pellenex.Model.ReplyInfo reply,Pellenex.Model.TopicInfo topic,
			Pellenex.Model.BoardInfo board,string ReplyCoin,string ReplyPoint,Pellenex.Model.TableInfo table,
			DataBase db)
		{
			//获取楼数
			reply.Floor=ReadMaxFloor(reply.TopicID,topic.Table,db);

			//写入回帖
			string sql="Insert Into Pellenex_Reply"+topic.Table+
					" (Reply_Content,Reply_TopicID,Reply_User,Reply_UserID,Reply_BoardID,"+
					"Reply_IP,Reply_AddTime,Reply_Floor,Reply_IsDel,Reply_IsHide) Values (?,"+
					reply.TopicID+",?"+
					","+reply.UserID+","+reply.BoardID+",?,'"+
					reply.AddTime.ToString()+"',"+reply.Floor+",0,0)";
			// The three placeholders are bound in order Content, User, IP, matching the order in
			// the SQL.
			db.ExecuteNonQuery(sql,new OleDbParameter("@Content",reply.Content),new OleDbParameter("@User",reply.User),new OleDbParameter("@IP",reply.IP));
			// ReplyUser is a "|"-delimited list of user IDs, for example "|5|9|". Adding user 12
			// gives "|5|9|12|", and an empty list becomes "|12|". ReplyUser must not be null.
			if(topic.Mode==Pellenex.Enum.TopicMode.Reply && topic.ReplyUser.IndexOf("|"+reply.UserID+"|")<0)
			{
				if(topic.ReplyUser.Trim()==string.Empty)
				{
					topic.ReplyUser="|"+reply.UserID+"|";
				}
				else
				{
					topic.ReplyUser=topic.ReplyUser+reply.UserID+"|";
				}
				db.ExecuteNonQuery("Update Pellenex_Content Set Topic_ReplyUser='"+topic.ReplyUser+"' Where ID="+topic.ID);
			}

			// The new row's ID is found again by board, topic, user and AddTime, with the time
			// written as a #-delimited date literal. If nothing matches, an alert shows the SQL
			// and reply.ID keeps its earlier value for the statements that follow.
			object id=db.ExecuteScalar("Select ID From Pellenex_Reply"+topic.Table+" Where Reply_BoardID="+reply.BoardID+" And Reply_TopicID="+reply.TopicID+" And Reply_UserID="+reply.UserID+" And Reply_AddTime=#"+reply.AddTime.ToString()+"#");
			if(id!=null)
			{
				reply.ID=Convert.ToInt32(id);
			}
			else
			{
				Pellenex.Function.Script.Alert("回复失败："+sql);
			}
			// Assigns this user's uploads that are still unlinked, and carry the reply action
			// string, to the new reply.
			db.ExecuteNonQuery("Update Pellenex_Upload Set Upload_ReplyID="+reply.ID+" Where Upload_ReplyID=0 And Upload_Action='回复帖子' And Upload_User='"+reply.User+"'");
			db.ExecuteNonQuery("Update Pellenex_Board Set Board_TodayReply=Board_TodayReply+1 Where ID="+board.ID);
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_Reply=Topic_Reply+1,Topic_LastReplyUser='"+reply.User+"',Topic_LastReplyTime='"+reply.AddTime.ToString()+"' Where ID="+reply.TopicID);

			//更新版面数据
			string[] boardarray=Pellenex.Function.StrDeal.MakeID(board.FatherPath+board.ID+"|").Split(',');
			// Every board in the chain gets one more total reply and this reply as its latest
			// activity. Board_ActiveBoardID records the board the reply was posted in.
			foreach(string boardid in boardarray)
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalReply=Board_TotalReply+1,Board_ActiveTopicTitle=?,Board_ActiveUser='"+reply.User+"',Board_ActiveTime='"+reply.AddTime.ToString()+"',Board_ActiveTopicID="+reply.TopicID+",Board_ActiveBoardID="+board.ID+" Where ID="+boardid,new OleDbParameter("@Title",topic.Title));
			}
			db.ExecuteNonQuery("Update Pellenex_Config Set Today_Reply=Today_Reply+1,Total_Reply=Total_Reply+1,Active_Time='"+DateTime.Now.ToString()+"'");
			// The user is matched by name. ReplyCoin and ReplyPoint go into the SQL as numeric
			// text.
			db.ExecuteNonQuery("Update Pellenex_User Set User_Reply=User_Reply+1,User_Coin=User_Coin+"+ReplyCoin+",User_Point=User_Point+"+ReplyPoint+" Where User_Name='"+reply.User+"'");
			db.ExecuteNonQuery("Update Pellenex_Table Set Table_Count=Table_Count+1 Where Table_Order="+topic.Table);
		}

		/// <summary>
		/// Loads the fields SaveReply needs, but only when the topic belongs to BoardID. ID is
		/// assigned only on a match. Deleted topics are not filtered out.
		/// </summary>
		public static Pellenex.Model.TopicInfo IsExistsTopic(int BoardID,int TopicID,DataBase db)
		{
			Pellenex.Model.TopicInfo topic=new Pellenex.Model.TopicInfo();
			using(OleDbDataReader dr=db.ExecuteReader("Select A.Topic_Title,A.Topic_IsLock,A.Topic_Mode,A.Topic_Table,B.Topic_ReplyUser From Pellenex_Topic A Inner Join Pellenex_Content B ON A.ID=B.ID Where A.Topic_BoardID="+BoardID+" And A.ID="+TopicID))
			{
				if(dr.Read())
				{
					topic.ID=TopicID;
					topic.Title=dr[0].ToString();
					topic.IsLock=dr.GetBoolean(1);
					topic.Mode=dr.GetInt32(2);
					topic.Table=dr.GetInt32(3);
					topic.ReplyUser=dr[4].ToString();
				}
			}
			return topic;
		}

		/// <summary>
		/// Max returns DBNull when the topic has no replies, which gives floor 1. Otherwise the
		/// floor is the maximum plus one, so a maximum of 7 gives 8.
		/// </summary>
		public static int ReadMaxFloor(int TopicID,int TableID,DataBase db)
		{
			int floor=1;
			object maxfloor=db.ExecuteScalar("Select Max(Reply_Floor) From Pellenex_Reply"+TableID+" Where Reply_TopicID="+TopicID.ToString());
			if(maxfloor!=null && maxfloor!=DBNull.Value)
			{
				floor=Convert.ToInt32(maxfloor)+1;
			}
			return floor;
		}
	}
}
