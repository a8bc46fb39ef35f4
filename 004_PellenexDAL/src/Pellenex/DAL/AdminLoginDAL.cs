/*
 * Looks up a user by name and password, joined to the user's group. It returns the user ID, the
 * User_Level text and the group's Group_Power. When nothing matches, the UserInfo is returned as
 * constructed.
 */
using System;
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 用户登陆操作类
    /// </summary>
    public class AdminLoginDAL
    {
        /// <summary>
        /// 检查是否为管理员
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="UserPass">用户密码</param>
        /// <param name="db">数据库连接</param>
        /// <returns>用户数据</returns>
        public UserInfo CheckAdmin(string UserName, string UserPass, DataBase db)
        {
            UserInfo user = new UserInfo();

            // Single quotes are doubled so each value can sit inside a quoted literal, and null
            // becomes an empty string.
            string SafeName = (UserName ?? string.Empty).Replace("'", "''");
            string SafePass = (UserPass ?? string.Empty).Replace("'", "''");

            // The inner join drops users whose User_GroupID matches no group, so such users find
            // no row even with the right password. The password is compared for equality with the
            // stored User_Pass.
            using (var _read = db.ExecuteReader("" +
                "Select A.ID,A.User_Level,B.Group_Power From Pellenex_User A Inner Join Pellenex_Group B On A.User_GroupID=B.ID " +
                "Where A.User_Name='" + SafeName + "' And A.User_Pass='" + SafePass + "'"))
            {
                if (_read.Read())
                {
                    user.ID = _read.GetInt32(0);
                    user.Level = _read[1].ToString();
                    user.Power = _read[2].ToString();
                }
            }

            return user;
        }
    }
}
