/*
 * Loads one user's public profile fields from Pellenex_User by exact user name into a new
 * UserInfo, binding the name as a positional OleDb parameter. When no row matches, the caller gets
 * a UserInfo with none of these fields assigned, not even Name.
 */
using System.Data.OleDb;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class UserInfoDAL
    {
        public static UserInfo ReadUser(string UserName, DataBase db)
        {
            UserInfo user = new UserInfo();
            // OleDb binds ? markers by position, not by parameter name, so the single parameter
            // fills User_Name. The ordinals below follow the Select list, from 0 for User_Web to
            // 15 for User_Sign.
            using (OleDbDataReader dataReader = db.ExecuteReader("Select User_Web,User_QQ,User_Ts,User_Topic,User_Reply,User_TopicDel,User_ReplyDel,User_GoodTopic,User_Level,User_Mail,User_Sex,User_Coin,User_Point,User_RegTime,User_LogTime,User_Sign From Pellenex_User Where User_Name=?", new OleDbParameter("@UserName", UserName)))
            {
                // Only the first matching row is read; any further rows with the same name are
                // ignored.
                if (dataReader.Read())
                {
                    user.Name = UserName;
                    user.Web = dataReader[0].ToString();
                    user.QQ = dataReader[1].ToString();
                    user.Ts = dataReader[2].ToString();
                    // GetInt32 and GetDateTime throw on a DBNull column, while ToString turns
                    // DBNull into an empty string, so the count and time columns must hold values.
                    user.Topic = dataReader.GetInt32(3);
                    user.Reply = dataReader.GetInt32(4);
                    user.TopicDel = dataReader.GetInt32(5);
                    user.ReplyDel = dataReader.GetInt32(6);
                    user.GoodTopic = dataReader.GetInt32(7);
                    user.Level = dataReader[8].ToString();
                    user.Mail = dataReader[9].ToString();
                    user.Sex = dataReader[10].ToString();
                    user.Coin = dataReader.GetInt32(11);
                    user.Point = dataReader.GetInt32(12);
                    user.RegTime = dataReader.GetDateTime(13);
                    user.LogTime = dataReader.GetDateTime(14);
                    user.Sign = dataReader[15].ToString();
                }
            }
            return user;
        }
    }
}
