/*
 * Reads the editable profile fields of one user by numeric ID and writes edited values back.
 * ModifyUser always updates the profile fields. It adds the password or the security answer only
 * when the caller supplied a non-blank value, and hashes each one before it is stored.
 */
using System;
using System.Data.OleDb;
using Pellenex.Model;
using System.Web.Security;

namespace Pellenex.DAL
{
    public sealed class UserModifyDAL
    {
        /// <summary>
        /// UserID is placed in the query text directly, so it must be a numeric ID string. With no
        /// matching row, a default UserInfo is returned.
        /// </summary>
        public static UserInfo ReadUserInfo(string UserID, DataBase db)
        {
            UserInfo user = new UserInfo();
            using (OleDbDataReader dataReader = db.ExecuteReader("Select ID,User_Question,User_Mail,User_Web,User_QQ,User_Pic,User_Sex,User_Sign,User_Ts,User_PicWidth,User_PicHeight From Pellenex_User Where ID=" + UserID))
            {
                if (dataReader.Read())
                {
                    user.ID = dataReader.GetInt32(0);
                    user.Question = dataReader[1].ToString();
                    user.Mail = dataReader[2].ToString();
                    user.Web = dataReader[3].ToString();
                    user.QQ = dataReader[4].ToString();
                    user.Pic = dataReader[5].ToString();
                    user.Sex = dataReader[6].ToString();
                    user.Sign = dataReader[7].ToString();
                    user.Ts = dataReader[8].ToString();
                    user.PicWidth = dataReader.GetInt32(9);
                    user.PicHeight = dataReader.GetInt32(10);
                }
            }
            return user;
        }

        public static void ModifyUser(UserInfo user, DataBase db)
        {
            //修改基本资料
            string strSql = "Update Pellenex_User Set User_Question=?,User_Mail=?,User_Web=?,User_QQ=?,User_Sex=?,User_Pic=?,User_PicWidth="+user.PicWidth.ToString()+",User_PicHeight="+user.PicHeight.ToString()+",User_Ts=?,User_Sign=?";

            //用户输入新密码,设置用户密码，取中间16位小写
            if ( user.Pass.Trim() != string.Empty )
            {
                // HashPasswordForStoringInConfigFile returns a 32-character uppercase hex MD5, and
                // Substring(8,16) keeps characters 8 through 23. The hash also replaces user.Pass,
                // so the caller's object no longer holds the plain text.
                user.Pass = FormsAuthentication.HashPasswordForStoringInConfigFile(user.Pass, "MD5").Substring(8,16).ToLower();
                strSql += ",User_Pass='" + user.Pass + "'";
            }

            // Answer, like Pass above, must not be null, since Trim is called on it; the same hash
            // slice is then stored in place of the plain answer.
            if ( user.Answer.Trim() != string.Empty )
            {
                user.Answer = FormsAuthentication.HashPasswordForStoringInConfigFile(user.Answer, "MD5").Substring(8,16).ToLower();
                strSql += ",User_Answer='" + user.Answer + "'";
            }

            strSql += " Where ID=" + user.ID;
            // The eight ? markers bind by position: Question, Mail, Web, QQ, Sex and Pic, then Ts
            // and Sign after the inlined width and height. The optional password and answer pieces
            // carry no markers, so adding them does not shift the binding.
            db.ExecuteNonQuery(strSql, new OleDbParameter("@Question", user.Question), new OleDbParameter("@Mail", user.Mail), new OleDbParameter("@Web", user.Web), new OleDbParameter("@QQ", user.QQ),
                new OleDbParameter("@Sex", user.Sex), new OleDbParameter("@Pic", user.Pic), new OleDbParameter("@Ts", user.Ts), new OleDbParameter("@Sign", user.Sign));
        }
    }
}
