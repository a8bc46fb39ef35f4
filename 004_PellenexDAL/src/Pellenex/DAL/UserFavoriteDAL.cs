/*
 * Keeps a user's favourite topics as a comma-separated ID string in User_Favorite. The string is
 * read with ReadUserFavorite, shown a page at a time through PagerClass with an ID IN filter
 * sorted by ID descending, and written back whole by UpdateFavorite. CheckTopic tests whether a
 * topic ID exists.
 */
using System;
using System.Data.OleDb;
using System.Collections;

namespace Pellenex.DAL
{
	public sealed	class UserFavoriteDAL
	{
		public static string ReadUserFavorite(string UserID,DataBase db)
		{
			string UserFavorite=string.Empty;
			object obj=db.ExecuteScalar("Select User_Favorite From Pellenex_User Where ID="+UserID);
			// A missing user or a NULL column both give an empty string.
			if(obj!=null && obj!=DBNull.Value)
			{
				UserFavorite=obj.ToString();
			}
			return UserFavorite;
		}

		public static ArrayList ReadFavoriteList(int CurrentPage,int PageSize,int SizePerPage,string UserFavorite,string StylePath,out string PageString,DataBase db)
		{
			ArrayList favorite=new ArrayList();
			PagerClass pc=new PagerClass();
			pc.TableName="Pellenex_Topic";
			pc.Fields="ID,Topic_BoardID,Topic_Title,Topic_AddUser,Topic_Click,Topic_Reply,Topic_LastReplyUser,Topic_LastReplyTime,Topic_Mode,Topic_IsLock,Topic_AddTime,Topic_VoteNum";
			pc.OrderField="ID";
			pc.OrderType="Desc";
			pc.PageSize=PageSize;
			pc.CurrentPage=CurrentPage;
			pc.SizePerPage=SizePerPage;
			pc.StylePath=StylePath;
			pc.Condition="Where ID In ("+UserFavorite+")";
			using(OleDbDataReader dr=pc.ExecuteReader(db))
			{
				while(dr.Read())
				{
					Pellenex.Model.TopicInfo topic=new Pellenex.Model.TopicInfo();
					topic.ID=dr.GetInt32(0);
					topic.BoardID=dr.GetInt32(1);
					topic.Title=dr[2].ToString();
					topic.AddUser=dr[3].ToString();
					topic.Click=dr.GetInt32(4);
					topic.Reply=dr.GetInt32(5);
					topic.LastReplyUser=dr[6].ToString();
					topic.LastReplyTime=dr.GetDateTime(7);
					topic.Mode=dr.GetInt32(8);
					topic.IsLock=dr.GetBoolean(9);
					topic.AddTime=dr.GetDateTime(10);
					topic.VoteNum=dr.GetInt32(11);
					favorite.Add(topic);
				}
			}
			// The page count uses the number of list entries, not the rows returned. For example,
			// "3,8,15" counts as 3.
			PageString=pc.GetPage(UserFavorite.Split(',').Length);
			return favorite;
		}

		public static void UpdateFavorite(string UserFavorite,string UserID,DataBase db)
		{
			db.ExecuteNonQuery("Update Pellenex_User Set User_Favorite='"+UserFavorite+"' Where ID="+UserID);
		}

		/// <summary>
		/// True when any topic row has this ID, whatever its delete flag.
		/// </summary>
		public static bool CheckTopic(int ID,DataBase db)
		{
			bool Flag=false;
			object id=db.ExecuteScalar("Select ID From Pellenex_Topic Where ID="+ID);
			if(id!=null && id!=DBNull.Value)
			{
				Flag=true;
			}
			return Flag;
		}

	}
}
