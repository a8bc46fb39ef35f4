/*
 * Renders a user's profile page. It checks that the session power holds ViewUserInfo, records the
 * viewer's online activity, loads the named user on one connection, then fills the UserInfo
 * template or reports that the data does not exist.
 */
using System;
using System.Web;
using System.Text;
using Pellenex.DAL;
using Pellenex.Enum;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 用户资料相关操作类
	/// </summary>
	public sealed class UserInfoBLL
	{
		/// <summary>
		/// 显示用户资料页面
		/// </summary>
		public static void Display(string UserName)
		{
			if(!Public.CheckPower(Session.Power,Power.ViewUserInfo))
			{
				Script.Alert("没有权限");
			}
            UserInfo user=new UserInfo();
			using(DataBase db=new DataBase())
			{
				// The online record is written before the user is read, on the same connection, so
				// the activity is logged even when the name matches no one.
				Public.OnlineUpdate("正在查看以下用户资料："+"["+UserName+"]","User_Info.aspx?Name="+UserName,"0","0",db);
				user=UserInfoDAL.ReadUser(UserName,db);
			}
			// An empty or null Name in the loaded object is treated as no such user.
			if(!string.IsNullOrEmpty(user.Name))
			{
				StringBuilder str=new StringBuilder();
				str.Append(Template.UserInfo);
				str.Replace("{$Bbs_Name}",Forum.BbsName);
				str.Replace("{$Pellenex_Top}",Public.ReplaceTop(Template.Top));
				str.Replace("{$Style_Path}",Forum.StylePath);
				str.Replace("{$Pellenex_Foot}",Template.Foot);
				// Name, Ts and Sign go through Filter.ReCode. The other fields are inserted as
				// they are stored.
				str.Replace("{$User_Name}",Filter.ReCode(user.Name));
				str.Replace("{$User_Web}",user.Web);
				str.Replace("{$User_QQ}",user.QQ);
				str.Replace("{$User_Ts}",Filter.ReCode(user.Ts));
				str.Replace("{$User_Topic}",user.Topic.ToString());
				str.Replace("{$User_Reply}",user.Reply.ToString());
				str.Replace("{$User_TopicDel}",user.TopicDel.ToString());
				str.Replace("{$User_ReplyDel}",user.ReplyDel.ToString());
				str.Replace("{$User_GoodTopic}",user.GoodTopic.ToString());
				str.Replace("{$User_Level}",user.Level);
				str.Replace("{$User_Mail}",user.Mail);
				str.Replace("{$User_Sex}",user.Sex);
				str.Replace("{$User_Coin}",user.Coin.ToString());
				str.Replace("{$User_Point}",user.Point.ToString());
				str.Replace("{$User_RegTime}",user.RegTime.ToString());
				str.Replace("{$User_LogTime}",user.LogTime.ToString());
				str.Replace("{$User_Sign}",Filter.ReCode(user.Sign));
				HttpContext.Current.Response.Write(str);
				// Returning here leaves the not-found message only for the missing-user path.
				return;
			}
			Err.Deal("数据不存在");
		}
	}
}
