/*
 * Reads only the Vote_Select and Vote_User columns of one Pellenex_Vote row into a VoteInfo,
 * through a DataBase the caller passes in.
 */
using System.Data.OleDb;

namespace Pellenex.DAL
{
	public sealed class TopicVoteViewDAL
	{
		public static Pellenex.Model.VoteInfo ReadVote(int VoteID,DataBase db)
		{
			Pellenex.Model.VoteInfo vote=new Pellenex.Model.VoteInfo();
			using(OleDbDataReader dr=db.ExecuteReader("Select Vote_Select,Vote_User From Pellenex_Vote Where ID="+VoteID.ToString()))
			{
				// If no row matches, the VoteInfo stays unfilled.
				if(dr.Read())
				{
					vote.ID=VoteID;
					vote.Select=dr[0].ToString();
					vote.User=dr[1].ToString();
				}
			}
			return vote;
		}

	}
}
