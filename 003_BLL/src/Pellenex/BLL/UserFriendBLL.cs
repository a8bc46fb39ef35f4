/*
 * Shows, removes and adds the current user's friends, kept as one comma-separated string of user
 * IDs per user. Display streams the header, one row template per friend from the paged
 * ReadFriendList result, and a footer holding the paging HTML from its out parameter. DelFriend
 * removes the given IDs from the string. AddFriend resolves a user name to an ID through CheckUser
 * before appending it. Both write the whole string back with UpdateFriend and redirect to
 * User_Friend.aspx.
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
	/// 用户好友操作类
	/// </summary>
	public sealed class UserFriendBLL
	{
		/// <summary>
		/// 显示用户好友列表
		/// </summary>
		public static void Display(int CurrentPage,int PageSize,int SizePerPage)
		{
			//显示头部模版
			StringBuilder str=new StringBuilder();
			str.Append(Template.UserFriend1);
			str.Replace("{$Bbs_Name}",Forum.BbsName);
			str.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
			str.Replace("{$Style_Path}",Forum.StylePath);
			HttpContext.Current.Response.Write(str);
			// The header is written first and the builder is cleared so it can be reused for each
			// row.
			str.Remove(0,str.Length);
			//分页变量
			string Page=string.Empty;
			//建立连接
			DataBase db=new DataBase();
			//读取用户好友
			string UserFriend=UserFriendDAL.ReadUserFriend(Session.ID,db);
			//如果存在则进行操作
			if(UserFriend.Trim()!=string.Empty)
			{
				//读取用户列表
				ArrayList FriendList=UserFriendDAL.ReadFriendList(CurrentPage,PageSize,SizePerPage,UserFriend,Forum.StylePath,out Page,db);
				//显示用户列表
				foreach(UserInfo user in FriendList)
				{	
					str.Append(Template.UserFriend2);
					str.Replace("{$Style_Path}",Forum.StylePath);//模版寸放目录
					str.Replace("{$ID}",user.ID.ToString());
					// Only the exact string "男" selects boy.gif. Any other value, including an
					// empty one, selects girl.gif.
					if(user.Sex=="男")
					{
						str.Replace("{$User_Sex}","<img src="+Forum.StylePath+"/boy.gif>");
					}
					else
					{
						str.Replace("{$User_Sex}","<img src="+Forum.StylePath+"/girl.gif>");
					}
					str.Replace("{$User_Name}",Filter.ReCode(user.Name));
					str.Replace("{$User_Topic}",user.Topic.ToString());
					str.Replace("{$User_Reply}",user.Reply.ToString());
					str.Replace("{$User_LogTime}",user.LogTime.ToString());
					str.Replace("{$User_RegTime}",user.RegTime.ToString());
					str.Replace("{$User_Coin}",user.Coin.ToString());
					str.Replace("{$User_Point}",user.Point.ToString());
					HttpContext.Current.Response.Write(str);
					str.Remove(0,str.Length);
				}
			}			
			//显示尾部
			str.Append(Template.UserFriend3);
			str.Replace("{$Style_Path}",Forum.StylePath);//模版寸放目录
			str.Replace("{$Pellenex_Foot}",Template.Foot);//底部模板
			str.Replace("{$UserFriend_Page}",Page);//好友列表页码
			HttpContext.Current.Response.Write(str);
			// The connection is disposed only after the footer has been written.
			db.Dispose();
		}

		/// <summary>
		/// 删除好友
		/// </summary>
		public static void DelFriend(string DelID)
		{
			//判断参数
			if(DelID!=null&&DelID.Trim()!=string.Empty)
			{
				//建立连接
				DataBase db=new DataBase();
				//读取用户好友
				string UserFriend=UserFriendDAL.ReadUserFriend(Session.ID,db);
				//判断是否已存在
				if(UserFriend!=string.Empty)
				{
					// DelID is a comma-separated list of user IDs. A null or blank value skips
					// straight to the success alert.
					string[] del=DelID.Trim().Split(new Char[]{','});
					string[] userf=UserFriend.Split(new Char[]{','});
					for(int i=0;i<del.Length;i++)
					{
						for(int j=0;j<userf.Length;j++)
						{
							if(del[i]==userf[j])
							{
								// Example: removing "7" from "17,7,70" turns ",17,7,70," into
								// ",17,70," and then "17,70", so only the whole ID is removed.
								UserFriend=(","+UserFriend+",").Replace(","+del[i]+",",",").Trim(',');
							}
						}
						UserFriend=UserFriend.Replace(",,",",");
						// Edge commas are trimmed only on a non-empty string, because Substring on
						// an empty string would throw.
						if(UserFriend.Trim()!=string.Empty)
						{
							if(UserFriend.Substring(0,1)==",")
							{
								UserFriend=UserFriend.Substring(1);
							}
							if(UserFriend.Substring(UserFriend.Length-1,1)==",")
							{
								UserFriend=UserFriend.Substring(0,UserFriend.Length-1);
							}
						}
						
					}
					// The string is saved even if no ID matched, and it may be empty.
					UserFriendDAL.UpdateFriend(UserFriend,Session.ID,db);
				}
				db.Dispose();
			}					
			Script.Alert("删除成功","User_Friend.aspx");
		}

		/// <summary>
		/// 添加用户好友
		/// </summary>
		public static void AddFriend(string UserName)
		{
			if(UserName!=null&&UserName.Trim()!=string.Empty)
			{
				// The user cannot add their own name; the trimmed input is compared with the
				// session name.
				if(UserName.Trim()==Session.Name)
				{
					Script.Alert("操作失败");
				}
				DataBase db=new DataBase();
				// CheckUser returns 0 when no user has this name.
				int UserID=UserFriendDAL.CheckUser(UserName,db);
				if(UserID==0)
				{
					db.Dispose();
					Script.Alert("数据不存在");
				}
				string UserFriend=UserFriendDAL.ReadUserFriend(Session.ID,db);
				if(UserFriend!=string.Empty)
				{
					string[] uf=UserFriend.Split(new Char[]{','});
					foreach(string itemUF in uf)
					{
						// Exact ID matching keeps user 3 from matching an existing 13.
						if(itemUF==UserID.ToString())
						{
							db.Dispose();
							Script.Alert("该用友已经存在");
						}
					}
					// Example: "4,9" plus user 15 gives "4,9,15".
					UserFriend=UserFriend+","+UserID.ToString();
				}
				else
				{
					UserFriend=UserID.ToString();
				}
				UserFriendDAL.UpdateFriend(UserFriend,Session.ID,db);
				db.Dispose();
				Script.Alert("操作成功","User_Friend.aspx");
			}		
		}
	}
}
