/*
 * Moves every topic from one board to another and carries the board statistics with them. The
 * source board's totals are read first, subtracted along the source path and added along the
 * target path. Then each table that holds a board ID is repointed from FromID to ToID, including
 * every reply table listed in Pellenex_Table. Board activity is refreshed last through
 * PublicDAL.Refresh_BoardActive.
 */
namespace Pellenex.DAL
{
	using System;
	using System.Data;
    using System.Data.OleDb;
	using Pellenex.Model;
	using Pellenex.Function;

	/// <summary>
	/// Summary description for AdminTopicMoveDAL.
	/// </summary>
	public class AdminTopicMoveDAL
	{
		public AdminTopicMoveDAL()
		{
		}

		public void MoveTopic(int FromID,int ToID,string FromFatherPath,string ToFatherPath,DataBase db)
		{
			int FromTotalTopic=0;
			int FromTotalReply=0;
			int FromTopicCount=0;
			// The totals must be read before any update. If no row matches, all three stay zero
			// and only the board IDs move.
			OleDbDataReader dr=db.ExecuteReader("Select Board_TotalTopic,Board_TotalReply,Board_TopicCount From Pellenex_Board Where ID="+FromID);
			using(dr)
			{
				if(dr.Read())
				{
					FromTotalTopic=dr.GetInt32(0);
					FromTotalReply=dr.GetInt32(1);
					FromTopicCount=dr.GetInt32(2);
				}
			}
			// The source board keeps no topics of its own, so its direct count is zeroed and added
			// to the target.
			db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=0 Where ID="+FromID);
			db.ExecuteNonQuery("Update Pellenex_Board Set Board_TopicCount=Board_TopicCount+"+FromTopicCount+" Where ID="+ToID);

			// The father path plus the board's own ID is split on commas into the IDs of the
			// boards to adjust.
			FromFatherPath=StrDeal.MakeID(FromFatherPath+FromID+"|");
			string[] FromPathArr=FromFatherPath.Split(',');
			foreach(string FromPath in FromPathArr)
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic-"+FromTotalTopic+",Board_TotalReply=Board_TotalReply-"+FromTotalReply+" Where ID="+FromPath);
			} 

			ToFatherPath=StrDeal.MakeID(ToFatherPath+ToID+"|");
			string[] ToPathArr=ToFatherPath.Split(',');
			foreach(string ToPath in ToPathArr)
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TotalTopic=Board_TotalTopic+"+FromTotalTopic+",Board_TotalReply=Board_TotalReply+"+FromTotalReply+" Where ID="+ToPath);
			}

			db.ExecuteNonQuery("Update Pellenex_Topic Set Topic_BoardID="+ToID+" Where Topic_BoardID="+FromID);
			db.ExecuteNonQuery("Update Pellenex_Content Set Topic_BoardID="+ToID+" Where Topic_BoardID="+FromID);

            using (DataTable dt = db.ExecuteDataTable("Select Table_Order From Pellenex_Table Order By ID"))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    db.ExecuteNonQuery("Update Pellenex_Reply" + dt.Rows[i][0].ToString() + " Set Reply_BoardID=" + ToID + " Where Reply_BoardID=" + FromID);
                }
            }

            db.ExecuteNonQuery("Update Pellenex_Log Set Log_BoardID=" + ToID + " Where Log_BoardID=" + FromID);
            db.ExecuteNonQuery("Update Pellenex_Upload Set Upload_BoardID=" + ToID + " Where Upload_BoardID=" + FromID);
            db.ExecuteNonQuery("Update Pellenex_Vote Set Vote_BoardID=" + ToID + " Where Vote_BoardID=" + FromID);            
            PublicDAL.Refresh_BoardActive(db);
		}
	}
}
