/*
 * Loads one Pellenex_Vote row into a VoteInfo and writes one back, both through a DataBase the
 * caller passes in, so a read and an update can share one connection.
 */
using System;
using System.Data.OleDb;

namespace Pellenex.DAL
{
	public sealed class TopicVoteDAL
	{
		public static Pellenex.Model.VoteInfo ReadVote(int VoteID,DataBase db)
		{
			Pellenex.Model.VoteInfo vote=new Pellenex.Model.VoteInfo();
			using(OleDbDataReader dr=db.ExecuteReader("Select Vote_Vote,Vote_Type,Vote_Select,Vote_User From Pellenex_Vote Where ID="+VoteID.ToString()))
			{
				// If no row matches, the VoteInfo comes back unfilled, with its ID left unset.
				if(dr.Read())
				{
					vote.ID=VoteID;
					vote.Vote=dr[0].ToString();
					vote.Type=dr.GetInt32(1);
					vote.Select=dr[2].ToString();
					vote.User=dr[3].ToString();
				}
			}
			return vote;
		}

		public static void UpdateVote(Pellenex.Model.VoteInfo vote,DataBase db)
		{
			// Vote_Click is raised by vote.Click, not overwritten, so Click holds an increment.
			db.ExecuteNonQuery("Update Pellenex_Vote Set Vote_Vote='"+vote.Vote+"',Vote_Click=Vote_Click+"+vote.Click+",Vote_Select='"+vote.Select+"',Vote_User='"+vote.User+"' Where ID="+vote.ID);
		}

	}	
}
