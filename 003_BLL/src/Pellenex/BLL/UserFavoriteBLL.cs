/*
 * Shows, removes and adds the current user's favourite topics. Favourites are one comma-separated
 * string of topic IDs per user, read with ReadUserFavorite and written back whole with
 * UpdateFavorite. Display streams the output in three parts: the header template, one row template
 * per topic in the paged list, and a footer carrying the paging HTML that ReadFavoriteList returns
 * through its out parameter. DelFavorite and AddFavorite edit the ID string and then alert with a
 * redirect to User_Favorite.aspx.
 */
using System;
using System.Web;
using System.Text;
using System.Collections;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 用户收藏相关操作类
	/// </summary>
	public sealed class UserFavoriteBLL
	{
		/// <summary>
		/// 显示用户收藏列表
		/// </summary>
		public static void Display(int CurrentPage,int PageSize,int SizePerPage)
		{
			//显示头部模版
			StringBuilder str=new StringBuilder();
			str.Append(Template.UserFavorite1);
			str.Replace("{$Bbs_Name}",Forum.BbsName);
			str.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
			str.Replace("{$Style_Path}",Forum.StylePath);
			HttpContext.Current.Response.Write(str);
			// The builder is emptied after each write so it can be reused for every row and for
			// the footer.
			str.Remove(0,str.Length);
			//分页变量
			string Page=string.Empty;
			//建立连接
			DataBase db=new DataBase();
			//读取用户收藏
			string UserFavorite=UserFavoriteDAL.ReadUserFavorite(Session.ID,db);
			//如果存在则进行操作
			if(UserFavorite.Trim()!=string.Empty)
			{
				//读取用户收藏的列表
				ArrayList FavoriteList=UserFavoriteDAL.ReadFavoriteList(CurrentPage,PageSize,SizePerPage,UserFavorite,Forum.StylePath,out Page,db);
				string pic=string.Empty;
				//显示收藏列表
				foreach(TopicInfo topic in FavoriteList)
				{
					str.Append(Template.UserFavorite2);
					str.Replace("{$Style_Path}",Forum.StylePath);//模版寸放目录
					str.Replace("{$ID}",topic.ID.ToString());
					str.Replace("{$Topic_AddUser}",Filter.ReCode(topic.AddUser));
					str.Replace("{$Topic_Click}",topic.Click.ToString());
					str.Replace("{$Topic_Reply}",topic.Reply.ToString());
					str.Replace("{$Topic_LastReplyUser}",Filter.ReCode(topic.LastReplyUser));
					str.Replace("{$Topic_LastReplyTime}",topic.LastReplyTime.ToString());
					//设置主题状态图片
					if(topic.Reply>10)
					{
						pic=Forum.StylePath+"/topic_hot.gif";
					}
					else
					{
						pic=Forum.StylePath+"/topic_normal.gif";
					}
					if (topic.IsGood)
					{
						topic.Title="<a href=Topic.aspx?BoardID="+topic.BoardID+"&TopicID="+topic.ID+">"+topic.Title+"</a>&nbsp;&nbsp;<img src='"+Forum.StylePath+"/good.gif' border=0>";
						pic=Forum.StylePath+"/topic_good.gif";
					} 
					else
					{
						topic.Title="<a href=Topic.aspx?BoardID="+topic.BoardID+"&TopicID="+topic.ID+">"+topic.Title+"</a>";
					}
					if (topic.VoteNum!=0)
					{
						pic=Forum.StylePath+"/topic_vote.gif";
					}
					if (topic.IsLock)
					{
						pic=Forum.StylePath+"/topic_lock.gif";
					}
					// The new.gif mark appears when the topic's add date matches today's server
					// date.
					if(topic.AddTime.Year==DateTime.Now.Year && topic.AddTime.Month==DateTime.Now.Month && topic.AddTime.Day==DateTime.Now.Day)
					{
						topic.Title=topic.Title+"&nbsp;&nbsp;<img src="+Forum.StylePath+"/new.gif align=absmiddle>";
					}
					str.Replace("{$Topic_Pic}",pic);//主题状态图片
					// Filter.ReCode is applied after the link and image HTML has been added to the
					// title.
					str.Replace("{$Topic_Title}",Filter.ReCode(topic.Title));
					str.Replace("{$Topic_Page}",PageLead.GetFollowPage(topic.BoardID,topic.ID,topic.Reply,10,Forum.StylePath));
					HttpContext.Current.Response.Write(str);
					str.Remove(0,str.Length);
				}
			}			
			//显示尾部
			str.Append(Template.UserFavorite3);
			str.Replace("{$Style_Path}",Forum.StylePath);//模版寸放目录
			str.Replace("{$Pellenex_Foot}",Template.Foot);//底部模板
			str.Replace("{$UserFavorite_Page}",Page);//收藏列表页码
			HttpContext.Current.Response.Write(str);
			// The connection is kept open until the whole page has been written.
			db.Dispose();
		}

		/// <summary>
		/// 删除用户收藏
		/// </summary>
		public static void DelFavorite(string DelID)
		{
			//判断参数
			if(DelID!=null&&DelID.Trim()!=string.Empty)
			{
				//建立连接
				DataBase db=new DataBase();
				//读取用户收藏
				string UserFavorite=UserFavoriteDAL.ReadUserFavorite(Session.ID,db);
				//判断是否已存在
				if(UserFavorite!=string.Empty)
				{
					// DelID is a comma-separated list of topic IDs. A null or blank value skips
					// straight to the success alert.
					string[] del=DelID.Trim().Split(new Char[]{','});
					string[] userf=UserFavorite.Split(new Char[]{','});
					for(int i=0;i<del.Length;i++)
					{
						for(int j=0;j<userf.Length;j++)
						{
							if(del[i]==userf[j])
							{
								// Wrapping the string in commas makes only whole IDs match.
								// Example: removing "3" from "13,3,35" turns ",13,3,35," into
								// ",13,35," and then "13,35".
								UserFavorite=(","+UserFavorite+",").Replace(","+del[i]+",",",").Trim(',');
							}
						}
						UserFavorite=UserFavorite.Replace(",,",",");
						// Leftover doubled and edge commas are cleaned up only on a non-empty
						// string, since Substring on an empty string would throw.
						if(UserFavorite.Trim()!=string.Empty)
						{
							if(UserFavorite.Substring(0,1)==",")
							{
								UserFavorite=UserFavorite.Substring(1);
							}
							if(UserFavorite.Substring(UserFavorite.Length-1,1)==",")
							{
								UserFavorite=UserFavorite.Substring(0,UserFavorite.Length-1);
							}
						}
						
					}
					// The result is written back even when nothing matched, and it may be an empty
					// string.
					UserFavoriteDAL.UpdateFavorite(UserFavorite,Session.ID,db);
				}
				db.Dispose();
			}					
			Script.Alert("删除成功","User_Favorite.aspx");
		}
		/// <summary>
		/// 添加用户收藏
		/// </summary>
		public static void AddFavorite(int ID)
		{
			// An ID of 0 does nothing and shows no alert.
			if(ID!=0)
			{
				//建立连接
				DataBase db=new DataBase();
				// The topic must exist before it can be added.
				if(!UserFavoriteDAL.CheckTopic(ID,db))
				{
					db.Dispose();
					Script.Alert("数据不存在");
				}
				//读取用户收藏
				string UserFavorite=UserFavoriteDAL.ReadUserFavorite(Session.ID,db);
				//判断是否已存在
				if(UserFavorite!=string.Empty)
				{
					string[] uf=UserFavorite.Split(new Char[]{','});
					foreach(string itemUF in uf)
					{
						// IDs are matched whole, so 3 does not match an existing 13.
						if(itemUF==ID.ToString())
						{
							db.Dispose();
							Script.Alert("你已经收藏了此贴子");
						}
					}
					// Example: "5,8" plus ID 12 gives "5,8,12".
					UserFavorite=UserFavorite+","+ID.ToString();
				}
				else
				{
					UserFavorite=ID.ToString();
				}
				//保存.当成功时才可提示
				UserFavoriteDAL.UpdateFavorite(UserFavorite,Session.ID,db);
				db.Dispose();
				Script.Alert("操作成功","User_Favorite.aspx");
			}		
		}
	}
}
