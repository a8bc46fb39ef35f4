/*
 * Registers a new user and backs the name check used at registration. RegSave takes the starting
 * group from ReadFirstLevel, inserts the user row with zeroed counters and the current times, and
 * updates the totals in Pellenex_Config. It then reads back the new row's ID by name. CheckUser
 * tests whether a name is taken, ignoring case.
 */
using System;
using System.Data.OleDb;
using Pellenex.Model;

namespace Pellenex.DAL
{
    public sealed class UserRegDAL
    {
        /// <summary>
        /// user is passed by ref and receives GroupID, Level and GroupType. Pass and Answer are
        /// stored exactly as given, so any hashing must happen before this call.
        /// </summary>
        public static int RegSave(ref UserInfo user, DataBase db)
        {
            int intID = 0;

            //插入数据库之前取出级别数据赋值
            string strLevel = ReadFirstLevel(db);
            // The string has the form "ID,Name,Type". With no type 2 group it is "0,,0", which
            // gives GroupID 0, an empty Level and GroupType 0.
            string [] strLevelArr = strLevel.Split(new char[]{','});
            user.GroupID = Convert.ToInt32(strLevelArr[0]);
            user.Level = strLevelArr[1];
            user.GroupType = Convert.ToInt32(strLevelArr[2]);

            #region 注册
            string strSql = "Insert Into Pellenex_User (User_Name,User_Pass,User_Question,User_Answer,User_Mail,User_Sex,User_QQ,User_Web,User_Pic,User_Ts,User_LogIP,User_Level,User_LogTime,User_RegTime";
            strSql += ",User_PicWidth,User_PicHeight,User_Coin,User_Reply,User_Topic,User_Point,User_TopicDel,User_ReplyDel,User_Favorite,User_Friend,User_UploadTime,User_GoodTopic,User_UploadNum,User_IsLock,User_GroupID,User_GroupType,User_IsConfirm)";
            strSql += " Values (?,?,?,?,?,?,?,?";
            strSql += ",?,?,?,?,'"+ DateTime.Now.ToString() +"','"+ DateTime.Now.ToString() +"'";
            strSql += ","+user.PicWidth+","+user.PicHeight+","+user.Coin+",0,0,"+user.Point+",0,0,'','','"+ DateTime.Now.ToString() +"',0,0,0,"+user.GroupID+","+user.GroupType+","+user.IsConfirm+")";
            // The twelve parameters fill the ? markers in order, from User_Name through
            // User_Level. The three timestamps and the numeric fields are inlined, Favorite and
            // Friend start as empty strings, and the counters start at 0.
            db.ExecuteNonQuery(strSql, new OleDbParameter("@Name", user.Name), new OleDbParameter("@Pass", user.Pass), new OleDbParameter("@Question", user.Question), new OleDbParameter("@Answer", user.Answer),
                new OleDbParameter("@Mail", user.Mail), new OleDbParameter("@Sex", user.Sex), new OleDbParameter("@QQ", user.QQ), new OleDbParameter("@Web", user.Web),
                new OleDbParameter("@Pic", user.Pic), new OleDbParameter("@Ts", user.Ts), new OleDbParameter("@LogIP", user.LogIP), new OleDbParameter("@Level", user.Level));
            #endregion

            #region 统计
            // Only this exact Sex value counts toward User_Boy; every other value, empty included,
            // is counted in User_Girl.
            if ( user.Sex == "男" )
            {
                strSql = "Update Pellenex_Config Set New_User=?,User_Boy=User_Boy+1,Total_User=Total_User+1";
            }
            else
            {
                strSql = "Update Pellenex_Config Set New_User=?,User_Girl=User_Girl+1,Total_User=Total_User+1";
            }
            // New_User is overwritten with this user's name, and Total_User grows by one.
            db.ExecuteNonQuery(strSql, new OleDbParameter("@Name", user.Name));
            #endregion

            #region 返回UserID
            // The ID is found by exact name after the insert; if the name occurs more than once,
            // the first row the provider returns is used.
            intID = Convert.ToInt32(db.ExecuteScalar("Select ID From Pellenex_User Where User_Name=?", new OleDbParameter("@Name", user.Name)));
            #endregion

            return intID;
        }

        //判断用户帐号是否存在
        public static bool CheckUser(string UserName, DataBase db)
        {
            bool blIs = false;
            // Both sides are lowercased, Lcase in SQL and ToLower in C#, so "Admin" and "admin"
            // count as the same name. Any non-null result means the name is taken.
            object objIs = db.ExecuteScalar("Select ID From Pellenex_User Where Lcase(User_Name)=?", new OleDbParameter("@UserName", UserName.ToLower()));
            if ( objIs != null ) blIs = true;
            return blIs;
        }

        //初始级别
        public static string ReadFirstLevel(DataBase db)
        {
            string strName = string.Empty;
            string strID = "0";
            string strType = "0";

            // The starting group is the type 2 group with the lowest Group_Point. When there is
            // none, the defaults "0" for ID and type and an empty name are kept.
            using ( OleDbDataReader dataReader = db.ExecuteReader("Select Top 1 ID,Group_Name,Group_Type From Pellenex_Group Where Group_Type=2 Order By Group_Point Asc") )
            {
                if ( dataReader.Read() )
                {
                    strID = dataReader[0].ToString();
                    strName = dataReader[1].ToString();
                    strType = dataReader[2].ToString();
                }
            }
            return strID + "," + strName + "," + strType;
        }
    }
}
