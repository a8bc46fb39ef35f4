/*
 * Loads forum settings, page templates, board trees, permissions and other lookup tables from the
 * database into the application-wide HttpRuntime.Cache, and also handles login lookup,
 * online-presence upkeep and message and log inserts on the same DataBase helper. Every cache
 * write goes through SetValue, which sets an absolute expiry ten hours ahead. Most refresh methods
 * come in pairs: one works on a DataBase passed in by the caller, and the other creates and
 * disposes its own. Refresh_Cache drives a full reload, and its order matters because Refresh_Emot
 * reads Face_PerLine from the cache, and Refresh_BoardActive rewrites board rows before it
 * rebuilds the board cache. SQL is built by string concatenation, and caller values are shaped
 * first by SqlText or SqlNumber.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Caching;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.DAL
{
    /// <summary>
    /// Has only static members and holds no instance state. All shared state lives in
    /// HttpRuntime.Cache under string keys, and a reader has to cast each entry to the type stored
    /// for that key: string, int, bool, DateTime, Hashtable or TableInfo.
    /// </summary>
    public sealed  class PublicDAL
    {
        /// <summary>
        /// Runs a scalar query and turns the result into an int. A DBNull result gives 0, and a
        /// null result also ends as 0 because Convert.ToInt32 maps a null object to 0. Any other
        /// value goes through Convert.ToInt32, so numeric and numeric-string results are accepted
        /// and a non-numeric string throws FormatException. Example: a Count(ID) of 42 returns 42.
        /// </summary>
        public static int GetNum(string SQL, DataBase db)
        {
            object obj = db.ExecuteScalar(SQL);
            // Stays 0 unless the query produced a real value.
            int rCount = 0;
            if (obj != DBNull.Value)
            {
                rCount = Convert.ToInt32(obj);
            }
            return rCount;
        }

        /// <summary>
        /// Prepares a value for use between single quotes in a SQL literal by doubling every single
        /// quote, so O'Neil becomes O''Neil and the database reads it back with one apostrophe. No
        /// other characters change. Null is returned as null, and surrounding concatenation such as
        /// "'" + null + "'" then yields the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Replace changes every occurrence, not only the first: a''b stays as the four-quote
            // form a''''b.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Forces a value that will be spliced into SQL without quotes into canonical integer text.
        /// NumberStyles.Integer allows surrounding whitespace and one leading sign, so " 42 "
        /// becomes "42" and "+7" becomes "7". "4a" and "" throw FormatException, null throws
        /// ArgumentNullException, and anything outside the long range throws OverflowException. The
        /// invariant culture keeps both parsing and output free of culture-specific sign symbols.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #region 模板Cache设置
        /// <summary>
        /// Stores a value in the application cache with an absolute expiry ten hours from now and
        /// no sliding expiry (TimeSpan.Zero). The first write for a key uses Add with NotRemovable
        /// priority. A later write removes the entry and stores the new value with Insert. Each
        /// call restarts the ten-hour clock for that key, so a key refreshed every few hours never
        /// expires on time alone.
        /// </summary>
        public static void SetValue(string CacheName, object CacheValue)
        {
            // The indexer returns null for a key that is missing or has expired, and that sends
            // the call to the first-write branch.
            if (HttpRuntime.Cache[CacheName] == null)
            {
                HttpRuntime.Cache.Add(CacheName, CacheValue, null, DateTime.Now.AddHours(10), TimeSpan.Zero, CacheItemPriority.NotRemovable, null);
            }
            else
            {
                HttpRuntime.Cache.Remove(CacheName); // Mono's cache cannot replace a NotRemovable item in place
                // Insert is called without a priority argument, so the replacement is stored at
                // the default Normal priority rather than NotRemovable. The cache may therefore
                // drop it under memory pressure before its ten hours run out.
                HttpRuntime.Cache.Insert(CacheName, CacheValue, null, DateTime.Now.AddHours(10), TimeSpan.Zero);
            }
        }
        #endregion

        #region Cache刷新

        #region 刷新整个Cache
        /// <summary>
        /// Performs a full reload on the caller's connection; the caller keeps ownership of db and
        /// disposes it. Reads the first row of Pellenex_Config and caches each column under a key
        /// named after it. It then rebuilds the permission, emoticon, link, board and group-colour
        /// caches. If the config table has no row, no config key is written, but the five follow-up
        /// refreshes still run.
        /// </summary>
        public static void Refresh_Cache(DataBase db)
        {
            string str;
            // The SELECT order matters. Today_Topic through Total_Reply are read below by
            // zero-based ordinals 4 to 7, while the trailing numbered comments count from 1, so
            // ordinal 4 is the column marked 5. Adding or reordering a column before Total_Reply
            // shifts those reads. Top 1 without an Order By takes whichever row the provider
            // returns first.
            using (OleDbDataReader odr = db.ExecuteReader("Select Top 1 New_User," + //1
                                    "Total_User," + //2
                                    "User_Boy," + //3
                                    "User_Girl," + //4
                                    "Today_Topic," + //5
                                    "Today_Reply," + //6
                                    "Total_Topic," + //7
                                    "Total_Reply," + //8
                                    "Bbs_Name," + //9
                                    "Bbs_Rule," + //10
                                    "Bad_Word," + //11
                                    "Forbidden_IP," + //12
                                    "Is_UserList," + //13
                                    "Is_UserReg," + //14
                                    "Model_Name," + //15
                                    "ModelID," + //16
                                    "Skin_Name," + //17
                                    "SkinID," + //18
                                    "Style_Path," + //19
                                    "Refresh_Time," + //20
                                    "Face_UploadCoin," +//21
                                    "Face_UploadSize," +//22
                                    "Login_Coin," +//23
                                    "Login_Point," +//24
                                    "Topic_Coin," +//25
                                    "Topic_Point," + //26
                                    "Reply_Coin," + //27
                                    "Reply_Point," +  //28
                                    "Topic_GoodCoin," +  //29
                                    "Topic_GoodPoint," +  //30
                                    "Topic_DelCoin," +  //31
                                    "Topic_DelPoint," +  //32
                                    "Reply_DelCoin," + //33
                                    "Reply_DelPoint," + //34
                                    "Active_Time," + //35
                                    "Hightest_Num," +//36
                                    "Hightest_Time," + //37
                                     "Max_PicHeight," +//38
                                    "Max_PicWidth," + //39
                                    "Boy_Pic," + //40
                                    "Girl_Pic," + //41
                                    "Reg_Coin," +  //42
                                    "Reg_Point," +  //43
                                    "Admin_Pic," +  //44
                                    "SuperMaster_Pic," +  //45
                                    "Master_Pic," + //46
                                    "Honour_Pic," + //47
                                    "Reg_Pic," + //48
                                    "Other_Pic," + //49
                                    "Guest_Pic," + //50
                                    "Pic_Width," + //51
                                    "Pic_Height," + //52
                                    "Pic_PerLine," + //53
                                    "Face_PerLine," + //54
                                    "Topic_PerTime," + //55
                                    "Reply_PerTime," + //56
                                    "Admin_Path," + //57
                                    "Is_Open," + //58
                                    "Topic_Time," + //59
                                    "Reply_Time," + //60
                                    "Allow_Upload," +//61
                                    "User_NeedConfirm," +//62
                                    "Upload_Face," +//63
                                    "Upload_File " +//64
                                    "From Pellenex_Config"))
            {
                // Read returns false on an empty table. Every SetValue below is then skipped, and
                // values already in the cache stay until they expire.
                if (odr.Read())
                {
                    // New_User, Bbs_Name and Bbs_Rule pass through Filter.ReCode before caching;
                    // the other text columns are cached exactly as read. Most values are stored as
                    // strings via ToString, which turns a DBNull column into an empty string.
                    PublicDAL.SetValue("New_User", Filter.ReCode(odr["New_User"].ToString()));
                    PublicDAL.SetValue("Total_User", odr["Total_User"].ToString());
                    PublicDAL.SetValue("User_Boy", odr["User_Boy"].ToString());
                    PublicDAL.SetValue("User_Girl", odr["User_Girl"].ToString());
                    // These four counters are cached as boxed int, not string. GetInt32 needs a
                    // non-null 32-bit integer column. If it throws, the refresh stops here, and
                    // keys written above already hold their new values.
                    PublicDAL.SetValue("Today_Topic", odr.GetInt32(4));
                    PublicDAL.SetValue("Today_Reply", odr.GetInt32(5));
                    PublicDAL.SetValue("Total_Topic", odr.GetInt32(6));
                    PublicDAL.SetValue("Total_Reply", odr.GetInt32(7));
                    PublicDAL.SetValue("Bbs_Name", Filter.ReCode(odr["Bbs_Name"].ToString()));
                    PublicDAL.SetValue("Bbs_Rule", Filter.ReCode(odr["Bbs_Rule"].ToString()));
                    // Bad_Word and Forbidden_IP are cached as raw column text, with no splitting
                    // or filtering at this point.
                    PublicDAL.SetValue("Bad_Word", odr["Bad_Word"].ToString());
                    PublicDAL.SetValue("Forbidden_IP", odr["Forbidden_IP"].ToString());
                    // These two flags are cached as bool. Convert.ToBoolean accepts the provider's
                    // boolean or numeric value and throws on DBNull, so both columns must be
                    // filled.
                    PublicDAL.SetValue("Is_UserList", Convert.ToBoolean(odr["Is_UserList"]));
                    PublicDAL.SetValue("Is_UserReg", Convert.ToBoolean(odr["Is_UserReg"]));
                    PublicDAL.SetValue("Model_Name", odr["Model_Name"].ToString());
                    // The cache keys gain an underscore (Model_ID, Skin_ID) that the column names
                    // lack. Refresh_Template also writes Model_Name, from Pellenex_Model, so
                    // whichever of the two runs last decides that key.
                    PublicDAL.SetValue("Model_ID", odr["ModelID"].ToString());
                    PublicDAL.SetValue("Skin_Name", odr["Skin_Name"].ToString());
                    PublicDAL.SetValue("Skin_ID", odr["SkinID"].ToString());
                    // Removes one trailing slash before caching. For example, "skin/default/"
                    // becomes "skin/default", while "a//" loses only its final slash and becomes
                    // "a/".
                    str = odr["Style_Path"].ToString();
                    if (str.Substring((str.Length - 1), 1) == "/")
                    {
                        str = str.Substring(0, (str.Length - 1));
                    }
                    PublicDAL.SetValue("Style_Path", str);
                    PublicDAL.SetValue("Refresh_Time", odr["Refresh_Time"].ToString());
                    PublicDAL.SetValue("Face_UploadCoin", odr["Face_UploadCoin"].ToString());
                    PublicDAL.SetValue("Face_UploadSize", odr["Face_UploadSize"].ToString());
                    PublicDAL.SetValue("Login_Coin", odr["Login_Coin"].ToString());
                    PublicDAL.SetValue("Login_Point", odr["Login_Point"].ToString());
                    PublicDAL.SetValue("Topic_Coin", odr["Topic_Coin"].ToString());
                    PublicDAL.SetValue("Topic_Point", odr["Topic_Point"].ToString());
                    PublicDAL.SetValue("Reply_Coin", odr["Reply_Coin"].ToString());
                    PublicDAL.SetValue("Reply_Point", odr["Reply_Point"].ToString());
                    PublicDAL.SetValue("Topic_GoodCoin", odr["Topic_GoodCoin"].ToString());
                    PublicDAL.SetValue("Topic_GoodPoint", odr["Topic_GoodPoint"].ToString());
                    PublicDAL.SetValue("Topic_DelCoin", odr["Topic_DelCoin"].ToString());
                    PublicDAL.SetValue("Topic_DelPoint", odr["Topic_DelPoint"].ToString());
                    PublicDAL.SetValue("Reply_DelCoin", odr["Reply_DelCoin"].ToString());
                    PublicDAL.SetValue("Reply_DelPoint", odr["Reply_DelPoint"].ToString());
                    // Active_Time is cached as a DateTime. Convert.ToDateTime throws on DBNull, so
                    // this column must hold a date for the rest of the block to run.
                    PublicDAL.SetValue("Active_Time", Convert.ToDateTime(odr["Active_Time"]));
                    PublicDAL.SetValue("Hightest_Num", odr["Hightest_Num"].ToString());
                    PublicDAL.SetValue("Hightest_Time", odr["Hightest_Time"].ToString());
                    PublicDAL.SetValue("Max_PicHeight", odr["Max_PicHeight"].ToString());
                    PublicDAL.SetValue("Max_PicWidth", odr["Max_PicWidth"].ToString());
                    PublicDAL.SetValue("Boy_Pic", odr["Boy_Pic"].ToString());
                    PublicDAL.SetValue("Girl_Pic", odr["Girl_Pic"].ToString());
                    PublicDAL.SetValue("Reg_Coin", odr["Reg_Coin"].ToString());
                    PublicDAL.SetValue("Reg_Point", odr["Reg_Point"].ToString());
                    PublicDAL.SetValue("Admin_Pic", odr["Admin_Pic"].ToString());
                    PublicDAL.SetValue("SuperMaster_Pic", odr["SuperMaster_Pic"].ToString());
                    PublicDAL.SetValue("Master_Pic", odr["Master_Pic"].ToString());
                    PublicDAL.SetValue("Honour_Pic", odr["Honour_Pic"].ToString());
                    PublicDAL.SetValue("Reg_Pic", odr["Reg_Pic"].ToString());
                    PublicDAL.SetValue("Other_Pic", odr["Other_Pic"].ToString());
                    PublicDAL.SetValue("Guest_Pic", odr["Guest_Pic"].ToString());
                    PublicDAL.SetValue("Pic_Width", odr["Pic_Width"].ToString());
                    PublicDAL.SetValue("Pic_Height", odr["Pic_Height"].ToString());
                    PublicDAL.SetValue("Pic_PerLine", odr["Pic_PerLine"].ToString());
                    PublicDAL.SetValue("Face_PerLine", odr["Face_PerLine"].ToString());
                    PublicDAL.SetValue("Topic_PerTime", odr["Topic_PerTime"].ToString());
                    PublicDAL.SetValue("Reply_PerTime", odr["Reply_PerTime"].ToString());
                    PublicDAL.SetValue("Admin_Path", odr["Admin_Path"].ToString());
                    PublicDAL.SetValue("Is_Open", odr["Is_Open"].ToString());
                    PublicDAL.SetValue("Topic_Time", odr["Topic_Time"].ToString());
                    PublicDAL.SetValue("Reply_Time", odr["Reply_Time"].ToString());
                    PublicDAL.SetValue("Allow_Upload", odr["Allow_Upload"].ToString());
                    PublicDAL.SetValue("User_NeedConfirm", odr["User_NeedConfirm"].ToString());
                    PublicDAL.SetValue("Upload_Face", odr["Upload_Face"].ToString());
                    PublicDAL.SetValue("Upload_File", odr["Upload_File"].ToString());
                }
            }
            // These calls run after the config block because Refresh_Emot divides by the
            // Face_PerLine value cached above. Refresh_BoardActive ends by calling
            // Refresh_BoardCache, so this method also refreshes Board_List and the board menus.
            PublicDAL.Refresh_BoardPower(db);
            PublicDAL.Refresh_Emot(db);
            PublicDAL.Refresh_Link(db);
            PublicDAL.Refresh_BoardActive(db);
            PublicDAL.Refresh_GroupColor(db);
        }
        #endregion

        #region 刷新整个Cache
        /// <summary>
        /// Does the same config load as the overload above, but on a DataBase created here and
        /// disposed at the end. Unlike that overload it does not call Refresh_Emot, so Bbs_Emot
        /// keeps whatever value it already had in the cache.
        /// </summary>
        public static void Refresh_Cache()
        {
            string str;
            DataBase db = new DataBase();
            // The column list and ordinals are identical to the other overload. Change both
            // together, because Today_Topic through Total_Reply are read by ordinals 4 to 7.
            using (OleDbDataReader odr = db.ExecuteReader("Select Top 1 New_User," + //1
                                    "Total_User," + //2
                                    "User_Boy," + //3
                                    "User_Girl," + //4
                                    "Today_Topic," + //5
                                    "Today_Reply," + //6
                                    "Total_Topic," + //7
                                    "Total_Reply," + //8
                                    "Bbs_Name," + //9
                                    "Bbs_Rule," + //10
                                    "Bad_Word," + //11
                                    "Forbidden_IP," + //12
                                    "Is_UserList," + //13
                                    "Is_UserReg," + //14
                                    "Model_Name," + //15
                                    "ModelID," + //16
                                    "Skin_Name," + //17
                                    "SkinID," + //18
                                    "Style_Path," + //19
                                    "Refresh_Time," + //20
                                    "Face_UploadCoin," +//21
                                    "Face_UploadSize," +//22
                                    "Login_Coin," +//23
                                    "Login_Point," +//24
                                    "Topic_Coin," +//25
                                    "Topic_Point," + //26
                                    "Reply_Coin," + //27
                                    "Reply_Point," +  //28
                                    "Topic_GoodCoin," +  //29
                                    "Topic_GoodPoint," +  //30
                                    "Topic_DelCoin," +  //31
                                    "Topic_DelPoint," +  //32
                                    "Reply_DelCoin," + //33
                                    "Reply_DelPoint," + //34
                                    "Active_Time," + //35
                                    "Hightest_Num," +//36
                                    "Hightest_Time," + //37
                                     "Max_PicHeight," +//38
                                    "Max_PicWidth," + //39
                                    "Boy_Pic," + //40
                                    "Girl_Pic," + //41
                                    "Reg_Coin," +  //42
                                    "Reg_Point," +  //43
                                    "Admin_Pic," +  //44
                                    "SuperMaster_Pic," +  //45
                                    "Master_Pic," + //46
                                    "Honour_Pic," + //47
                                    "Reg_Pic," + //48
                                    "Other_Pic," + //49
                                    "Guest_Pic," + //50
                                    "Pic_Width," + //51
                                    "Pic_Height," + //52
                                    "Pic_PerLine," + //53
                                    "Face_PerLine," + //54
                                    "Topic_PerTime," + //55
                                    "Reply_PerTime," + //56
                                    "Admin_Path," + //57
                                    "Is_Open," + //58
                                    "Topic_Time," + //59
                                    "Reply_Time," + //60
                                    "Allow_Upload," +//61
                                    "User_NeedConfirm," +//62
                                    "Upload_Face," +//63
                                    "Upload_File " +//64
                                    "From Pellenex_Config"))
            {
                if (odr.Read())
                {
                    PublicDAL.SetValue("New_User", Filter.ReCode(odr["New_User"].ToString()));
                    PublicDAL.SetValue("Total_User", odr["Total_User"].ToString());
                    PublicDAL.SetValue("User_Boy", odr["User_Boy"].ToString());
                    PublicDAL.SetValue("User_Girl", odr["User_Girl"].ToString());
                    // Ordinal reads: these must line up with positions 4 to 7 of the SELECT list
                    // above, and they cache boxed ints.
                    PublicDAL.SetValue("Today_Topic", odr.GetInt32(4));
                    PublicDAL.SetValue("Today_Reply", odr.GetInt32(5));
                    PublicDAL.SetValue("Total_Topic", odr.GetInt32(6));
                    PublicDAL.SetValue("Total_Reply", odr.GetInt32(7));
                    PublicDAL.SetValue("Bbs_Name", Filter.ReCode(odr["Bbs_Name"].ToString()));
                    PublicDAL.SetValue("Bbs_Rule", Filter.ReCode(odr["Bbs_Rule"].ToString()));
                    PublicDAL.SetValue("Bad_Word", odr["Bad_Word"].ToString());
                    PublicDAL.SetValue("Forbidden_IP", odr["Forbidden_IP"].ToString());
                    PublicDAL.SetValue("Is_UserList", Convert.ToBoolean(odr["Is_UserList"]));
                    PublicDAL.SetValue("Is_UserReg", Convert.ToBoolean(odr["Is_UserReg"]));
                    PublicDAL.SetValue("Model_Name", odr["Model_Name"].ToString());
                    PublicDAL.SetValue("Model_ID", odr["ModelID"].ToString());
                    PublicDAL.SetValue("Skin_Name", odr["Skin_Name"].ToString());
                    PublicDAL.SetValue("Skin_ID", odr["SkinID"].ToString());
                    // Trims the trailing slash as in the other overload; for example, "/style/" is
                    // cached as "/style".
                    str = odr["Style_Path"].ToString();
                    if (str.Substring((str.Length - 1), 1) == "/")
                    {
                        str = str.Substring(0, (str.Length - 1));
                    }
                    PublicDAL.SetValue("Style_Path", str);
                    PublicDAL.SetValue("Refresh_Time", odr["Refresh_Time"].ToString());
                    PublicDAL.SetValue("Face_UploadCoin", odr["Face_UploadCoin"].ToString());
                    PublicDAL.SetValue("Face_UploadSize", odr["Face_UploadSize"].ToString());
                    PublicDAL.SetValue("Login_Coin", odr["Login_Coin"].ToString());
                    PublicDAL.SetValue("Login_Point", odr["Login_Point"].ToString());
                    PublicDAL.SetValue("Topic_Coin", odr["Topic_Coin"].ToString());
                    PublicDAL.SetValue("Topic_Point", odr["Topic_Point"].ToString());
                    PublicDAL.SetValue("Reply_Coin", odr["Reply_Coin"].ToString());
                    PublicDAL.SetValue("Reply_Point", odr["Reply_Point"].ToString());
                    PublicDAL.SetValue("Topic_GoodCoin", odr["Topic_GoodCoin"].ToString());
                    PublicDAL.SetValue("Topic_GoodPoint", odr["Topic_GoodPoint"].ToString());
                    PublicDAL.SetValue("Topic_DelCoin", odr["Topic_DelCoin"].ToString());
                    PublicDAL.SetValue("Topic_DelPoint", odr["Topic_DelPoint"].ToString());
                    PublicDAL.SetValue("Reply_DelCoin", odr["Reply_DelCoin"].ToString());
                    PublicDAL.SetValue("Reply_DelPoint", odr["Reply_DelPoint"].ToString());
                    PublicDAL.SetValue("Active_Time", Convert.ToDateTime(odr["Active_Time"]));
                    PublicDAL.SetValue("Hightest_Num", odr["Hightest_Num"].ToString());
                    PublicDAL.SetValue("Hightest_Time", odr["Hightest_Time"].ToString());
                    PublicDAL.SetValue("Max_PicHeight", odr["Max_PicHeight"].ToString());
                    PublicDAL.SetValue("Max_PicWidth", odr["Max_PicWidth"].ToString());
                    PublicDAL.SetValue("Boy_Pic", odr["Boy_Pic"].ToString());
                    PublicDAL.SetValue("Girl_Pic", odr["Girl_Pic"].ToString());
                    PublicDAL.SetValue("Reg_Coin", odr["Reg_Coin"].ToString());
                    PublicDAL.SetValue("Reg_Point", odr["Reg_Point"].ToString());
                    PublicDAL.SetValue("Admin_Pic", odr["Admin_Pic"].ToString());
                    PublicDAL.SetValue("SuperMaster_Pic", odr["SuperMaster_Pic"].ToString());
                    PublicDAL.SetValue("Master_Pic", odr["Master_Pic"].ToString());
                    PublicDAL.SetValue("Honour_Pic", odr["Honour_Pic"].ToString());
                    PublicDAL.SetValue("Reg_Pic", odr["Reg_Pic"].ToString());
                    PublicDAL.SetValue("Other_Pic", odr["Other_Pic"].ToString());
                    PublicDAL.SetValue("Guest_Pic", odr["Guest_Pic"].ToString());
                    PublicDAL.SetValue("Pic_Width", odr["Pic_Width"].ToString());
                    PublicDAL.SetValue("Pic_Height", odr["Pic_Height"].ToString());
                    PublicDAL.SetValue("Pic_PerLine", odr["Pic_PerLine"].ToString());
                    PublicDAL.SetValue("Face_PerLine", odr["Face_PerLine"].ToString());
                    PublicDAL.SetValue("Topic_PerTime", odr["Topic_PerTime"].ToString());
                    PublicDAL.SetValue("Reply_PerTime", odr["Reply_PerTime"].ToString());
                    PublicDAL.SetValue("Admin_Path", odr["Admin_Path"].ToString());
                    PublicDAL.SetValue("Is_Open", odr["Is_Open"].ToString());
                    PublicDAL.SetValue("Topic_Time", odr["Topic_Time"].ToString());
                    PublicDAL.SetValue("Reply_Time", odr["Reply_Time"].ToString());
                    PublicDAL.SetValue("Allow_Upload", odr["Allow_Upload"].ToString());
                    PublicDAL.SetValue("User_NeedConfirm", odr["User_NeedConfirm"].ToString());
                    PublicDAL.SetValue("Upload_Face", odr["Upload_Face"].ToString());
                    PublicDAL.SetValue("Upload_File", odr["Upload_File"].ToString());
                }
            }
            // Rebuilds the dependent caches on the same connection before it is disposed below.
            // Refresh_BoardActive writes board rows and then rebuilds the board cache from them.
            PublicDAL.Refresh_BoardPower(db);
            PublicDAL.Refresh_Link(db);
            PublicDAL.Refresh_BoardActive(db);
            PublicDAL.Refresh_GroupColor(db);
            db.Dispose();
        }
        #endregion

        #region 刷新在线会员用户ID
        /// <summary>
        /// Caches the UserIDs of online rows as one string in which every ID, including the last,
        /// is followed by '|'. For example, IDs 3, 8 and 15 give "3|8|15|", and no rows give an
        /// empty string. No Distinct is applied, so a user with two online rows appears twice.
        /// </summary>
        public static void Refresh_OnlineUserCache()
        {
            DataBase db = new DataBase();
            string UserIDList = string.Empty;
            // The Where clause leaves out rows whose User_Name equals the literal shown; every
            // other online row contributes its UserID.
            using (OleDbDataReader odr = db.ExecuteReader("Select UserID From Pellenex_Online Where User_Name<>'访客'"))
            {
                while (odr.Read())
                {
                    UserIDList += odr[0].ToString() + "|";
                }
            }
            // The connection is disposed before the cache write, which needs only the string
            // already built.
            db.Dispose();
            PublicDAL.SetValue("Online_UserCache", UserIDList);
        }
        #endregion

        #region 刷新模板
        /// <summary>
        /// Loads one template row from Pellenex_Model by ID and caches its sections. Multi-part
        /// columns hold fragments separated by the numbered markers |1|, |2| and so on. Each
        /// fragment is cached under the column name plus its 1-based position, and single-part
        /// columns are cached whole. All text passes through Filter.ReCode first. After the reader
        /// closes, the skin menu for the same model is rebuilt on the caller's connection.
        /// </summary>
        public static void Refresh_Template(string ModelID, DataBase db)
        {
            string str = string.Empty;
            // This reader is not in a using block; it is closed explicitly after the parsing. If
            // no row has this ID, no template key is written and only the skin menu is refreshed.
            // ModelID must be an integer string, or SqlNumber throws before the query runs.
            OleDbDataReader odr = db.ExecuteReader("Select * From Pellenex_Model Where ID=" + PublicDAL.SqlNumber(ModelID));
            if (odr.Read())
            {
                // Any exception while slicing ends up in the catch below. For example, a missing
                // marker makes IndexOf return -1 and Substring throw. Keys written before the
                // failing line keep their new values, and keys after it keep their old ones.
                try
                {
                    PublicDAL.SetValue("Model_Name", Filter.ReCode(odr["Model_Name"].ToString()));
                    PublicDAL.SetValue("Pellenex_Top", Filter.ReCode(odr["Pellenex_Top"].ToString()));
                    PublicDAL.SetValue("Pellenex_Foot", Filter.ReCode(odr["Pellenex_Foot"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_Index"].ToString());
                    // Traced on "A|1|B|2|C". IndexOf("|1|") is 1, so fragment 1 is Substring(0, 1)
                    // = "A". Fragment 2 starts at 1 + 3 = 4 with length 5 - 1 - 3 = 1, giving "B".
                    // The last fragment runs from after its marker to the end, giving "C". The 3s
                    // are the marker length, and the markers must appear in ascending order, or
                    // the computed length goes negative.
                    PublicDAL.SetValue("Pellenex_Index1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_Index2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|")-3));
                    PublicDAL.SetValue("Pellenex_Index3", str.Substring(str.IndexOf("|2|") + 3, (str.IndexOf("|3|") - str.IndexOf("|2|")-3)));
                    PublicDAL.SetValue("Pellenex_Index4", str.Substring(str.IndexOf("|3|") + 3, (str.IndexOf("|4|") - str.IndexOf("|3|")-3)));
                    PublicDAL.SetValue("Pellenex_Index5", str.Substring(str.IndexOf("|4|") + 3, (str.IndexOf("|5|") - str.IndexOf("|4|")-3)));
                    PublicDAL.SetValue("Pellenex_Index6", str.Substring(str.IndexOf("|5|") + 3, (str.IndexOf("|6|") - str.IndexOf("|5|")-3)));
                    // Fragment 7 is trimmed, and one leading <tr> and one trailing </tr> are
                    // removed, compared through ToLower. For example, "<TR><td>x</td></TR>" is
                    // cached as "<td>x</td>". Substring(4) drops the four characters of "<tr>",
                    // and Length - 5 drops the five of "</tr>". A tag with attributes, such as
                    // "<tr class=a>", does not match and stays.
                    string strTR = str.Substring(str.IndexOf("|6|") + 3, (str.IndexOf("|7|") - str.IndexOf("|6|")-3)).Trim();
                    if (strTR.ToLower().StartsWith("<tr>"))
                    {
                        strTR = strTR.Substring(4);
                    }
                    if (strTR.ToLower().EndsWith("</tr>"))
                    {
                        strTR = strTR.Substring(0, strTR.Length - 5);
                    }
                    PublicDAL.SetValue("Pellenex_Index7", strTR);

                    PublicDAL.SetValue("Pellenex_Index8", str.Substring(str.IndexOf("|7|") + 3, (str.IndexOf("|8|") - str.IndexOf("|7|") - 3)));
                    // Fragment 9 is everything after |8|, so the Index column needs markers |1|
                    // through |8|, and nothing after |8| is split further.
                    PublicDAL.SetValue("Pellenex_Index9", str.Substring(str.IndexOf("|8|") + 3));
                    str = Filter.ReCode(odr["Pellenex_Board"].ToString());
                    // The board template splits into five fragments on markers |1| to |4|. The
                    // same pattern repeats for each multi-part column below, and the last fragment
                    // always takes the rest of the string.
                    PublicDAL.SetValue("Pellenex_Board1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_Board2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_Board3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_Board4", str.Substring((str.IndexOf("|3|") + 3), str.IndexOf("|4|") - str.IndexOf("|3|") - 3));
                    PublicDAL.SetValue("Pellenex_Board5", str.Substring((str.IndexOf("|4|") + 3)));
                    str = Filter.ReCode(odr["Pellenex_Topic"].ToString());
                    PublicDAL.SetValue("Pellenex_Topic1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_Topic2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_Topic3", str.Substring(str.IndexOf("|2|") + 3, (str.IndexOf("|3|") - str.IndexOf("|2|") - 3)));
                    PublicDAL.SetValue("Pellenex_Topic4", str.Substring(str.IndexOf("|3|") + 3, (str.IndexOf("|4|") - str.IndexOf("|3|") - 3)));
                    PublicDAL.SetValue("Pellenex_Topic5", str.Substring(str.IndexOf("|4|") + 3, (str.IndexOf("|5|") - str.IndexOf("|4|") - 3)));
                    PublicDAL.SetValue("Pellenex_Topic6", str.Substring(str.IndexOf("|5|") + 3));
                    // These four columns are cached whole, with no marker parsing.
                    PublicDAL.SetValue("Pellenex_UserReg", Filter.ReCode(odr["Pellenex_UserReg"].ToString()));
                    PublicDAL.SetValue("Pellenex_UserLogin", Filter.ReCode(odr["Pellenex_UserLogin"].ToString()));
                    PublicDAL.SetValue("Pellenex_UserModify", Filter.ReCode(odr["Pellenex_UserModify"].ToString()));
                    PublicDAL.SetValue("Pellenex_BbsSearch", Filter.ReCode(odr["Pellenex_BbsSearch"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_BbsSearchResult"].ToString());
                    PublicDAL.SetValue("Pellenex_BbsSearchResult1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BbsSearchResult2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BbsSearchResult3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BbsTopic"].ToString());
                    PublicDAL.SetValue("Pellenex_BbsTopic1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BbsTopic2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BbsTopic3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BbsUser"].ToString());
                    PublicDAL.SetValue("Pellenex_BbsUser1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BbsUser2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BbsUser3", str.Substring(str.IndexOf("|2|") + 3));
                    PublicDAL.SetValue("Pellenex_UserMsgRead", Filter.ReCode(odr["Pellenex_UserMsgRead"].ToString()));
                    PublicDAL.SetValue("Pellenex_UserMsgSend", Filter.ReCode(odr["Pellenex_UserMsgSend"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_UserMsg"].ToString());
                    PublicDAL.SetValue("Pellenex_UserMsg1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserMsg2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserMsg3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_ReplyEdit"].ToString());
                    // ReplyEdit uses three markers and yields four fragments, the last running
                    // from |3| to the end.
                    PublicDAL.SetValue("Pellenex_ReplyEdit1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_ReplyEdit2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_ReplyEdit3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_ReplyEdit4", str.Substring(str.IndexOf("|3|") + 3));
                    str = Filter.ReCode(odr["Pellenex_TopicAdd"].ToString());
                    PublicDAL.SetValue("Pellenex_TopicAdd1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_TopicAdd2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd4", str.Substring((str.IndexOf("|3|") + 3), str.IndexOf("|4|") - str.IndexOf("|3|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd5", str.Substring((str.IndexOf("|4|") + 3), str.IndexOf("|5|") - str.IndexOf("|4|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd6", str.Substring(str.IndexOf("|5|") + 3));
                    str = Filter.ReCode(odr["Pellenex_TopicEdit"].ToString());
                    // TopicEdit yields eleven fragments. IndexOf("|1|") cannot match inside
                    // "|10|", because the character after "|1" there is "0", not "|".
                    PublicDAL.SetValue("Pellenex_TopicEdit1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_TopicEdit2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit4", str.Substring((str.IndexOf("|3|") + 3), str.IndexOf("|4|") - str.IndexOf("|3|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit5", str.Substring((str.IndexOf("|4|") + 3), str.IndexOf("|5|") - str.IndexOf("|4|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit6", str.Substring((str.IndexOf("|5|") + 3), str.IndexOf("|6|") - str.IndexOf("|5|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit7", str.Substring((str.IndexOf("|6|") + 3), str.IndexOf("|7|") - str.IndexOf("|6|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit8", str.Substring((str.IndexOf("|7|") + 3), str.IndexOf("|8|") - str.IndexOf("|7|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit9", str.Substring((str.IndexOf("|8|") + 3), str.IndexOf("|9|") - str.IndexOf("|8|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit10", str.Substring((str.IndexOf("|9|") + 3), str.IndexOf("|10|") - str.IndexOf("|9|") - 3));
                    // The last marker is four characters long, so the start offset is +4 instead
                    // of +3; "...|10|tail" gives fragment 11 = "tail". Fragment 10 still subtracts
                    // 3, because its start is measured from the end of the three-character |9|.
                    PublicDAL.SetValue("Pellenex_TopicEdit11", str.Substring(str.IndexOf("|10|") + 4));
                    str = Filter.ReCode(odr["Pellenex_UserFavorite"].ToString());
                    PublicDAL.SetValue("Pellenex_UserFavorite1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserFavorite2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserFavorite3", str.Substring(str.IndexOf("|2|") + 3));
                    PublicDAL.SetValue("Pellenex_UserInfo", Filter.ReCode(odr["Pellenex_UserInfo"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_UserOnline"].ToString());
                    PublicDAL.SetValue("Pellenex_UserOnline1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserOnline2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserOnline3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_UserTopic"].ToString());
                    PublicDAL.SetValue("Pellenex_UserTopic1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserTopic2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserTopic3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_UserFriend"].ToString());
                    PublicDAL.SetValue("Pellenex_UserFriend1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserFriend2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserFriend3", str.Substring(str.IndexOf("|2|") + 3));
                    PublicDAL.SetValue("Pellenex_UserProtocol", Filter.ReCode(odr["Pellenex_UserProtocol"].ToString()));
                    PublicDAL.SetValue("Pellenex_Err", Filter.ReCode(odr["Pellenex_Err"].ToString()));
                    PublicDAL.SetValue("Pellenex_Reply", Filter.ReCode(odr["Pellenex_Reply"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_BoardLog"].ToString());
                    PublicDAL.SetValue("Pellenex_BoardLog1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BoardLog2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BoardLog3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BoardConfirm"].ToString());
                    PublicDAL.SetValue("Pellenex_BoardConfirm1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BoardConfirm2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BoardConfirm3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BoardManage"].ToString());
                    PublicDAL.SetValue("Pellenex_BoardManage1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BoardManage2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BoardManage3", str.Substring(str.IndexOf("|2|") + 3));
                }
                catch
                {
                    db.Dispose();
                    Script.Alert("模板数据有误");
                }

            }
            // The reader is closed before Refresh_Skin runs its own query on the same db.
            odr.Close();
            odr = null;
            // Rebuilds the Pellenex_Skin menu for this model on the caller's connection. The
            // caller still owns db.
            PublicDAL.Refresh_Skin(ModelID, db);

        }
        #endregion

        #region 刷新模板--重载
        /// <summary>
        /// Does the same template parsing as the overload above, on a DataBase created here. Both
        /// overloads expect the same marker layout in every column, so a change to the template
        /// format has to be made in both.
        /// </summary>
        public static void Refresh_Template(string ModelID)
        {
            string str = string.Empty;
            DataBase db = new DataBase();
            // SqlNumber turns a non-integer ModelID into a FormatException before any query runs.
            OleDbDataReader odr = db.ExecuteReader("Select * From Pellenex_Model Where ID=" + PublicDAL.SqlNumber(ModelID));
            if (odr.Read())
            {
                try
                {
                    PublicDAL.SetValue("Model_Name", Filter.ReCode(odr["Model_Name"].ToString()));
                    PublicDAL.SetValue("Pellenex_Top", Filter.ReCode(odr["Pellenex_Top"].ToString()));
                    PublicDAL.SetValue("Pellenex_Foot", Filter.ReCode(odr["Pellenex_Foot"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_Index"].ToString());
                    PublicDAL.SetValue("Pellenex_Index1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_Index2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_Index3", str.Substring(str.IndexOf("|2|") + 3, (str.IndexOf("|3|") - str.IndexOf("|2|") - 3)));
                    PublicDAL.SetValue("Pellenex_Index4", str.Substring(str.IndexOf("|3|") + 3, (str.IndexOf("|4|") - str.IndexOf("|3|") - 3)));
                    PublicDAL.SetValue("Pellenex_Index5", str.Substring(str.IndexOf("|4|") + 3, (str.IndexOf("|5|") - str.IndexOf("|4|") - 3)));
                    PublicDAL.SetValue("Pellenex_Index6", str.Substring(str.IndexOf("|5|") + 3, (str.IndexOf("|6|") - str.IndexOf("|5|") - 3)));
                    // Fragment 7 loses one surrounding <tr>…</tr> pair, matched without regard to
                    // case, as in the other overload.
                    string strTR = str.Substring(str.IndexOf("|6|") + 3, (str.IndexOf("|7|") - str.IndexOf("|6|") - 3)).Trim();
                    if (strTR.ToLower().StartsWith("<tr>"))
                    {
                        strTR = strTR.Substring(4);
                    }
                    if (strTR.ToLower().EndsWith("</tr>"))
                    {
                        strTR = strTR.Substring(0, strTR.Length - 5);
                    }
                    PublicDAL.SetValue("Pellenex_Index7", strTR);

                    PublicDAL.SetValue("Pellenex_Index8", str.Substring(str.IndexOf("|7|") + 3, (str.IndexOf("|8|") - str.IndexOf("|7|") - 3)));
                    // Everything after |8| becomes fragment 9, with no end marker.
                    PublicDAL.SetValue("Pellenex_Index9", str.Substring(str.IndexOf("|8|") + 3));
                    str = Filter.ReCode(odr["Pellenex_Board"].ToString());
                    PublicDAL.SetValue("Pellenex_Board1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_Board2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_Board3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_Board4", str.Substring((str.IndexOf("|3|") + 3), str.IndexOf("|4|") - str.IndexOf("|3|") - 3));
                    PublicDAL.SetValue("Pellenex_Board5", str.Substring((str.IndexOf("|4|") + 3)));
                    str = Filter.ReCode(odr["Pellenex_Topic"].ToString());
                    PublicDAL.SetValue("Pellenex_Topic1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_Topic2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_Topic3", str.Substring(str.IndexOf("|2|") + 3, (str.IndexOf("|3|") - str.IndexOf("|2|") - 3)));
                    PublicDAL.SetValue("Pellenex_Topic4", str.Substring(str.IndexOf("|3|") + 3, (str.IndexOf("|4|") - str.IndexOf("|3|") - 3)));
                    PublicDAL.SetValue("Pellenex_Topic5", str.Substring(str.IndexOf("|4|") + 3, (str.IndexOf("|5|") - str.IndexOf("|4|") - 3)));
                    PublicDAL.SetValue("Pellenex_Topic6", str.Substring(str.IndexOf("|5|") + 3));
                    PublicDAL.SetValue("Pellenex_UserReg", Filter.ReCode(odr["Pellenex_UserReg"].ToString()));
                    PublicDAL.SetValue("Pellenex_UserLogin", Filter.ReCode(odr["Pellenex_UserLogin"].ToString()));
                    PublicDAL.SetValue("Pellenex_UserModify", Filter.ReCode(odr["Pellenex_UserModify"].ToString()));
                    PublicDAL.SetValue("Pellenex_BbsSearch", Filter.ReCode(odr["Pellenex_BbsSearch"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_BbsSearchResult"].ToString());
                    PublicDAL.SetValue("Pellenex_BbsSearchResult1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BbsSearchResult2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BbsSearchResult3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BbsTopic"].ToString());
                    PublicDAL.SetValue("Pellenex_BbsTopic1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BbsTopic2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BbsTopic3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BbsUser"].ToString());
                    PublicDAL.SetValue("Pellenex_BbsUser1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BbsUser2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BbsUser3", str.Substring(str.IndexOf("|2|") + 3));
                    PublicDAL.SetValue("Pellenex_UserMsgRead", Filter.ReCode(odr["Pellenex_UserMsgRead"].ToString()));
                    PublicDAL.SetValue("Pellenex_UserMsgSend", Filter.ReCode(odr["Pellenex_UserMsgSend"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_UserMsg"].ToString());
                    PublicDAL.SetValue("Pellenex_UserMsg1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserMsg2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserMsg3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_ReplyEdit"].ToString());
                    PublicDAL.SetValue("Pellenex_ReplyEdit1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_ReplyEdit2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_ReplyEdit3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_ReplyEdit4", str.Substring(str.IndexOf("|3|") + 3));
                    str = Filter.ReCode(odr["Pellenex_TopicAdd"].ToString());
                    PublicDAL.SetValue("Pellenex_TopicAdd1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_TopicAdd2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd4", str.Substring((str.IndexOf("|3|") + 3), str.IndexOf("|4|") - str.IndexOf("|3|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd5", str.Substring((str.IndexOf("|4|") + 3), str.IndexOf("|5|") - str.IndexOf("|4|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicAdd6", str.Substring(str.IndexOf("|5|") + 3));
                    str = Filter.ReCode(odr["Pellenex_TopicEdit"].ToString());
                    PublicDAL.SetValue("Pellenex_TopicEdit1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_TopicEdit2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit3", str.Substring((str.IndexOf("|2|") + 3), str.IndexOf("|3|") - str.IndexOf("|2|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit4", str.Substring((str.IndexOf("|3|") + 3), str.IndexOf("|4|") - str.IndexOf("|3|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit5", str.Substring((str.IndexOf("|4|") + 3), str.IndexOf("|5|") - str.IndexOf("|4|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit6", str.Substring((str.IndexOf("|5|") + 3), str.IndexOf("|6|") - str.IndexOf("|5|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit7", str.Substring((str.IndexOf("|6|") + 3), str.IndexOf("|7|") - str.IndexOf("|6|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit8", str.Substring((str.IndexOf("|7|") + 3), str.IndexOf("|8|") - str.IndexOf("|7|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit9", str.Substring((str.IndexOf("|8|") + 3), str.IndexOf("|9|") - str.IndexOf("|8|") - 3));
                    PublicDAL.SetValue("Pellenex_TopicEdit10", str.Substring((str.IndexOf("|9|") + 3), str.IndexOf("|10|") - str.IndexOf("|9|") - 3));
                    // The four-character marker |10| needs +4 rather than +3.
                    PublicDAL.SetValue("Pellenex_TopicEdit11", str.Substring(str.IndexOf("|10|") + 4));
                    str = Filter.ReCode(odr["Pellenex_UserFavorite"].ToString());
                    PublicDAL.SetValue("Pellenex_UserFavorite1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserFavorite2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserFavorite3", str.Substring(str.IndexOf("|2|") + 3));
                    PublicDAL.SetValue("Pellenex_UserInfo", Filter.ReCode(odr["Pellenex_UserInfo"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_UserOnline"].ToString());
                    PublicDAL.SetValue("Pellenex_UserOnline1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserOnline2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserOnline3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_UserTopic"].ToString());
                    PublicDAL.SetValue("Pellenex_UserTopic1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserTopic2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserTopic3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_UserFriend"].ToString());
                    PublicDAL.SetValue("Pellenex_UserFriend1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_UserFriend2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_UserFriend3", str.Substring(str.IndexOf("|2|") + 3));
                    PublicDAL.SetValue("Pellenex_UserProtocol", Filter.ReCode(odr["Pellenex_UserProtocol"].ToString()));
                    PublicDAL.SetValue("Pellenex_Err", Filter.ReCode(odr["Pellenex_Err"].ToString()));
                    PublicDAL.SetValue("Pellenex_Reply", Filter.ReCode(odr["Pellenex_Reply"].ToString()));
                    str = Filter.ReCode(odr["Pellenex_BoardLog"].ToString());
                    PublicDAL.SetValue("Pellenex_BoardLog1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BoardLog2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BoardLog3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BoardConfirm"].ToString());
                    PublicDAL.SetValue("Pellenex_BoardConfirm1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BoardConfirm2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BoardConfirm3", str.Substring(str.IndexOf("|2|") + 3));
                    str = Filter.ReCode(odr["Pellenex_BoardManage"].ToString());
                    PublicDAL.SetValue("Pellenex_BoardManage1", str.Substring(0, str.IndexOf("|1|")));
                    PublicDAL.SetValue("Pellenex_BoardManage2", str.Substring((str.IndexOf("|1|") + 3), str.IndexOf("|2|") - str.IndexOf("|1|") - 3));
                    PublicDAL.SetValue("Pellenex_BoardManage3", str.Substring(str.IndexOf("|2|") + 3));
                }
                catch
                {
                    db.Dispose();
                    Script.Alert("模板数据有误");

                }
            }
            odr.Close();
            odr = null;
            // Refreshes the skin menu on the local connection before the next line disposes it.
            PublicDAL.Refresh_Skin(ModelID, db);
            db.Dispose();

        }
        #endregion

        #region 刷新友情链接
        /// <summary>
        /// Builds the friend-link HTML cached as Bbs_Link. Links whose Link_Logo is not blank
        /// become image cells in a first section, and the rest become text cells in a second
        /// section. Each section keeps Pellenex_Link ID order, and every cell is a 15%-wide td. The
        /// caller owns db.
        /// </summary>
        public static void Refresh_Link(DataBase db)
        {
            string trhtml = "<table width=100% border=0>";
            string First = string.Empty;
            string Last = string.Empty;
            int intfirst = 0;
            int intlast = 0;

            OleDbDataReader odr = null;
            odr = db.ExecuteReader("Select Link_Title,Link_Url,Link_Logo From Pellenex_Link Order By ID");
            while (odr.Read())
            {
                // A logo that is empty or whitespace only sends the link to the text section. The
                // logo value is not trimmed when it is written into src.
                if (odr["Link_Logo"].ToString().Trim() != string.Empty)
                {
                    intfirst += 1;
                    First += "<td width=15%><a href='" + odr["Link_Url"].ToString() + "' target=_blank title=" + odr["Link_Title"].ToString() + "><img src='" + odr["Link_Logo"].ToString() + "' border=0></a></td>";
                }
                else
                {
                    intlast += 1;
                    Last += "<td width=15%><a href='" + odr["Link_Url"].ToString() + "' target=_blank title=" + odr["Link_Title"].ToString() + ">" + odr["Link_Title"].ToString() + "</a></td>";
                }
                if ((intfirst % 7) == 0)
                {
                    First += "</tr><tr>";
                }
                if ((intlast % 7) == 0)
                {
                    Last += "</tr><tr>";
                }
            }
            odr.Close();
            odr = null;
            // Pads the shorter section with (difference mod 7) empty cells. For example, 3 image
            // links and 1 text link give (3 - 1) % 7 = 2 blank cells in the text section. Equal
            // counts take the else branch with zero iterations.
            if (intlast > intfirst)
            {
                for (int i = 0; i < ((intlast - intfirst) % 7); i++)
                {
                    First += "<td width=15%></td>";
                }
            }
            else
            {
                for (int i = 0; i < ((intfirst - intlast) % 7); i++)
                {
                    Last += "<td width=15%></td>";
                }
            }
            // Each section gets an outer <tr>…</tr>, and that closing tag also ends the last row
            // opened by an inner "</tr><tr>".
            First = "<tr>" + First + "</tr>";
            Last = "<tr>" + Last + "</tr>";
            trhtml = trhtml + First + Last + "</table>";
            // The result is cached as finished HTML. Link_Url, Link_Title and Link_Logo are
            // inserted exactly as stored in the table.
            PublicDAL.SetValue("Bbs_Link", trhtml);
        }
        #endregion

        #region 刷新友情链接
        /// <summary>
        /// Builds the same link HTML as the overload above, on a DataBase opened and disposed by
        /// the using block. The cache write happens after disposal, using only the finished string.
        /// </summary>
        public static void Refresh_Link()
        {
            string trhtml = "<table width=100% border=0>";
            string First = string.Empty;
            string Last = string.Empty;

            using (DataBase db = new DataBase())
            {
                int intfirst = 0;
                int intlast = 0;
                using (OleDbDataReader odr = db.ExecuteReader("Select Link_Title,Link_Url,Link_Logo From Pellenex_Link Order By ID"))
                {
                    while (odr.Read())
                    {
                        if (odr["Link_Logo"].ToString().Trim() != string.Empty)
                        {
                            intfirst += 1;
                            First += "<td width=15%><a href='" + odr["Link_Url"].ToString() + "' target=_blank title=" + odr["Link_Title"].ToString() + "><img src='" + odr["Link_Logo"].ToString() + "' border=0></a></td>";
                        }
                        else
                        {
                            intlast += 1;
                            Last += "<td width=15%><a href='" + odr["Link_Url"].ToString() + "' target=_blank title=" + odr["Link_Title"].ToString() + ">" + odr["Link_Title"].ToString() + "</a></td>";
                        }
                        if ((intfirst % 7) == 0)
                        {
                            First += "</tr><tr>";
                        }
                        if ((intlast % 7) == 0)
                        {
                            Last += "</tr><tr>";
                        }
                    }
                }
                // Uses the same padding rule as the other overload. For example, 10 text links and
                // 2 image links add (10 - 2) % 7 = 1 blank cell to the image section.
                if (intlast > intfirst)
                {
                    for (int i = 0; i < ((intlast - intfirst) % 7); i++)
                    {
                        First += "<td width=15%></td>";
                    }
                }
                else
                {
                    for (int i = 0; i < ((intfirst - intlast) % 7); i++)
                    {
                        Last += "<td width=15%></td>";
                    }
                }
                First = "<tr>" + First + "</tr>";
                Last = "<tr>" + Last + "</tr>";
                trhtml = trhtml + First + Last + "</table>";
                trhtml = trhtml.Replace("<table width=100% border=0></table>", string.Empty);
            }
            PublicDAL.SetValue("Bbs_Link", trhtml);
        }
        #endregion

        #endregion

        #region 验证用户登陆
        /// <summary>
        /// Looks up a user by exact name and password, joined to the user's group, and returns a
        /// CookiesInfo built from that row. When no row matches, the CookiesInfo is returned as
        /// constructed and nothing else runs. On a match, it may replace Level with a points-based
        /// group name, splits Group_Power into a base power string and six numeric limits, and
        /// deletes the user's rows from Pellenex_Online.
        /// </summary>
        public static CookiesInfo CheckCookies(string UserName, string UserPass,DataBase db)
        {
            CookiesInfo ck = new CookiesInfo();
            bool HaveRecord=false;
            // The row is read by ordinal below, from ID at 0 to Group_Power at 13, so this column
            // order must stay. Name and password go through SqlText. The inner join drops any user
            // whose User_GroupID has no Pellenex_Group row, so such a user never matches.
            OleDbDataReader odr = db.ExecuteReader("Select A.ID,A.User_Sex,A.User_Level,A.User_Point,A.User_Topic,A.User_Reply,A.User_Coin,A.User_Pic,A.User_RegTime,A.User_GroupID,A.User_GroupType,A.User_IsLock,A.User_IsConfirm,B.Group_Power From Pellenex_User A Inner Join Pellenex_Group B On A.User_GroupID=B.ID Where A.User_Name='" + PublicDAL.SqlText(UserName) + "' And A.User_Pass='" + PublicDAL.SqlText(UserPass) + "'");
            if (odr.Read())
            {
                HaveRecord = true;
                // Name comes from the argument after Filter.ReCode, not from the row.
                ck.Name = Filter.ReCode(UserName);
                ck.ID = odr[0].ToString();
                ck.Sex = odr[1].ToString();
                ck.Level = odr[2].ToString();
                ck.Point = odr[3].ToString();
                ck.Topic = odr[4].ToString();
                ck.Reply = odr[5].ToString();
                ck.Coin = odr[6].ToString();
                ck.Pic = odr[7].ToString();
                ck.RegTime = odr[8].ToString();
                // GroupID, GroupType and IsConfirm need non-null integer columns, and IsLock needs
                // a boolean one. The other fields go through ToString, so a null column becomes an
                // empty string.
                ck.GroupID = odr.GetInt32(9);
                ck.GroupType = odr.GetInt32(10);
                ck.IsLock = odr.GetBoolean(11);
                ck.IsConfirm = odr.GetInt32(12);
                ck.Power = odr[13].ToString();
            }
            // The reader is closed before the follow-up queries run on the same db.
            odr.Close();
            if (HaveRecord)
            {
                // For group type 2, Level becomes the name of the group with the lowest
                // Group_Point above the user's points. With groups at 100 and 500 points, a user
                // at 230 gets the 500-point group's name. At 600 no group qualifies, and Level
                // becomes empty.
                if (ck.GroupType == 2)
                {
                    object thisLevel = db.ExecuteScalar("Select Top 1 Group_Name From Pellenex_Group Where Group_Point>" + ck.Point + " Order By Group_Point");
                    if (thisLevel == null || thisLevel == DBNull.Value)
                    {
                        ck.Level = string.Empty;
                    }
                    else
                    {
                        ck.Level = thisLevel.ToString();
                    }
                }
                // Group_Power must contain an 'x'. The text before the first 'x' becomes Power,
                // and the text between the first and second 'x' feeds the limits. Without an 'x',
                // Split returns one element and TempPower[1] throws IndexOutOfRangeException.
                string[] TempPower = ck.Power.Split('x');
                ck.Power = TempPower[0];

                //允许上传附件张数,单个文件最大尺寸,可修改话题时效,可修改回复时效,可删除话题时效,可删除回复时效
                string[] TempPower1 = StrDeal.MakeID(TempPower[1]).Split(',');
                // The output of StrDeal.MakeID is split on commas, and the first six parts are
                // read in the order of the comment above. Each part must parse as an int, and
                // fewer than six parts throws IndexOutOfRangeException.
                ck.AllowUploadNum = Convert.ToInt32(TempPower1[0]);
                ck.AllowUploadSize = Convert.ToInt32(TempPower1[1]);
                ck.TopicEditDay = Convert.ToInt32(TempPower1[2]);
                ck.ReplyEditDay = Convert.ToInt32(TempPower1[3]);
                ck.TopicDelDay = Convert.ToInt32(TempPower1[4]);
                ck.ReplyDelDay = Convert.ToInt32(TempPower1[5]);
                // Runs only on a successful match and removes every Pellenex_Online row carrying
                // this user's ID. The ID is taken from the database row, not from the caller.
                db.ExecuteNonQuery("Delete From Pellenex_Online Where UserID=" + ck.ID);
            }
            return ck;
        }
        #endregion

        #region 判断是否在线
        /// <summary>
        /// Reports whether Pellenex_Online has a row for this UserCode. Any non-null, non-DBNull
        /// scalar counts as found, so several rows with the same code still give true.
        /// </summary>
        private static bool UserIsOnline(string UserCode, DataBase db)
        {
            bool IsOnline = false;
            object obj = db.ExecuteScalar("Select UserID From Pellenex_Online Where UserCode='" + PublicDAL.SqlText(UserCode) + "'");
            if (obj != null && obj != DBNull.Value)
            {
                IsOnline = true;
            }
            return IsOnline;
        }
        #endregion

        #region 用户在线更新
        /// <summary>
        /// Writes the presence row keyed by UserCode: it updates the row when UserIsOnline finds
        /// one and inserts a new row otherwise. BoardID, TopicID, UserID and UserOrder must be
        /// integer strings, because SqlNumber throws on anything else; text values are
        /// quote-doubled with SqlText. The existence check and the write are two separate
        /// statements on db.
        /// </summary>
        public static void OnlineUpdate(string BoardID, string TopicID, string UserName, string UserID, string UserPic, string UserIP, string Possition, string URL, string UserOrder, string UserCode, DataBase db)
        {
            string Sql = string.Empty;
            if (PublicDAL.UserIsOnline(UserCode, db))
            {
                // The update rewrites location, identity, order and IP, but leaves User_ActiveTime
                // untouched; only the insert below sets that column.
                Sql = "Update Pellenex_Online Set BoardID=" + PublicDAL.SqlNumber(BoardID) + ",TopicID=" + PublicDAL.SqlNumber(TopicID) + ",User_Name='" + PublicDAL.SqlText(UserName) + "',User_Pic='" + PublicDAL.SqlText(UserPic) + "',UserID=" + PublicDAL.SqlNumber(UserID) + ",Possition='" + PublicDAL.SqlText(Possition) + "',Link='" + PublicDAL.SqlText(URL) + "',User_Order=" + PublicDAL.SqlNumber(UserOrder) + ",User_IP='" + PublicDAL.SqlText(UserIP) + "' Where UserCode='" + PublicDAL.SqlText(UserCode) + "'";
            }
            else
            {
                // User_ActiveTime is written as DateTime.Now.ToString(), so its text follows the
                // server's current culture, and the database has to parse that format.
                Sql = "Insert Into Pellenex_Online (BoardID,TopicID,User_Name,User_Pic,UserID,User_IP,User_ActiveTime,Possition,Link,User_Order,UserCode) Values (" + PublicDAL.SqlNumber(BoardID) + "," + PublicDAL.SqlNumber(TopicID) + ",'" + PublicDAL.SqlText(UserName) + "','" + PublicDAL.SqlText(UserPic) + "'," + PublicDAL.SqlNumber(UserID) + ",'" + PublicDAL.SqlText(UserIP) + "','" + DateTime.Now.ToString() + "','" + PublicDAL.SqlText(Possition) + "','" + PublicDAL.SqlText(URL) + "'," + PublicDAL.SqlNumber(UserOrder) + ",'" + PublicDAL.SqlText(UserCode) + "')";
            }
            db.ExecuteNonQuery(Sql);
        }
        #endregion

        #region 读取短信
        /// <summary>
        /// Returns, as a string, how many messages addressed to UserName still carry the unread
        /// status literal and have not been deleted by the recipient (Msg_IsToDel = 0). A blank or
        /// whitespace-only name skips the query and returns "0". The name goes through
        /// Filter.SafeCode, not SqlText. The status literal must match the one SendMsg writes, or
        /// new messages are not counted.
        /// </summary>
        public static string ReadMsg(string UserName, DataBase db)
        {
            string msgcount = "0";
            if (UserName.Trim() != string.Empty)
            {
                // A Count without Group By yields one row, so the scalar is converted straight to
                // text; three unread messages give "3".
                msgcount = db.ExecuteScalar("Select Count(ID) From Pellenex_Message Where Msg_Read='" + "未读" + "' And Msg_IsToDel=0 And Msg_To='" + Filter.SafeCode(UserName) + "'").ToString();
            }
            return msgcount;

        }
        #endregion

        #region boardlist Cache
        #region 刷新Board
        /// <summary>
        /// Reads every board ordered by root and then Board_Order, and from that single pass builds
        /// five cache entries. Board_List is a Hashtable of BoardInfo keyed by ID string, with
        /// child paths added. Board_Select is a jump drop-down, Board_NoSelect holds bare option
        /// tags with ID values, Pellenex_Menu holds menu divs, and Index_Board holds the
        /// pipe-joined IDs of depth 0 and 1 boards. All display order comes from this Order By.
        /// </summary>
        public static void Refresh_BoardCache(DataBase db)
        {
            Hashtable BoardList = new Hashtable(); ;
            string BoardIndexer = string.Empty;
            string BoardSelect = string.Empty;
            string BoardSelected = string.Empty;
            string Nav = string.Empty;
            string BoardTitle = string.Empty;
            // The drop-down opens with a placeholder option whose value is "#", and its onchange
            // navigates to the value of the chosen option.
            BoardSelect = "<select size=1 onchange='window.location=this.value'><option selected=selected value=#>跳转论坛至...</option>";
            // Fields are read by ordinals 0 to 28 below, so this column list and the assignments
            // must change together.
            using (OleDbDataReader odr = db.ExecuteReader("Select ID,Board_FatherPath,Board_ChildNum,Board_Depth,Board_RootID,Board_Master, Board_Title, Board_Face, Board_Content, Board_ActiveTopicID, Board_ActiveTopicTitle, Board_ActiveUser, Board_ActiveTime, Board_IsLock, Board_TodayTopic, Board_TodayReply, Board_TotalTopic, Board_TotalReply, Board_TitleColor,Board_Rule,Board_NeedConfirm,Board_ChildOrderType,Board_ChildLineNum,Board_FatherID,Board_ActiveBoardID,Board_AllowTopic,Board_TopicPerPage,Board_ReplyPerPage,Board_TopicCount From Pellenex_Board Order By Board_RootID,Board_Order"))
            {
                while (odr.Read())
                {
                    BoardInfo bd = new BoardInfo();
                    // GetInt32, GetDateTime and GetBoolean need non-null columns of exactly those
                    // types. Every cache write comes after the loop, so one bad row stops the
                    // refresh before any key is changed.
                    bd.ID = odr.GetInt32(0);
                    bd.FatherPath = odr[1].ToString();
                    bd.ChildNum = odr.GetInt32(2);
                    bd.Depth = odr.GetInt32(3);
                    bd.RootID = odr.GetInt32(4);
                    bd.Master = Filter.ReCode(odr[5].ToString());
                    bd.Title = Filter.ReCode(odr[6].ToString());
                    bd.Face = odr[7].ToString();
                    bd.Content = Filter.ReCode(odr[8].ToString());
                    bd.ActiveTopicID = odr.GetInt32(9);
                    bd.ActiveTopicTitle = odr[10].ToString();
                    bd.ActiveUser = Filter.ReCode(odr[11].ToString());
                    bd.ActiveTime = odr.GetDateTime(12);
                    bd.IsLock = odr.GetBoolean(13);
                    bd.TodayTopic = odr.GetInt32(14);
                    bd.TodayReply = odr.GetInt32(15);
                    bd.TotalTopic = odr.GetInt32(16);
                    bd.TotalReply = odr.GetInt32(17);
                    bd.TitleColor = odr[18].ToString();
                    bd.Rule = Filter.ReCode(odr[19].ToString());
                    bd.NeedConfirm = odr.GetInt32(20);
                    bd.ChildOrderType = odr.GetInt32(21);
                    bd.ChildLineNum = odr.GetInt32(22);
                    bd.FatherID = odr.GetInt32(23);
                    bd.ActiveBoardID = odr.GetInt32(24);
                    bd.AllowTopic = odr.GetInt32(25);
                    bd.TopicPerPage = odr.GetInt32(26);
                    bd.ReplyPerPage = odr.GetInt32(27);
                    bd.TopicCount = odr.GetInt32(28);
                    // Hashtable.Add throws ArgumentException on a repeated key, so board IDs must
                    // be unique.
                    BoardList.Add(bd.ID.ToString(), bd);
                    // Only boards at depth 0 or 1 enter Index_Board, in query order; for example,
                    // "1|4|5". Deeper boards are left out.
                    if (bd.Depth == 0 || bd.Depth == 1)
                    {
                        if (BoardIndexer == string.Empty)
                        {
                            BoardIndexer += bd.ID;
                        }
                        else
                        {
                            BoardIndexer += "|" + bd.ID;
                        }
                    }
                    // Builds the tree prefix from the depth. Depth 0 gives "╋" and depth 1 gives
                    // "│ ├". For depth n above 1, "│" is followed by n - 1 copies of " │" and then
                    // " ├", so depth 3 gives "│ │ │ ├" before the title.
                    switch (bd.Depth)
                    {
                        case 0:
                            BoardTitle += "╋";
                            break;
                        case 1:
                            BoardTitle += "│ ├";
                            break;
                        default:
                            break;
                    }
                    if (bd.Depth > 1)
                    {
                        BoardTitle += "│";
                        for (int i = 1; i < bd.Depth; i++)
                        {
                            BoardTitle += " │";
                        }
                        BoardTitle += " ├";
                    }
                    // The same prefixed title feeds all three HTML lists; only the option value
                    // differs (a Board.aspx URL, or the bare ID). BoardTitle is cleared after each
                    // board so prefixes do not carry over.
                    BoardTitle += bd.Title;
                    BoardSelect += "<option value=Board.aspx?BoardID=" + bd.ID + ">" + BoardTitle + "</option>";
                    BoardSelected += "<option value=" + bd.ID + ">" + BoardTitle + "</option>";
                    Nav += "<div class=menuitems><a href=Board.aspx?BoardID=" + bd.ID + ">" + BoardTitle + "</a></div>";
                    BoardTitle = string.Empty;
                }
            }
            // Runs after the using block has closed the reader, because PrepareChildPath runs its
            // own queries on db. It replaces BoardList with a new table holding the same boards
            // plus ChildPath.
            PublicDAL.PrepareChildPath(ref BoardList, db);
            BoardSelect += "</select>";
            PublicDAL.SetValue("Board_Select", BoardSelect);
            PublicDAL.SetValue("Board_NoSelect", BoardSelected);
            PublicDAL.SetValue("Pellenex_Menu", Nav);
            PublicDAL.SetValue("Board_List", BoardList);
            PublicDAL.SetValue("Index_Board", BoardIndexer);
        }
        #endregion

        #region 刷新Board
        /// <summary>
        /// Does the same board-cache build as the overload above, on a DataBase opened and disposed
        /// by the using block. The five cache writes happen after disposal, using only values
        /// already collected.
        /// </summary>
        public static void Refresh_BoardCache()
        {
            Hashtable BoardList = new Hashtable(); ;
            string BoardIndexer = string.Empty;
            string BoardSelect = string.Empty;
            string BoardSelected = string.Empty;
            string Nav = string.Empty;
            string BoardTitle = string.Empty;
            using (DataBase db = new DataBase())
            {
                BoardSelect = "<select size=1 onchange='window.location=this.value'><option selected=selected value=#>跳转论坛至...</option>";
                using (OleDbDataReader odr = db.ExecuteReader("Select ID,Board_FatherPath,Board_ChildNum,Board_Depth,Board_RootID,Board_Master, Board_Title, Board_Face, Board_Content, Board_ActiveTopicID, Board_ActiveTopicTitle, Board_ActiveUser, Board_ActiveTime, Board_IsLock, Board_TodayTopic, Board_TodayReply, Board_TotalTopic, Board_TotalReply, Board_TitleColor,Board_Rule,Board_NeedConfirm,Board_ChildOrderType,Board_ChildLineNum,Board_FatherID,Board_ActiveBoardID,Board_AllowTopic,Board_TopicPerPage,Board_ReplyPerPage,Board_TopicCount From Pellenex_Board Order By Board_RootID,Board_Order"))
                {
                    while (odr.Read())
                    {
                        BoardInfo bd = new BoardInfo();
                        bd.ID = odr.GetInt32(0);
                        bd.FatherPath = odr[1].ToString();
                        bd.ChildNum = odr.GetInt32(2);
                        bd.Depth = odr.GetInt32(3);
                        bd.RootID = odr.GetInt32(4);
                        bd.Master = Filter.ReCode(odr[5].ToString());
                        bd.Title = Filter.ReCode(odr[6].ToString());
                        bd.Face = odr[7].ToString();
                        bd.Content = Filter.ReCode(odr[8].ToString());
                        bd.ActiveTopicID = odr.GetInt32(9);
                        bd.ActiveTopicTitle = odr[10].ToString();
                        bd.ActiveUser = Filter.ReCode(odr[11].ToString());
                        bd.ActiveTime = odr.GetDateTime(12);
                        bd.IsLock = odr.GetBoolean(13);
                        bd.TodayTopic = odr.GetInt32(14);
                        bd.TodayReply = odr.GetInt32(15);
                        bd.TotalTopic = odr.GetInt32(16);
                        bd.TotalReply = odr.GetInt32(17);
                        bd.TitleColor = odr[18].ToString();
                        bd.Rule = Filter.ReCode(odr[19].ToString());
                        bd.NeedConfirm = odr.GetInt32(20);
                        bd.ChildOrderType = odr.GetInt32(21);
                        bd.ChildLineNum = odr.GetInt32(22);
                        bd.FatherID = odr.GetInt32(23);
                        bd.ActiveBoardID = odr.GetInt32(24);
                        bd.AllowTopic = odr.GetInt32(25);
                        bd.TopicPerPage = odr.GetInt32(26);
                        bd.ReplyPerPage = odr.GetInt32(27);
                        bd.TopicCount = odr.GetInt32(28);
                        BoardList.Add(bd.ID.ToString(), bd);
                        if (bd.Depth == 0 || bd.Depth == 1)
                        {
                            if (BoardIndexer == string.Empty)
                            {
                                BoardIndexer += bd.ID;
                            }
                            else
                            {
                                BoardIndexer += "|" + bd.ID;
                            }
                        }
                        switch (bd.Depth)
                        {
                            case 0:
                                BoardTitle += "╋";
                                break;
                            case 1:
                                BoardTitle += "│ ├";
                                break;
                            default:
                                break;
                        }
                        if (bd.Depth > 1)
                        {
                            BoardTitle += "│";
                            for (int i = 1; i < bd.Depth; i++)
                            {
                                BoardTitle += " │";
                            }
                            BoardTitle += " ├";
                        }
                        BoardTitle += bd.Title;
                        BoardSelect += "<option value=Board.aspx?BoardID=" + bd.ID + ">" + BoardTitle + "</option>";
                        BoardSelected += "<option value=" + bd.ID + ">" + BoardTitle + "</option>";
                        Nav += "<div class=menuitems><a href=Board.aspx?BoardID=" + bd.ID + ">" + BoardTitle + "</a></div>";
                        BoardTitle = string.Empty;
                    }
                }
                BoardSelect += "</select>";
                // Child paths are filled in while the connection is still open.
                PublicDAL.PrepareChildPath(ref BoardList, db);
            }
            PublicDAL.SetValue("Board_Select", BoardSelect);
            PublicDAL.SetValue("Board_NoSelect", BoardSelected);
            PublicDAL.SetValue("Pellenex_Menu", Nav);
            PublicDAL.SetValue("Board_List", BoardList);
            PublicDAL.SetValue("Index_Board", BoardIndexer);
        }
        #endregion

        #region 刷新子论坛子论坛路径ID
        /// <summary>
        /// For each board with a positive ChildNum, queries its direct children by Board_FatherID
        /// in Board_Order, and stores their IDs joined by '|' in ChildPath; children 9 and 12 give
        /// "9|12". Grandchildren are not listed, and a board with ChildNum 0 gets no query. Each
        /// updated BoardInfo is added to a fresh table, and the ref parameter then points at that
        /// table. Assigning back into boardlist inside the foreach would change the table being
        /// enumerated and throw InvalidOperationException. This approach also keeps the update
        /// whether BoardInfo is a class or a struct.
        /// </summary>
        public static void PrepareChildPath(ref Hashtable boardlist, DataBase db)
        {
            Hashtable newlist = new Hashtable();
            BoardInfo binfo;
            foreach (DictionaryEntry s in boardlist)
            {
                binfo = (BoardInfo)s.Value;
                // ChildNum decides whether a query runs at all, so it has to agree with the father
                // links in the table for ChildPath to be filled.
                if (binfo.ChildNum > 0)
                {
                    using (OleDbDataReader odr = db.ExecuteReader("Select ID From Pellenex_Board Where Board_FatherID=" + binfo.ID + " Order By Board_Order"))
                    {
                        while (odr.Read())
                        {
                            // The first ID is appended without a separator. This relies on
                            // ChildPath starting as an empty string.
                            if (binfo.ChildPath == string.Empty)
                            {
                                binfo.ChildPath += odr[0].ToString();
                            }
                            else
                            {
                                binfo.ChildPath += "|" + odr[0].ToString();
                            }
                        }
                    }
                }
                // Keys are copied unchanged, so lookups by ID string still work on the new table.
                newlist.Add(s.Key.ToString(), binfo);
            }
            boardlist = newlist;
        }
        #endregion
        #endregion

        #region 刷新论坛表情
        /// <summary>
        /// Builds the emoticon picker cached as Bbs_Emot: one cell per Pellenex_Emot row in
        /// Emot_Order, with a new row started after every Face_PerLine-th cell. Face_PerLine comes
        /// from the cache, so the config load in Refresh_Cache must run first. A missing value
        /// converts to 0, and the modulo then throws DivideByZeroException on the first row.
        /// Example: Face_PerLine 5 and 7 emoticons give rows of 5 and 2. Exactly 10 leave an empty
        /// &lt;tr&gt;&lt;/tr&gt; before &lt;/table&gt;. This overload opens and disposes its own
        /// DataBase.
        /// </summary>
        public static void Refresh_Emot()
        {
            int i = 0;
            string Emot = "<table width=100%><tr>";
            DataBase db = new DataBase();
            using (OleDbDataReader odr = db.ExecuteReader("Select Emot_URL From Pellenex_Emot Order By Emot_Order"))
            {
                while (odr.Read())
                {
                    i++;
                    // The cached value is a string such as "8", so Convert.ToInt32 parses it; the
                    // cache is read again on every iteration.
                    if ((i % Convert.ToInt32(HttpRuntime.Cache["Face_PerLine"])) == 0)
                    {
                        // Each URL appears twice, as the argument of the dansin call and as the
                        // image source, both inserted as stored.
                        Emot += "<td><a href=\"javascript:dansin('" + odr[0].ToString() + "')\" style='cursor:hand'><img src='" + odr[0].ToString() + "' border=0></a></td></tr><tr>";
                    }
                    else
                    {
                        Emot += "<td><a href=\"javascript:dansin('" + odr[0].ToString() + "')\" style='cursor:hand'><img src='" + odr[0].ToString() + "' border=0></a></td>";
                    }
                }
            }
            db.Dispose();
            Emot += "</tr></table>";
            PublicDAL.SetValue("Bbs_Emot", Emot);
        }
        /// <summary>
        /// Builds the same HTML as the parameterless overload, on the caller's connection.
        /// Refresh_Cache(DataBase) calls this one after Face_PerLine has been cached.
        /// </summary>
        public static void Refresh_Emot(DataBase db)
        {
            int i = 0;
            string Emot = "<table width=100%><tr>";
            using (OleDbDataReader odr = db.ExecuteReader("Select Emot_URL From Pellenex_Emot Order By Emot_Order"))
            {
                while (odr.Read())
                {
                    i++;
                    if ((i % Convert.ToInt32(HttpRuntime.Cache["Face_PerLine"])) == 0)
                    {
                        Emot += "<td><a href=\"javascript:dansin('" + odr[0].ToString() + "')\" style='cursor:hand'><img src='" + odr[0].ToString() + "' border=0></a></td></tr><tr>";
                    }
                    else
                    {
                        Emot += "<td><a href=\"javascript:dansin('" + odr[0].ToString() + "')\" style='cursor:hand'><img src='" + odr[0].ToString() + "' border=0></a></td>";
                    }
                }
            }
            Emot += "</tr></table>";
            PublicDAL.SetValue("Bbs_Emot", Emot);
        }

        #endregion

        #region 刷新论坛最新
        /// <summary>
        /// Recomputes each board's latest-activity columns from its topics and then rebuilds the
        /// board cache. For each board, the non-deleted topic with the newest Topic_LastReplyTime
        /// supplies the active topic ID, title, user and time, and Board_ActiveBoardID is set to
        /// the board's own ID. Boards without any non-deleted topic are not updated and keep their
        /// earlier values. Each board costs one query and at most one update.
        /// </summary>
        public static void Refresh_BoardActive(DataBase db)
        {
            DataTable Dt = new DataTable();
            // All board IDs are loaded into a DataTable first, so no reader over Pellenex_Board is
            // open while the per-board reads and updates below run on db.
            Dt = db.ExecuteDataTable("Select ID From Pellenex_Board");
            string BoardID = string.Empty;
            string TopicID = string.Empty;
            string LastReplyTitle = string.Empty;
            string LastReplyUser = string.Empty;
            string LastReplyTime = string.Empty;
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                bool HaveRecord = false;
                BoardID = Dt.Rows[i][0].ToString();
                using (OleDbDataReader odr = db.ExecuteReader("Select Top 1 ID,Topic_Title,Topic_LastReplyUser,Topic_LastReplyTime From Pellenex_Topic Where Topic_BoardID=" + BoardID + " And Topic_IsDel=0 Order By Topic_LastReplyTime Desc"))
                {
                    if (odr.Read())
                    {
                        TopicID = odr[0].ToString();
                        LastReplyTitle = odr[1].ToString();
                        LastReplyUser = odr[2].ToString();
                        LastReplyTime = odr[3].ToString();
                        // Titles longer than 50 characters keep only their first 50; a
                        // 60-character title loses its last 10.
                        if (LastReplyTitle.Length > 50)
                        {
                            LastReplyTitle = LastReplyTitle.Substring(0, 50);
                        }
                        HaveRecord = true;
                    }
                }
                if (HaveRecord)
                {
                    // TopicID and BoardID come from the database and are spliced unquoted. The
                    // time goes back as the text ToString produced, in the server's current
                    // culture, and the title and user are quote-doubled.
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ActiveTopicID=" + TopicID + ",Board_ActiveTopicTitle='" + PublicDAL.SqlText(LastReplyTitle) + "',Board_ActiveUser='" + PublicDAL.SqlText(LastReplyUser) + "',Board_ActiveTime='" + LastReplyTime + "',Board_ActiveBoardID=" + BoardID + " Where ID=" + BoardID);
                }
            }
            // The following rebuild reads the rows just updated, so Board_List and the menus
            // reflect the new active topics.
            Dt.Clear();
            PublicDAL.Refresh_BoardCache(db);
        }

        #endregion

        #region 刷新boardpower
        /// <summary>
        /// Caches every Pellenex_Permision row in BoardPowerList, a Hashtable keyed by
        /// "GroupID|BoardID" whose value is the power text and the type joined by 'x'. For example,
        /// group 3, board 7, power P and type 1 give key "3|7" and value "Px1". A second row for
        /// the same group and board makes Add throw ArgumentException, and nothing is cached. This
        /// overload opens and disposes its own connection.
        /// </summary>
        public static void Refresh_BoardPower()
        {
            Hashtable Temp = new Hashtable();
            using (DataBase db = new DataBase())
            {
                using (OleDbDataReader odr = db.ExecuteReader("Select Permision_GroupID,Permision_BoardID,Permision_Power,Permision_Type From Pellenex_Permision Order By ID"))
                {
                    while (odr.Read())
                    {
                        // Rows are added in ID order. The key joins two IDs with '|', so both must
                        // be read as plain text.
                        Temp.Add(odr[0].ToString() + "|" + odr[1].ToString(), odr[2].ToString() + "x" + odr[3].ToString());
                    }
                }
            }
            PublicDAL.SetValue("BoardPowerList", Temp);
        }
        #endregion

        #region 刷新boardpower
        /// <summary>
        /// Does the same BoardPowerList build as the overload above, on the caller's connection;
        /// Refresh_Cache(DataBase) calls this one first.
        /// </summary>
        public static void Refresh_BoardPower(DataBase db)
        {
            Hashtable Temp = new Hashtable();
            using (OleDbDataReader odr = db.ExecuteReader("Select Permision_GroupID,Permision_BoardID,Permision_Power,Permision_Type From Pellenex_Permision Order By ID"))
            {
                while (odr.Read())
                {
                    Temp.Add(odr[0].ToString() + "|" + odr[1].ToString(), odr[2].ToString() + "x" + odr[3].ToString());
                }
            }
            PublicDAL.SetValue("BoardPowerList", Temp);
        }
        #endregion

        #region 刷新groupcolor
        /// <summary>
        /// Caches GroupColorList, a Hashtable from group ID text to Group_Color text, built on the
        /// caller's connection. Keys are strings, not ints, so lookups must use the ID's text form.
        /// A duplicate ID would make Add throw.
        /// </summary>
        public static void Refresh_GroupColor(DataBase db)
        {
            Hashtable Temp = new Hashtable();
            using (OleDbDataReader odr = db.ExecuteReader("Select ID,Group_Color From Pellenex_Group Order By ID"))
            {
                while (odr.Read())
                {
                    Temp.Add(odr[0].ToString(), odr[1].ToString());
                }
            }
            PublicDAL.SetValue("GroupColorList", Temp);
        }
        #endregion

        #region 刷新groupcolor
        /// <summary>
        /// Builds the same colour map on a connection created here. The cache write happens inside
        /// the using block, before disposal.
        /// </summary>
        public static void Refresh_GroupColor()
        {
            Hashtable Temp = new Hashtable();
            using (DataBase db = new DataBase())
            {
                using (OleDbDataReader odr = db.ExecuteReader("Select ID,Group_Color From Pellenex_Group Order By ID"))
                {
                    while (odr.Read())
                    {
                        Temp.Add(odr[0].ToString(), odr[1].ToString());
                    }
                }
                PublicDAL.SetValue("GroupColorList", Temp);
            }
        }
        #endregion

        #region 写日志
        /// <summary>
        /// Appends one row to Pellenex_Log from a LogInfo. Text fields go through SqlText. BoardID,
        /// TopicID, ReplyID, CoinNum and PointNum are spliced unquoted as their ToString text, so
        /// each must render as a SQL number. AddTime is quoted, using its ToString text in the
        /// server's current culture.
        /// </summary>
        public static void InsertLog(LogInfo log, DataBase db)
        {
            string Sql = "Insert Into Pellenex_Log (Log_Type,Log_BoardID,Log_TopicID,Log_ReplyID,Log_Title,Log_Content,Log_CoinNum,Log_PointNum,Log_DealUser,Log_User,Log_Reason,Log_AddTime) Values (";
            Sql += "'" + PublicDAL.SqlText(log.Type) + "'," + log.BoardID + "," + log.TopicID + "," + log.ReplyID + ",'" + PublicDAL.SqlText(log.Title) + "','" + PublicDAL.SqlText(log.Content) + "'," + log.CoinNum.ToString();
            Sql += "," + log.PointNum.ToString() + ",'" + PublicDAL.SqlText(log.DealUser) + "','" + PublicDAL.SqlText(log.User) + "','" + PublicDAL.SqlText(log.Reason) + "','" + log.AddTime.ToString() + "')";
            db.ExecuteNonQuery(Sql);
        }
        #endregion

        #region 发短信
        /// <summary>
        /// Inserts a message marked with the same unread literal that ReadMsg counts, stamped with
        /// DateTime.Now in the current culture's format. Both delete flags start at 0, so neither
        /// party has removed it. Type is spliced unquoted, and the text fields are quote-doubled.
        /// </summary>
        public static void SendMsg(MessageInfo msg, DataBase db)
        {
            string Sql = "Insert Into Pellenex_Message (Msg_From,Msg_To,Msg_Read,Msg_Title,Msg_Content,Msg_AddTime,Msg_IsFromDel,Msg_IsToDel,Msg_Type) Values (";
            Sql += "'" + PublicDAL.SqlText(msg.From) + "','" + PublicDAL.SqlText(msg.To) + "','未读','" + PublicDAL.SqlText(msg.Title) + "','" + PublicDAL.SqlText(msg.Content) + "','" + DateTime.Now.ToString() + "',0,0," + msg.Type + ")";
            db.ExecuteNonQuery(Sql);
        }
        #endregion

        #region 刷新游客权限
        /// <summary>
        /// Caches as Guest_Power the text before the first 'x' in the Group_Power of the group with
        /// ID 5; for example, "abcxdef" gives "abc". A DBNull column falls back to "0x0" and caches
        /// "0". A value with no 'x' is cached whole, because Split then returns one element.
        /// </summary>
        public static void Refresh_GuestPower()
        {
            using (DataBase db = new DataBase())
            {
                string power = "0x0";
                object obj = db.ExecuteScalar("Select Group_Power From Pellenex_Group Where ID=5");
                if (obj != DBNull.Value)
                {
                    power = obj.ToString();
                }
                string[] TempPower = power.Split('x');
                PublicDAL.SetValue("Guest_Power", TempPower[0]);
            }
        }
        #endregion

        #region 刷新记录表
        /// <summary>
        /// Caches, under the key Pellenex_Table, the Pellenex_Table row with the highest
        /// Table_Order as a TableInfo holding its ID, order and count. With no rows, the TableInfo
        /// is cached as constructed. This overload opens and disposes its own connection.
        /// </summary>
        public static void Refresh_Table()
        {
            using (DataBase db = new DataBase())
            {
                TableInfo tbinfo = new TableInfo();
                using (OleDbDataReader odr = db.ExecuteReader("Select Top 1 ID,Table_Order,Table_Count From Pellenex_Table Order By Table_Order Desc"))
                {
                    if (odr.Read())
                    {
                        tbinfo.ID = odr.GetInt32(0);
                        tbinfo.Order = odr.GetInt32(1);
                        tbinfo.Count = odr.GetInt32(2);
                    }
                }
                PublicDAL.SetValue("Pellenex_Table", tbinfo);
            }
        }
        /// <summary>
        /// Does the same lookup on the caller's connection. AddNewTable calls it right after
        /// registering a new table, so the cache then holds that table.
        /// </summary>
        public static void Refresh_Table(DataBase db)
        {
            TableInfo tbinfo = new TableInfo();
            using (OleDbDataReader odr = db.ExecuteReader("Select Top 1 ID,Table_Order,Table_Count From Pellenex_Table Order By Table_Order Desc"))
            {
                if (odr.Read())
                {
                    tbinfo.ID = odr.GetInt32(0);
                    tbinfo.Order = odr.GetInt32(1);
                    tbinfo.Count = odr.GetInt32(2);
                }
            }
            PublicDAL.SetValue("Pellenex_Table", tbinfo);
        }
        #endregion

        #region 刷新皮肤
        /// <summary>
        /// Builds the skin menu cached as Pellenex_Skin: one menu div per skin of this model, in ID
        /// order, each linking to Skin.aspx with its Skin_Path as stored. No rows give an empty
        /// string. ModelID passes through SqlNumber and must be an integer string.
        /// </summary>
        public static void Refresh_Skin(string ModelID)
        {
            string Skin = string.Empty;
            using (DataBase db = new DataBase())
            {
                using (OleDbDataReader odr = db.ExecuteReader("Select Skin_Path,Skin_Name From Pellenex_Skin Where Skin_ModelID=" + PublicDAL.SqlNumber(ModelID) + " Order By ID"))
                {
                    while (odr.Read())
                    {
                        Skin += "<div class=menuitems><a href=Skin.aspx?Path=" + odr[0].ToString() + ">" + odr[1].ToString() + "</a></div>";
                    }
                }
            }
            PublicDAL.SetValue("Pellenex_Skin", Skin);
        }
        /// <summary>
        /// Builds the same menu on the caller's connection; both Refresh_Template overloads call
        /// this one.
        /// </summary>
        public static void Refresh_Skin(string ModelID,DataBase db)
        {
            string Skin = string.Empty;
            using (OleDbDataReader odr = db.ExecuteReader("Select Skin_Path,Skin_Name From Pellenex_Skin Where Skin_ModelID=" + PublicDAL.SqlNumber(ModelID) + " Order By ID"))
            {
                while (odr.Read())
                {
                    Skin += "<div class=menuitems><a href=Skin.aspx?Path=" + odr[0].ToString() + ">" + odr[1].ToString() + "</a></div>";
                }
            }
            PublicDAL.SetValue("Pellenex_Skin", Skin);
        }
        #endregion

        #region 添加新表
        /// <summary>
        /// Creates the next reply table and registers it. With Order 3, it creates Pellenex_Reply4,
        /// adds a primary key on its ID, inserts a Pellenex_Table row with Table_Order 4 and
        /// Table_Count 0, and refreshes the cached TableInfo. The statements run one by one on db,
        /// so if a later one throws, the earlier ones have already taken effect.
        /// </summary>
        public static void AddNewTable(int Order, DataBase db)
        {
            // counter is the Jet auto-number column type, and ntext, nvarchar and bit come from
            // the same SQL dialect. The table name is built from Order + 1.
            string Sql = "CREATE TABLE Pellenex_Reply" + (Order + 1) + " (ID counter,Reply_BoardID int,Reply_TopicID int,Reply_Content ntext,Reply_User nvarchar(50),Reply_UserID int,Reply_EditUser nvarchar(50),Reply_EditTime datetime,Reply_IP nvarchar(50),Reply_IsHide bit,Reply_Floor int,Reply_AddTime datetime,Reply_IsDel int)";
            db.ExecuteNonQuery(Sql);
            // The primary key is added by a separate ALTER after the table exists.
            db.ExecuteNonQuery("Alter TABLE Pellenex_Reply" + (Order + 1) + " ADD PRIMARY KEY (ID)");
            db.ExecuteNonQuery("Insert Into Pellenex_Table (Table_Order,Table_Count) Values (" + (Order + 1) + ",0)");
            // The new row has the highest Table_Order, so this refresh leaves the cached TableInfo
            // with its ID, Order + 1 and a count of 0.
            PublicDAL.Refresh_Table(db);
        }
        #endregion

    }
}
