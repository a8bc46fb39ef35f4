/*
 * Static helpers that read, edit and moderate forum topics through OLE DB, mostly with a
 * caller-supplied DataBase, though ReadVoteInfo and both ReadGroup overloads open and dispose
 * their own. ReadTopicInfo loads a topic by joining the topic and content tables on ID. EditTopic
 * then writes title, content and mode-specific columns back to both tables. DelTopic and MoveTopic
 * adjust topic and reply counters on a board and on every board listed in its father path, then
 * call PublicDAL.Refresh_BoardActive. The other methods set single flag columns, or build HTML
 * option lists of groups.
 */
using System;
using System.Data.OleDb;

namespace Pellenex.DAL
{
	public sealed class TopicEditDAL
	{
		/// <summary>
		/// Fills and returns the same topic object, using topic.ID as the key. Reader ordinals
		/// follow the select list, so any change to the column order must be matched in the indices
		/// below. Rows flagged Topic_IsDel are not returned.
		/// </summary>
		public static Pellenex.Model.TopicInfo ReadTopicInfo(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			OleDbDataReader dr=db.ExecuteReader("Select A.Topic_Title,A.Topic_AddUser,A.Topic_AddTime,A.Topic_VoteNum,A.Topic_Mode,A.Topic_Coin,A.Topic_TitleColor,A.Topic_AddUserID,A.Topic_Reply,A.Topic_Table,B.Topic_Content,B.Topic_State From Pellenex_Topic A Inner Join Pellenex_Content B ON A.ID=B.ID Where A.ID="+topic.ID.ToString()+" And A.Topic_IsDel=0");
			try
			{
				if(dr.Read())
				{
					topic.Title=dr[0].ToString();
					topic.AddUser=dr[1].ToString();
					// The typed getters need a non-null value of the matching type in each column.
					topic.AddTime=dr.GetDateTime(2);
					topic.VoteNum=dr.GetInt32(3);
					topic.Mode=dr.GetInt32(4);
					topic.Coin=dr.GetInt32(5);
					topic.TitleColor=dr[6].ToString();
					topic.AddUserID=dr.GetInt32(7);
					topic.Reply=dr.GetInt32(8);
					topic.Table=dr.GetInt32(9);
					topic.Content=dr[10].ToString();
					topic.State=dr[11].ToString();
				}
				else
				{
					// A zero ID is how callers learn that the topic is missing or soft-deleted.
					topic.ID=0;
				}
			}
			finally{dr.Close();}

			return topic;
		}
		
		/// <summary>
		/// Builds one UPDATE for Pellenex_Topic and one for Pellenex_Content. OLE DB binds "?"
		/// placeholders by position, so the parameters passed at the end must follow the
		/// placeholder order. Title, content and state are bound. The edit user, time, colour and
		/// coin are written into the SQL text.
		/// </summary>
		public static void EditTopic(Pellenex.Model.TopicInfo topic,Pellenex.Model.VoteInfo vote,DataBase db)
		{
			string TopicInfoSql="Update Pellenex_Topic Set Topic_Title=?,Topic_EditUser='"+topic.EditUser+"',Topic_EditTime='"+topic.EditTime+"'";
			string TopicContentSql="";
			// In vote mode the stored vote is compared first, so that an unchanged vote keeps its
			// ballots.
			if(topic.Mode==Pellenex.Enum.TopicMode.Vote)
			{
				int type=-1;
				string content=string.Empty;
				// If no vote row exists, type stays -1 and content stays empty. Any vote whose
				// Type is not -1 then counts as changed.
				OleDbDataReader dr=db.ExecuteReader("Select Vote_Type,Vote_Content From Pellenex_Vote Where ID="+vote.ID);
				try
				{
					if(dr.Read())
					{
						type=dr.GetInt32(0);
						content=dr[1].ToString();
					}
				}
				finally{dr.Close();}
				// A change in type or trimmed content rewrites the vote and clears Vote_Click,
				// Vote_User and Vote_Select, which discards earlier votes. vote.Content must not
				// be null here.
				if(vote.Type!=type || vote.Content.Trim()!=content.Trim())
				{
					db.ExecuteNonQuery("Update Pellenex_Vote Set Vote_Type="+vote.Type+",Vote_Content=?,Vote_Vote='"+vote.Vote+"',Vote_Click=0,Vote_User='',Vote_Select='' Where ID="+vote.ID,new OleDbParameter("@Content",vote.Content));
				}
			}
			TopicContentSql="Update Pellenex_Content Set Topic_Content=?";
			// The extra columns are appended only when Mode equals that constant: state goes to
			// the content table, colour and coin go to the topic table.
			if(topic.Mode==Pellenex.Enum.TopicMode.Right)
			{
				TopicContentSql=TopicContentSql+",Topic_State=?";
			}
			if(topic.Mode==Pellenex.Enum.TopicMode.Color)
			{
				TopicInfoSql=TopicInfoSql+",Topic_TitleColor='"+topic.TitleColor+"'";
			}
			if(topic.Mode==Pellenex.Enum.TopicMode.Coin)
			{
				TopicInfoSql=TopicInfoSql+",Topic_Coin="+topic.Coin;
			}
			// The WHERE clauses go on last, after every SET fragment has been added.
			TopicInfoSql=TopicInfoSql+" Where ID="+topic.ID;
			TopicContentSql=TopicContentSql+" Where ID="+topic.ID;

			// TopicInfoSql has exactly one placeholder, for the title.
			db.ExecuteNonQuery(TopicInfoSql,new OleDbParameter("@Title",topic.Title));
			// In Right mode the SQL holds two placeholders, Content then State, and the array
			// order matches them.
			db.ExecuteNonQuery(TopicContentSql,topic.Mode==Pellenex.Enum.TopicMode.Right?new OleDbParameter[]{new OleDbParameter("@Content",topic.Content),new OleDbParameter("@State",topic.State)}:new OleDbParameter[]{new OleDbParameter("@Content",topic.Content)});
		}

