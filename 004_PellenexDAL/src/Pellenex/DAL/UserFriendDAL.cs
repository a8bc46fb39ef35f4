/*
 * Keeps a user's friends as a comma-separated user ID string in User_Friend. The string is read
 * with ReadUserFriend, shown a page at a time through PagerClass with an ID IN filter sorted by ID
 * descending, and written back whole by UpdateFriend. CheckUser turns a user name into an ID.
 */
using System;
using System.Data.OleDb;
using System.Collections;

namespace Pellenex.DAL
{
	public sealed	class UserFriendDAL
	{
		public static string ReadUserFriend(string UserID,DataBase db)
		{
			string UserFriend=string.Empty;
			object obj=db.ExecuteScalar("Select User_Friend From Pellenex_User Where ID="+UserID);
			if(obj!=null && obj!=DBNull.Value)
			{
				UserFriend=obj.ToString();
			}
			return UserFriend;
		}

		public static ArrayList ReadFriendList(int CurrentPage,int PageSize,int SizePerPage,string UserFriend,string StylePath,out string PageString,DataBase db)
		{
			ArrayList friend=new ArrayList();
			PagerClass pc=new PagerClass();
			pc.TableName="Pellenex_User";
			pc.Fields="ID,User_Sex,User_Name,User_Topic,User_Reply,User_LogTime,User_RegTime,User_Coin,User_Point";
			pc.OrderField="ID";
			pc.OrderType="Desc";
			pc.PageSize=PageSize;
			pc.CurrentPage=CurrentPage;
			pc.SizePerPage=SizePerPage;
			pc.StylePath=StylePath;
			pc.Condition="Where ID In ("+UserFriend+")";
			using(OleDbDataReader dr=pc.ExecuteReader(db))
			{
				while(dr.Read())
				{
					Pellenex.Model.UserInfo user=new Pellenex.Model.UserInfo();
					user.ID=dr.GetInt32(0);
					user.Sex=dr[1].ToString();
					user.Name=dr[2].ToString();
					user.Topic=dr.GetInt32(3);
					user.Reply=dr.GetInt32(4);
					user.LogTime=dr.GetDateTime(5);
					user.RegTime=dr.GetDateTime(6);
					user.Coin=dr.GetInt32(7);
					user.Point=dr.GetInt32(8);
					friend.Add(user);
				}
			}
			// The page count comes from the number of comma-separated entries in UserFriend.
			PageString=pc.GetPage(UserFriend.Split(',').Length);
			return friend;
		}

		public static void UpdateFriend(string UserFriend,string UserID,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_User Set User_Friend='"+UserFriend+"' Where ID="+UserID);
		}

		/// <summary>
		/// Returns the user's ID, or 0 when no user has that name.
		/// </summary>
		public static int CheckUser(string UserName,DataBase db)
		{
			int UserID=0;
			object id=db.ExecuteScalar("Select ID From Pellenex_User Where User_Name='"+SqlText(UserName)+"'");
			if(id!=null && id!=DBNull.Value)
			{
				UserID=Convert.ToInt32(id);
			}
			return UserID;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// a'b becomes a''b. A null value becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?string.Empty:value.Replace("'","''");
		}

	}
}
