/*
 * Records one user's ballot on a poll. Poll data is held as pipe-separated strings: Vote holds
 * per-option counts, User holds voter names, and Select holds each voter's chosen options numbered
 * from 1. Vote reads the poll, rejects a name already in User, and rebuilds the count string for a
 * single-choice (Type 0) or multiple-choice poll. It then appends the voter and selection, writes
 * the poll back through TopicVoteDAL.UpdateVote on the same connection, and alerts with a redirect
 * to the topic.
 */
using System;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 投票相关操作类
	/// </summary>
	public sealed class TopicVoteBLL
	{
		/// <summary>
		/// VoteNum holds 0-based option indexes as text: one index for single choice, or several
		/// separated by commas or dots for multiple choice.
		/// </summary>
		public static void Vote(int VoteID,int BoardID,int TopicID,string VoteNum,int CurrentPage)
		{
			//建立连接
			DataBase db=new DataBase();
			//初始化变量
			VoteInfo vote=TopicVoteDAL.ReadVote(VoteID,db);
			string MyVote=string.Empty;
			string[] VoteList,Vtemp;
			int i,j;

			//检查已投票做一调整
			string[] user=vote.User.Split(new Char[]{'|'});
			for(i=0;i<user.Length;i++)
			{
				if(Filter.SafeCode(Session.Name)==user[i])
				{
					// The connection is disposed before the alert.
					db.Dispose();
					Script.Alert("你已经投过票了");
				}
			}

			//区分单选还是多选
			if(vote.Type==0)
			{
				//修改投票内容
				VoteList=vote.Vote.Split(new Char[]{'|'});
				//组合成新的投票List
				for(i=0;i<VoteList.Length;i++)
				{
					// Indexes are matched as strings. Example: Vote "3|5|0" with VoteNum "1" gives
					// MyVote "3|6|0|"; the rebuilt string always ends with "|".
					if(i.ToString()==VoteNum)
					{
						MyVote+=(Convert.ToInt32(VoteList[i])+1)+"|";
					}
					else
					{
						MyVote+=VoteList[i]+"|";
					}
				}
				//添加投票User
				vote.User+=Filter.SafeCode(Session.Name)+"|";
				//添加投票Select
				vote.Select+=(Convert.ToInt32(VoteNum)+1)+"|";
				//更新vote表
				vote.Vote=MyVote;
				// Click holds how many options this ballot marked, which is always 1 for single
				// choice.
				vote.Click=1;
				TopicVoteDAL.UpdateVote(vote,db);
				db.Dispose();
				Script.Alert("投票成功","Topic.aspx?BoardID="+BoardID+"&TopicID="+TopicID+"&Page="+CurrentPage);
			}
			else
			{
				//修改投票内容
				VoteList=vote.Vote.Split(new Char[]{'|'});
				//多选.替代逗号
				VoteNum=VoteNum.Replace(",",".");
				// Commas are turned into dots first, so "0,2" and "0.2" both split into "0" and
				// "2".
				Vtemp=VoteNum.Split(new Char[]{'.'});
				bool IsSelected=false;
				//多选中投票人数增多
				int n=0;
				string MyVoteSelect=string.Empty;
				//组合成新的投票List
				for(i=0;i<VoteList.Length;i++)
				{
					for(j=0;j<Vtemp.Length;j++)
					{
						if(Vtemp[j]==i.ToString())
						{
							IsSelected=true;
							n++;
							// Example: Vote "4|1|7" with VoteNum "0,2" gives MyVote "5|1|8|",
							// MyVoteSelect "1.3." and n 2. A repeated index such as "1,1" raises n
							// and MyVoteSelect twice, but that option's count rises only once.
							MyVoteSelect+=(Convert.ToInt32(Vtemp[j])+1)+".";
						}
					}
					if(IsSelected)
					{
						MyVote+=(Convert.ToInt32(VoteList[i])+1)+"|";
					}
					else
					{
						MyVote+=VoteList[i]+"|";
					}
					// The flag is reset so each option is judged only by its own match.
					IsSelected=false;
				}
				//添加投票User
				vote.User+=Filter.SafeCode(Session.Name)+"|";
				//添加投票Select
				vote.Select+=MyVoteSelect+"|";
				//更新vote表
				vote.Vote=MyVote;
				//更新投票人数
				vote.Click=n;
				TopicVoteDAL.UpdateVote(vote,db);
				db.Dispose();
				Script.Alert("投票成功","Topic.aspx?BoardID="+BoardID+"&TopicID="+TopicID+"&Page="+CurrentPage);				
			}
		}
	}
}
