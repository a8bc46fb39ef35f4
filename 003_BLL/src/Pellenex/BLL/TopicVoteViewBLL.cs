/*
 * Reads a vote through the data layer and turns its pipe-separated User and Select fields into
 * paired HTML table rows.
 */
using System;
using System.Web;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 投票查看相关操作类
	/// </summary>
	public class TopicVoteViewBLL
	{
		/// <summary>
		/// 读取投票列表
		/// </summary>
		public static string ReadVoteList(int VoteID)
		{
			string	VoteList=String.Empty;
			VoteInfo vote=new VoteInfo();
			using(DataBase db=new DataBase())
			{
				vote=TopicVoteViewDAL.ReadVote(VoteID,db);
			}
			// An ID of 0 is treated as no vote found, so an empty string is returned.
			if(vote.ID!=0)
			{
				string[] selectItem=vote.Select.Split(new Char[]{'|'});
				string[] userItem=vote.User.Split(new Char[]{'|'});
				// Skips the last split element, so "A|B|" yields two rows; User needs at least as
				// many entries as Select.
				for(int i=0;i<selectItem.Length-1;i++)
				{
					VoteList+="<tr><td width=30% class=BG_RTD align=center>"+userItem[i]+"</td><td width=70% class=Main_TD align=center>&nbsp;"+selectItem[i]+"&nbsp;</td></tr>";
				}
			}
			return VoteList;
		}	
	}
}
