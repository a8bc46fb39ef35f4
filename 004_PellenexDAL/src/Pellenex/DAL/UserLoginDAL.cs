/*
 * Checks a user name and password against Pellenex_User joined with its group, and on success
 * fills the caller's UserInfo with profile, group and permission data. A user in a type 2 group is
 * then moved to the group matching their point total. The group's Power string is split into a
 * leading part and six numeric limits. The user row is then updated with login rewards, level,
 * group and login time, and the user's Pellenex_Online rows are deleted. On failure nothing is
 * written and false is returned.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    public sealed class UserLoginDAL
    {
        /// <summary>
        /// user must arrive with Name, Pass and LogIP set; Pass is compared with User_Pass as
        /// given. LoginCoin and LoginPoint are pasted into the update as text, so they must be
        /// numeric strings.
        /// </summary>
        public static bool Check(ref UserInfo user, string LoginCoin, string LoginPoint, DataBase db)
        {
            bool isLogin = false;
            using (OleDbDataReader dataReader = db.ExecuteReader("Select A.ID,A.User_Sex,A.User_Level,A.User_Point,A.User_Topic,A.User_Reply,A.User_Coin,A.User_Pic,A.User_RegTime,A.User_IsLock,A.User_GroupID,A.User_GroupType,A.User_IsConfirm,B.Group_Power From Pellenex_User A Inner Join Pellenex_Group B On A.User_GroupID=B.ID Where A.User_Name=? And A.User_Pass=?", new OleDbParameter("@UserName", user.Name), new OleDbParameter("@UserPass", user.Pass)))
            {
                if (dataReader.Read())
                {
                    isLogin = true;
                    user.ID = dataReader.GetInt32(0);
                    user.Sex = dataReader[1].ToString();
                    user.Level = dataReader[2].ToString();
                    user.Point = dataReader.GetInt32(3);
                    user.Topic = dataReader.GetInt32(4);
                    user.Reply = dataReader.GetInt32(5);
                    user.Coin = dataReader.GetInt32(6);
                    user.Pic = dataReader[7].ToString();
                    user.RegTime = dataReader.GetDateTime(8);
                    user.IsLock = Convert.ToBoolean(dataReader[9]);
                    user.GroupID = dataReader.GetInt32(10);
                    user.GroupType = dataReader.GetInt32(11);
                    user.IsConfirm = dataReader.GetInt32(12);
                    user.Power = dataReader[13].ToString();
                }
            }
            if (isLogin)
            {
                // Type 2 groups are ranked by Group_Point, and the user goes to the first group
                // whose threshold is strictly above Point, which is the value read before this
                // login's LoginPoint is added. For example, with thresholds 100, 500 and 1000 and
                // 320 points, the 500 group is chosen.
                if (user.GroupType == 2)
                {
                    using (OleDbDataReader groupReader = db.ExecuteReader("Select Top 1 ID,Group_Name From Pellenex_Group Where Group_Point>" + user.Point + " And Group_Type=2 Order By Group_Point"))
                    {
                        if (groupReader.Read())
                        {
                            user.GroupID = groupReader.GetInt32(0);
                            user.Level = groupReader[1].ToString();
                        }
                        else
                        {
                            // When no type 2 group has a higher threshold, GroupID becomes 5 and
                            // Level is left empty.
                            user.GroupID = 5;
                            user.Level = string.Empty;
                        }
                    }
                }
                // Group_Power is expected to contain an 'x'. Power keeps the text before it, and
                // the text after it must yield at least six comma-separated integers. Without an
                // 'x', powerParts[1] is out of range and throws.
                string[] powerParts = user.Power.Split(new char[] { 'x' });
                user.Power = powerParts[0];
                // The six values go in order to upload count, upload size, topic edit days, reply
                // edit days, topic delete days and reply delete days. For example,
                // "5,1024,3,3,1,1" gives AllowUploadNum 5 and AllowUploadSize 1024.
                string[] powerArray = StrDeal.MakeID(powerParts[1]).Split(new char[] { ',' });
                user.AllowUploadNum = Convert.ToInt32(powerArray[0]);
                user.AllowUploadSize = Convert.ToInt32(powerArray[1]);
                user.TopicEditDay = Convert.ToInt32(powerArray[2]);
                user.ReplyEditDay = Convert.ToInt32(powerArray[3]);
                user.TopicDelDay = Convert.ToInt32(powerArray[4]);
                user.ReplyDelDay = Convert.ToInt32(powerArray[5]);
                // The rewards are added in SQL onto the stored totals, so user.Coin and user.Point
                // keep their pre-login values. The level and group written here are the possibly
                // reassigned ones, and the login time is the current local time as text.
                db.ExecuteNonQuery("Update Pellenex_User Set User_Coin=User_Coin+" + LoginCoin + ",User_Point=User_Point+" + LoginPoint + ",User_Level='" + user.Level + "',User_GroupID=" + user.GroupID + ",User_LogTime='" + DateTime.Now.ToString() + "',User_LogIP='" + user.LogIP + "' Where ID=" + user.ID);
                // Deleting by UserID drops any earlier online entry for this user once the login
                // succeeds.
                db.ExecuteNonQuery("Delete From Pellenex_Online Where UserID=" + user.ID);
            }
            return isLogin;
        }
    }
}
