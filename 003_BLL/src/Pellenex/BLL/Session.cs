/*
 * Keeps the signed-in user's profile and permission values in ASP.NET session state, with one
 * static property per value, each under its own "Pellenex"-prefixed key. Every getter reads
 * HttpContext.Current.Session, so each call needs a current request with session state enabled. A
 * missing key yields a fixed default rather than null: "0" for ID, 5 for GroupID, Forum values for
 * GroupPic and Power, "7" for UserOrder, and empty or zero for the rest. Power depends on GroupID,
 * so a visitor with no stored group reads as group 5 and gets the guest power string.
 */
using System;
using System.Web;
using System.Web.Security;

namespace Pellenex.BLL
{
	/// <summary>
	/// There are no instances, only static members, so each visitor's values live only in that
	/// visitor's own session.
	/// </summary>
	public sealed class Session 
	{
		public static string ID 
		{
			get
			{
				// Defaults to "0" rather than empty, so an unset ID still converts to a number.
				string result="0";
				if (HttpContext.Current.Session["PellenexUserID"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserID"].ToString();
				}
				return result;
			}
			set
			{
				// Assigning null stores null, and the getter then falls back to "0" again.
				HttpContext.Current.Session["PellenexUserID"]=value;
			}
		}
		public static string Name 
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserName"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserName"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserName"]=value;
			}
		}
		public static string Sex 
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserSex"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserSex"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserSex"]=value;
			}
		}
		public static string Level
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserLevel"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserLevel"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserLevel"]=value;
			}
		}
		public static string Topic
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserTopic"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserTopic"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserTopic"]=value;
			}
		}
		public static string Reply
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserReply"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserReply"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserReply"]=value;
			}
		}
		public static string Coin
		{
			get
			{
				// Coin and Point are held as strings, so no conversion happens and any value set
				// is read back through ToString().
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserCoin"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserCoin"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserCoin"]=value;
			}
		}
		public static string Point	
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserPoint"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserPoint"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserPoint"]=value;
			}
		}
		public static string Pic
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserPic"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserPic"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserPic"]=value;
			}
		}
		/// <summary>
		/// A value set here of another type comes back through ToString; a DateTime, for example,
		/// reads back in the server culture's format.
		/// </summary>
		public static string RegTime
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserRegTime"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserRegTime"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserRegTime"]=value;
			}
		}

		public static string Power
		{
			get
			{
				string result=string.Empty;
				if (HttpContext.Current.Session["PellenexUserPower"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserPower"].ToString();
				}
				// This check runs after the stored value is read and overrides it: when GroupID
				// resolves to 5, including when no group was ever stored, the result is
				// Forum.GuestPower whatever Power holds.
				if (GroupID==5)
				{
					result=Forum.GuestPower;
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserPower"]=value;
			}
		}
		public static int AllowUploadNum
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserAllowUploadNum"]!=null)
				{
					// Convert.ToInt32 accepts the boxed int written by the setter or a numeric
					// string; a stored value that is not numeric throws FormatException instead of
					// falling back to 0.
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserAllowUploadNum"]);				
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserAllowUploadNum"]=value;
			}
		}
		public static int AllowUploadSize
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserAllowUploadSize"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserAllowUploadSize"]);
				}			
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserAllowUploadSize"]=value;
			}
		}
		public static int TopicEditDay
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserTopicEditDay"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserTopicEditDay"]);	
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserTopicEditDay"]=value;
			}
		}
		public static int ReplyEditDay
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserReplyEditDay"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserReplyEditDay"]);
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserReplyEditDay"]=value;
			}
		}
		public static int TopicDelDay
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserTopicDelDay"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserTopicDelDay"]);
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserTopicDelDay"]=value;
			}
		}
		public static int ReplyDelDay
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserReplyDelDay"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserReplyDelDay"]);
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserReplyDelDay"]=value;
			}
		}
		public static int GroupID
		{
			get
			{
				// Group 5 is returned both when the key is missing and when the stored value is 0.
				// For example, stored 0 returns 5 and stored 3 returns 3.
				int result=5;
				if (HttpContext.Current.Session["PellenexUserGroupID"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserGroupID"]);
				}
				if (result==0)
				{
					result=5;
				}
				return result;
			}
			set
			{
				// Writing 0 has the same effect as never writing, because the getter maps 0 to 5.
				HttpContext.Current.Session["PellenexUserGroupID"]=value;
			}
		}
		public static int GroupType
		{
			get
			{
				int result=0;
				if (HttpContext.Current.Session["PellenexUserGroupType"]!=null)
				{
					result=Convert.ToInt32(HttpContext.Current.Session["PellenexUserGroupType"]);
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserGroupType"]=value;
			}
		}
		public static string GroupPic
		{
			get
			{
				// The fallback is Forum.GuestPic rather than empty, so an unset session still
				// yields a picture value.
				string result=Forum.GuestPic;
				if (HttpContext.Current.Session["PellenexUserGroupPic"]!=null)
				{
				result=HttpContext.Current.Session["PellenexUserGroupPic"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserGroupPic"]=value;
			}
		}
		public static string UserOrder
		{
			get
			{
				string result="7";
				if (HttpContext.Current.Session["PellenexUserOrder"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserOrder"].ToString();
				}
				return result;
			}
			set
			{
				HttpContext.Current.Session["PellenexUserOrder"]=value;
			}
		}
		/// <summary>
		/// Read-only: the value is computed on the first read and then served from the session, so
		/// later requests in that session keep it even if their user agent differs.
		/// </summary>
		public static string UserCode
		{
			get
			{
				string result="usercode";
				if (HttpContext.Current.Session["PellenexUserCode"]!=null)
				{
					result=HttpContext.Current.Session["PellenexUserCode"].ToString();
				}
				else
				{
					// With user agent X, the hashed input is "usercode" followed by X. An MD5
					// digest of it comes back as a hexadecimal string.
					result+=HttpContext.Current.Request.UserAgent;
					result=FormsAuthentication.HashPasswordForStoringInConfigFile(result, "md5");
					HttpContext.Current.Session["PellenexUserCode"]=result;
				}
				return result;
			}
		}
		/// <summary>
		/// Follows the same scheme as UserCode, but the client address is added, so the same
		/// browser string from different addresses yields different codes.
		/// </summary>
		public static string IPUserCode
		{
			get
			{
				string result="usercode";
				if (HttpContext.Current.Session["PellenexIPUserCode"]!=null)
				{
					result=HttpContext.Current.Session["PellenexIPUserCode"].ToString();
				}
				else
				{
					// The input order is "usercode", then the user agent, then REMOTE_ADDR.
					// Changing the parts or their order changes the codes made in new sessions.
					result=result + HttpContext.Current.Request.UserAgent + HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
					result=FormsAuthentication.HashPasswordForStoringInConfigFile(result, "md5");
					HttpContext.Current.Session["PellenexIPUserCode"]=result;
				}
				return result;
			}
		}
	}
}