		/// <summary>
		/// Soft-deletes the topic and its replies, then lowers the global totals by one topic and
		/// by topic.Reply replies. It also lowers the board's own topic count and the totals of the
		/// board chain. Finally it adds TopicDelCoin and TopicDelPoint to the author's coin and
		/// points; a negative value deducts.
		/// </summary>
		public static void DelTopic(Pellenex.Model.TopicInfo topic,int TopicDelCoin,int TopicDelPoint,string BoardFatherPath,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsDel=1 Where ID="+topic.ID.ToString());
			db.ExecuteNonQuery("Update Pellenex_Config Set Total_Topic=Total_Topic-1,Total_Reply=Total_Reply-"+topic.Reply);
			db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount-1 Where ID="+topic.BoardID);
			// The path is rebuilt from the board's stored father path plus its own ID and "|".
			// MakeID's result is split on commas, and each piece is used as a board ID.
			BoardFatherPath=db.ExecuteScalar("Select Board_FatherPath From Pellenex_Board Where ID="+topic.BoardID).ToString()+topic.BoardID+"|";
			foreach(string boardid in Pellenex.Function.StrDeal.MakeID(BoardFatherPath).Split(','))
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic-1,Board_TotalReply=Board_TotalReply-"+topic.Reply+" Where ID="+boardid);
			}
			// The reply table name carries topic.Table as a suffix. For example, Table 2 gives
			// Pellenex_Reply2.
			db.ExecuteNonQuery("Update Pellenex_Reply"+topic.Table+" Set Reply_IsDel=1 Where Reply_TopicID="+topic.ID);
			db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin+"+TopicDelCoin.ToString()+",User_Point=User_Point+"+TopicDelPoint.ToString()+" Where ID="+topic.AddUserID);
			PublicDAL.Refresh_BoardActive(db);
		}

		/// <summary>
		/// Sets the featured flag, then rewards the author with coin and points and increments
		/// User_GoodTopic.
		/// </summary>
		public static void GoodTopic(Pellenex.Model.TopicInfo topic,int TopicGoodCoin,int TopicGoodPoint,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsGood=1 Where ID="+topic.ID.ToString());
			db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin+"+TopicGoodCoin.ToString()+",User_Point=User_Point+"+TopicGoodPoint.ToString()+",User_GoodTopic=User_GoodTopic+1 Where ID="+topic.AddUserID);
		}
		
