/*
 * Static helpers that keep daily counters, the online list and the peak-visitor record in the
 * config, board and online tables, all through a caller-supplied DataBase. BbsUpdate zeroes
 * today's counters when the day changes and stamps the active time. BbsOnline tallies online rows
 * into ref arguments, either building an HTML user table or just counting, then deletes stale
 * online rows. UpdateHightest writes a new peak count with the current time.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Web;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
	public sealed class IndexDAL
	{
		/// <summary>
		/// Only the day of month is compared. An ActiveTime on the 5th with now on the 6th triggers
		/// the reset, and the method then returns true so the caller knows counters were zeroed and
		/// the board cache refreshed.
		/// </summary>
		public static bool BbsUpdate(DateTime ActiveTime,DataBase db)
		{
			string SQLString=string.Empty;
			bool Refresh=false;
			if(ActiveTime.Day!=DateTime.Now.Day)
			{
				db.ExecuteNonQuery("Update Pellenex_Board Set Board_TodayTopic=0,Board_TodayReply=0");
				PublicDAL.Refresh_BoardCache(db);
				SQLString="Update Pellenex_Config Set Today_Topic=0,Today_Reply=0,Active_Time='"+DateTime.Now.ToString()+"' Where ID=1";
				Refresh=true;
			}
			else
			{
				SQLString="Update Pellenex_Config Set Active_Time='"+DateTime.Now.ToString()+"' Where ID=1";
			}
			db.ExecuteNonQuery(SQLString);
			return Refresh;
		}


		/// <summary>
		/// In the list branch the counts are only incremented, so the caller must pass them in as
		/// zero. OnlineUserCache is rebuilt as |id|id| from registered users only.
		/// </summary>
		public static void BbsOnline(bool IsUserList,ref int OnlineGuest,ref int OnlineReg,ref int OnlineUser,ref string OnlineUserCache ,int RefreshTime,DataBase db)
		{
			OnlineUserCache="|";
			if(IsUserList)
			{
				StringBuilder sb=new StringBuilder();
				sb.Append("<table width=100% border=0><tr>");
				using(OleDbDataReader dr= db.ExecuteReader("Select UserID,User_Name,User_Pic,Possition,User_ActiveTime,User_Order From Pellenex_Online Order By User_Order"))
				{
					while(dr.Read())
					{
						OnlineUser++;
						// User_Order 7 marks a guest row, and every other value counts as a
						// registered user.
						if(dr.GetInt32(5)==7)
						{
							OnlineGuest++;
							sb.Append("<td width=20%><img src='"+ dr[2].ToString() +"'>&nbsp;<span style='cursor:hand' title='论坛位置："+ dr[3].ToString() +"\n活动时间："+ dr[4].ToString() +"'>访客</span></td>");
						}
						else
						{
							OnlineReg++;
							OnlineUserCache=OnlineUserCache+dr[0].ToString()+"|"; 
							sb.Append("<td width=20%><img src='"+ dr[2].ToString() +"'>&nbsp;<a href='User_Info.aspx?Name=" + HttpUtility.UrlEncode(dr[1].ToString()) + "' target=_blank title='论坛位置：" + dr[3].ToString() + "\n活动时间：" + dr[4].ToString() + "'>" + dr[1].ToString() + "</a></td>");
						}
						// Starts a new table row after every fifth cell, counting guests and
						// registered users together.
						if (OnlineUser % 5 == 0)
						{
							sb.Append("</tr><tr>");
						}              
					}
				}
				sb.Append("</tr></table>"); 
				PublicDAL.SetValue("User_List",sb.ToString());
			}
			else
			{
				object UserCount=db.ExecuteScalar("Select Count(UserID) From Pellenex_Online");
				if(UserCount!=null && UserCount!=System.DBNull.Value)
				{
					OnlineUser=Convert.ToInt32(UserCount);
				}
				else
				{
					// A missing count falls back to 1, not 0, and the guest count below does the
					// same.
					OnlineUser=1;
				}

				object GuestCount=db.ExecuteScalar("Select Count(UserID) From Pellenex_Online Where User_Order=7");
				if(GuestCount!=null && GuestCount!=System.DBNull.Value)
				{
					OnlineGuest=Convert.ToInt32(GuestCount);
				}
				else
				{
					OnlineGuest=1;
				}
				OnlineReg=OnlineUser-OnlineGuest;
				using(OleDbDataReader dr= db.ExecuteReader("Select UserID From Pellenex_Online Where User_Order<>7"))
				{
					while(dr.Read())
					{
						OnlineUserCache=OnlineUserCache+dr[0].ToString()+"|"; 
					}
				}
			}			
			// RefreshTime is in minutes and DateDiff returns seconds, so a value of 20 gives a
			// 1200-second cutoff. The delete runs after the tallies, so stale rows are still
			// counted on this call.
			db.ExecuteNonQuery("Delete From Pellenex_Online Where DateDiff('s',User_ActiveTime,now()) > " + RefreshTime*60 + "");
		}

		public static void UpdateHightest(int HightestNum,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_Config Set Hightest_Num="+ HightestNum +",Hightest_Time='"+ DateTime.Now.ToString()+"' Where ID=1");
		}
	}
}
