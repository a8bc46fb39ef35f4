/*
 * Recomputes forum statistics from the user, topic and reply tables and stores them in
 * Pellenex_Config and Pellenex_Board, then refreshes the shared cache through
 * PublicDAL.Refresh_Cache. Replies are spread over several tables, each named Pellenex_Reply plus
 * a Table_Order value from Pellenex_Table, so every reply count loops over those tables.
 * DeleteTrashData removes topics whose board is gone and replies whose topic is gone, then reruns
 * RefreshTopicData so the counts match what remains.
 */
namespace Pellenex.DAL
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using Pellenex.Model;

	/// <summary>
	/// Summary description for AdminResetDAL.
	/// </summary>
	public class AdminResetDAL
	{
		public AdminResetDAL()
		{
		}

		/// <summary>
		/// Counts users for each of the two User_Sex values and sums them as the total, so a user
		/// with any other User_Sex value is left out. The user with the highest ID is taken as the
		/// newest user, and all four values are written into Pellenex_Config.
		/// </summary>
		public void RefreshUserData(DataBase db)
		{
			int BoyCount=0;
			int GirlCount=0;
			string NewUser=string.Empty;
			object obj=null;

			obj=db.ExecuteScalar("Select Count(ID) From Pellenex_User Where User_Sex='男'");
			// A null or DBNull result leaves the count at zero; the same check guards every scalar
			// read in this class.
			if(obj!=null && obj!=System.DBNull.Value)
			{
				BoyCount=Convert.ToInt32(obj);
			}
			obj=db.ExecuteScalar("Select Count(ID) From Pellenex_User Where User_Sex='女'");
			if(obj!=null && obj!=System.DBNull.Value)
			{
				GirlCount=Convert.ToInt32(obj);
			}
			int TotalUser=BoyCount+GirlCount;
            obj = db.ExecuteScalar("Select Top 1 User_Name From Pellenex_User Order By ID Desc");
			if(obj!=null && obj!=System.DBNull.Value)
			{
				NewUser=obj.ToString();
			}
			db.ExecuteNonQuery("Update Pellenex_Config Set Total_User="+TotalUser.ToString()+",User_Boy="+BoyCount.ToString()+",User_Girl="+GirlCount.ToString()+",New_User='"+SafeStr(NewUser)+"'");
			PublicDAL.Refresh_Cache(db);
		}

		/// <summary>
		/// Works in three passes: each board's own undeleted topics and replies, then totals rolled
		/// up through the board tree by depth, then forum-wide totals written to Pellenex_Config.
		/// </summary>
		public void RefreshTopicData(DataBase db)
		{
			int TopicCount=0;
			int ReplyCount=0;
			DataTable dt=new DataTable();
			object obj=null;

            dt = db.ExecuteDataTable("Select ID From Pellenex_Board Order By ID");
			for(int i=0;i<dt.Rows.Count;i++)
			{
				string BoardID=dt.Rows[i][0].ToString();
				obj=db.ExecuteScalar("Select Count(ID) From Pellenex_Topic Where Topic_BoardID="+BoardID+" And Topic_IsDel=0");
				if(obj!=null && obj!=System.DBNull.Value)
				{
					TopicCount=Convert.ToInt32(obj);
				}
				
				using(DataTable rDT=db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
				{
					for(int j=0;j<rDT.Rows.Count;j++)
					{
                        obj = db.ExecuteScalar("Select Count(ID) From Pellenex_Reply" + rDT.Rows[j][0].ToString() + " Where Reply_BoardID=" + BoardID + " And Reply_IsDel=0");
						if(obj!=null && obj!=System.DBNull.Value)
						{
							ReplyCount+=Convert.ToInt32(obj);
						}
					}
				}
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount="+TopicCount+",Board_TotalTopic="+TopicCount+",Board_TotalReply="+ReplyCount+" Where ID="+BoardID);
				// Both counters are reset for the next board, because ReplyCount accumulates over
				// all reply tables.
				TopicCount=0;
				ReplyCount=0;
			}
			dt.Clear();
			TopicCount=0;
			ReplyCount=0;
			int Depth=Convert.ToInt32(db.ExecuteScalar("Select Max(Board_Depth) From Pellenex_Board"));
			int _TotalTopic=0;
			int _TotalReply=0;
			// Boards are walked from the deepest level up, so a parent reads child totals already
			// updated in this pass. For example, a depth-2 child with Board_TotalTopic 5 under a
			// depth-1 board with Board_TopicCount 3 gives the parent a Board_TotalTopic of 8.
			for(int i=Depth;i>=0;i--)
			{
				dt=db.ExecuteDataTable("Select ID From Pellenex_Board Where Board_Depth="+i);
				for(int j=0;j<dt.Rows.Count;j++)
				{
					string BoardID=dt.Rows[j][0].ToString();
					OleDbDataReader dr=db.ExecuteReader("Select Board_TotalTopic,Board_TotalReply,ID From Pellenex_Board Where Board_FatherID="+BoardID);
					while(dr.Read())
					{
						_TotalTopic+=dr.GetInt32(0);
						_TotalReply+=dr.GetInt32(1);
					}
					dr.Close();
                    // The topic total restarts from the board's own count, while the reply total
                    // adds the children's sum on top of the value set in the first pass.
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TopicCount+" + _TotalTopic + ",Board_TotalReply=Board_TotalReply+" + _TotalReply + " Where ID=" + BoardID);

					_TotalTopic=0;
					_TotalReply=0;
				}
			}

			dt.Clear();
			TopicCount=0;
			ReplyCount=0;
            obj = db.ExecuteScalar("Select Count(ID) From Pellenex_Topic Where Topic_IsDel=0");
			if(obj!=null && obj!=System.DBNull.Value)
			{
				TopicCount=Convert.ToInt32(obj);
			}
			using(DataTable rDT=db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
			{
				for(int i=0;i<rDT.Rows.Count;i++)
				{
                    obj = db.ExecuteScalar("Select Count(ID) From Pellenex_Reply" + rDT.Rows[i][0].ToString() + " Where Reply_IsDel=0");
					if(obj!=null && obj!=System.DBNull.Value)
					{
						ReplyCount+=Convert.ToInt32(obj);
					}
				}
			}
			db.ExecuteNonQuery("Update Pellenex_Config Set Total_Topic="+TopicCount.ToString()+",Total_Reply="+ReplyCount.ToString());
			PublicDAL.Refresh_Cache(db);		
		}

		public void DeleteTrashData(DataBase db)
		{
			db.ExecuteNonQuery("Delete From Pellenex_Topic Where Topic_BoardID Not In (Select ID From Pellenex_Board)");
			using(DataTable dt=db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
			{
				for(int i=0;i<dt.Rows.Count;i++)
				{
                    db.ExecuteNonQuery("Delete From Pellenex_Reply" + dt.Rows[i][0].ToString() + " Where Reply_TopicID Not In (Select ID From Pellenex_Topic)");
				}
			}
			RefreshTopicData(db);
		}

		public void RefreshCache(DataBase db)
		{
			PublicDAL.Refresh_Cache(db);
		}

		/// <summary>
		/// Doubles single quotes so text fits inside a quoted SQL literal, e.g. O'Neil becomes
		/// O''Neil; null is returned unchanged.
		/// </summary>
		private static string SafeStr(string Value)
		{
			if(Value==null)
				return null;
			return Value.Replace("'","''");
		}
	}
}