		/// <summary>
		/// Clears only the flag. The coin, points and User_GoodTopic added by GoodTopic are left as
		/// they are.
		/// </summary>
		public static void DelGoodTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsGood=0 Where ID="+topic.ID.ToString());
		}
		
		/// <summary>
		/// Moves the topic's counts off the old board and its chain, then adds them to the new
		/// board and its chain. It also repoints uploads, the topic and content rows, replies and
		/// any vote to MoveID. Global Config totals are not touched.
		/// </summary>
		public static void MoveTopic(Pellenex.Model.TopicInfo topic,int MoveID,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount-1 Where ID="+topic.BoardID);
			string BoardFatherPath=db.ExecuteScalar("Select Board_FatherPath From Pellenex_Board Where ID="+topic.BoardID).ToString()+topic.BoardID+"|";
			foreach(string beardid in Pellenex.Function.StrDeal.MakeID(BoardFatherPath).Split(','))
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic-1,Board_TotalReply=Board_TotalReply-"+topic.Reply+" Where ID="+beardid);
			}
			db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount+1 Where ID="+MoveID);

			BoardFatherPath=db.ExecuteScalar("Select Board_FatherPath From Pellenex_Board Where ID="+MoveID).ToString()+(MoveID)+"|";
			foreach(string bid in Pellenex.Function.StrDeal.MakeID(BoardFatherPath).Split(','))
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic+1,Board_TotalReply=Board_TotalReply+"+topic.Reply+" Where ID="+bid);
			}

			db.ExecuteNonQuery("Update Pellenex_Upload Set Upload_BoardID="+MoveID+" Where Upload_TopicID="+topic.ID);
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_BoardID="+MoveID+" Where ID="+topic.ID);
			db.ExecuteNonQuery("Update Pellenex_Content Set Topic_BoardID="+MoveID+" Where ID="+topic.ID);
			db.ExecuteNonQuery("Update Pellenex_Reply"+topic.Table+" Set Reply_BoardID="+MoveID+" Where Reply_TopicID="+topic.ID);
			// VoteNum is used here as the vote row's ID, and 0 skips the vote update.
			if(topic.VoteNum!=0)
			{
				db.ExecuteNonQuery("Update Pellenex_Vote Set Vote_BoardID="+MoveID+" Where ID="+topic.VoteNum);
			}
			PublicDAL.Refresh_BoardActive(db);
		}

		/// <summary>
		/// MainTopTopic sets Topic_Active to 1, TopTopic sets it to 2, and DelTopTopic resets both
		/// columns to 0.
		/// </summary>
		public static void MainTopTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_Active=1,Topic_IsTop=1 Where ID="+topic.ID.ToString());
		}

		public static void TopTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_Active=2,Topic_IsTop=1 Where ID="+topic.ID.ToString());
		}

		public static void DelTopTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_Active=0,Topic_IsTop=0 Where ID="+topic.ID.ToString());
		}

		/// <summary>
		/// Lock and hide each come as a pair of methods that set a single flag column to 1 or 0.
		/// </summary>
		public static void LockTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsLock=1 Where ID="+topic.ID.ToString());
		}

		public static void DelLockTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsLock=0 Where ID="+topic.ID.ToString());
		}

		public static void HideTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsHide=1 Where ID="+topic.ID.ToString());
		}

		public static void DelHideTopic(Pellenex.Model.TopicInfo topic,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_IsHide=0 Where ID="+topic.ID.ToString());
		}

		/// <summary>
		/// Opens and disposes its own connection. When no row matches, the returned VoteInfo keeps
		/// its default values.
		/// </summary>
		public static Pellenex.Model.VoteInfo ReadVoteInfo(int ID)
		{
			Pellenex.Model.VoteInfo vote=new Pellenex.Model.VoteInfo();
			using(DataBase db=new DataBase())
			{
				using(OleDbDataReader dr=db.ExecuteReader("Select Vote_Type,Vote_Content From Pellenex_Vote Where ID="+ID))
				{
					if(dr.Read())
					{
						vote.Type=dr.GetInt32(0);
						vote.Content=dr[1].ToString();
					}
				}
			}
			return vote;
		}

		/// <summary>
		/// ID is a comma-separated list of group IDs to leave out. A blank ID lists every group.
		/// Returns concatenated option tags, or an empty string when no rows come back.
		/// </summary>
		public static string ReadGroup(string ID,int type)
		{
			string GroupStr=string.Empty;
			using(DataBase db=new DataBase())
			{
				System.Data.DataTable dtGroup=new System.Data.DataTable();
				if(ID.Trim()!=string.Empty)
				{
					dtGroup=db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Where ID Not In("+ID+") Order By Group_Type,Group_Order");
				}
				else
				{
					dtGroup=db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Order By Group_Type,Group_Order");
				}
				for(int k=0;k<dtGroup.Rows.Count;k++)
				{
					GroupStr=GroupStr+"<option value="+dtGroup.Rows[k]["ID"].ToString()+">"+dtGroup.Rows[k]["Group_Name"].ToString()+"</option>";
				}
				dtGroup.Clear();
			}
			return GroupStr;
		}

		/// <summary>
		/// Lists only the groups whose IDs appear in the comma-separated ID list.
		/// </summary>
		public static string ReadGroup(string ID)
		{
			string GroupStr=string.Empty;
			using(DataBase db=new DataBase())
			{
				System.Data.DataTable dtGroup=db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Where ID In ("+ID+") Order By Group_Type,Group_Order");
				for(int k=0;k<dtGroup.Rows.Count;k++)
				{
					GroupStr=GroupStr+"<option value="+dtGroup.Rows[k]["ID"].ToString()+">"+dtGroup.Rows[k]["Group_Name"].ToString()+"</option>";
				}
				dtGroup.Clear();
			}
			return GroupStr;
		}

		public static string ReadBoardName(int BoardID,DataBase db)
		{
			return db.ExecuteScalar("Select Board_Title From Pellenex_Board Where ID="+BoardID).ToString();
		}
	}
}
