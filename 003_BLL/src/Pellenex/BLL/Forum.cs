using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Pellenex.Model;
using Pellenex.Interface;
using Pellenex.DAL;

namespace Pellenex.BLL
{
    /// <summary>
    /// 论坛缓存基础类
    /// </summary>
    public sealed class Forum
    {        
        /// <summary>
        /// 读出再改写缓存值(计数、在线名单)时加的锁
        /// </summary>
        internal static readonly object CacheLock = new object();

        /// <summary>
        /// 取得最新注册会员
        /// </summary>
        /// <returns></returns>
        public static string NewUser
        {
            get
            {
                // A null entry means the key was never stored or the cache has dropped it. Either
                // way the getter asks PublicDAL.Refresh_Cache to repopulate, then reads New_User
                // again instead of using any return value from the refresh.
                if (HttpRuntime.Cache["New_User"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // ToString is called on the entry with no second null check. If the refresh did
                // not store New_User, this line throws NullReferenceException rather than
                // returning an empty name.
                return HttpRuntime.Cache["New_User"].ToString();
            }
            set
            {
                // The setter never writes HttpRuntime.Cache itself. It hands the key and value to
                // PublicDAL.SetValue, and the getter above sees the change only by reading the
                // same New_User key.
                PublicDAL.SetValue("New_User",value);
            }
        }

        /// <summary>
        /// 取得总会员
        /// </summary>
        /// <returns></returns>
        public static string TotalUser
        {
            get
            {
                // Uses the same load-on-miss pattern as NewUser. A miss on any of the many keys
                // that fall back to Refresh_Cache runs that one shared loader.
                if (HttpRuntime.Cache["Total_User"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The member total is returned as text. A stored int 1250 comes back as "1250", so
                // any arithmetic on it needs a parse first.
                return HttpRuntime.Cache["Total_User"].ToString();
            }
            set
            {
                // Because the property is a string, a numeric total must be formatted by the
                // caller before it is stored here.
                PublicDAL.SetValue("Total_User", value);
            }
        }

        /// <summary>
        /// 取得男性会员
        /// </summary>
        /// <returns></returns>
        public static string UserBoy
        {
            get
            {
                if (HttpRuntime.Cache["User_Boy"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // A missing User_Boy after the refresh throws NullReferenceException here. It does
                // not read as zero, unlike the int-typed counters further down.
                return HttpRuntime.Cache["User_Boy"].ToString();
            }
            set
            {
                PublicDAL.SetValue("User_Boy", value);
            }
        }

        /// <summary>
        /// 取得女性会员
        /// </summary>
        /// <returns></returns>
        public static string UserGirl
        {
            get
            {
                if (HttpRuntime.Cache["User_Girl"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // UserGirl is a separate key from UserBoy and TotalUser. Nothing here checks that
                // the two gender counts add up to the total.
                return HttpRuntime.Cache["User_Girl"].ToString();
            }
            set
            {
                PublicDAL.SetValue("User_Girl", value);
            }
        }

        /// <summary>
        /// 今日主题数
        /// </summary>
        /// <returns></returns>
        public static int TodayTopic
        {
            // The counters are stored as objects and converted on the way out. Convert.ToInt32
            // accepts a boxed int or a numeric string ("42" gives 42). It throws FormatException
            // on non-numeric text and OverflowException above Int32.MaxValue.
            get
            {
                if (HttpRuntime.Cache["Today_Topic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // If the refresh leaves Today_Topic unset, Convert.ToInt32(null) returns 0 instead
                // of throwing. A failed load therefore reads as zero topics today.
                return Convert.ToInt32(HttpRuntime.Cache["Today_Topic"]);
            }
            set
            {
                // The int is passed boxed as object. The getter converts it back, so 7 written
                // here reads back as 7 without any parsing.
                PublicDAL.SetValue("Today_Topic", value);
            }
        }

        /// <summary>
        /// 今日回复数
        /// </summary>
        /// <returns></returns>
        public static int TodayReply
        {
            get
            {
                if (HttpRuntime.Cache["Today_Reply"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Follows the same conversion rules as TodayTopic: a Today_Reply entry still
                // missing after the refresh reads as 0.
                return Convert.ToInt32(HttpRuntime.Cache["Today_Reply"]);
            }
            set
            {
                PublicDAL.SetValue("Today_Reply", value);
            }
        }

        /// <summary>
        /// 总主题数
        /// </summary>
        /// <returns></returns>
        public static int TotalTopic
        {
            get
            {
                if (HttpRuntime.Cache["Total_Topic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // TotalTopic is its own key. Changing TodayTopic through its setter does not
                // change this total unless the caller also writes here.
                return Convert.ToInt32(HttpRuntime.Cache["Total_Topic"]);
            }
            set
            {
                PublicDAL.SetValue("Total_Topic", value);
            }
        }

        /// <summary>
        /// 总回复数
        /// </summary>
        /// <returns></returns>
        public static int TotalReply
        {
            get
            {
                if (HttpRuntime.Cache["Total_Reply"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // TotalReply keeps the same zero-on-null behaviour as the other int-typed
                // counters.
                return Convert.ToInt32(HttpRuntime.Cache["Total_Reply"]);
            }
            set
            {
                PublicDAL.SetValue("Total_Reply", value);
            }
        }

        /// <summary>
        /// 论坛名称
        /// </summary>
        /// <returns></returns>
        public static string BbsName
        {
            get
            {
                if (HttpRuntime.Cache["Bbs_Name"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The string settings behave differently from the counters: they throw
                // NullReferenceException when the key is still absent after the refresh, because
                // ToString is called on null.
                return HttpRuntime.Cache["Bbs_Name"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Bbs_Name", value);
            }
        }

        /// <summary>
        /// 论坛声明
        /// </summary>
        /// <returns></returns>
        public static string BbsRule
        {
            get
            {
                if (HttpRuntime.Cache["Bbs_Rule"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Returns whatever text Bbs_Rule holds, unchanged. An empty string is returned
                // as-is and is not treated as missing.
                return HttpRuntime.Cache["Bbs_Rule"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Bbs_Rule", value);
            }
        }

        /// <summary>
        /// 论坛屏蔽的词语
        /// </summary>
        /// <returns></returns>
        public static string BadWord
        {
            get
            {
                if (HttpRuntime.Cache["Bad_Word"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The whole filtered-word list is held as one string under Bad_Word. Any splitting
                // into words or matching against post text happens outside this getter.
                return HttpRuntime.Cache["Bad_Word"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Bad_Word", value);
            }
        }

        /// <summary>
        /// 论坛禁止的IP
        /// </summary>
        /// <returns></returns>
        public static string ForbiddenIP
        {
            get
            {
                if (HttpRuntime.Cache["Forbidden_IP"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Like BadWord, the blocked-address list is a single string. This getter only
                // fetches it; it does not compare anything with the current request.
                return HttpRuntime.Cache["Forbidden_IP"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Forbidden_IP", value);
            }
        }

        /// <summary>
        /// 显示论坛会员列表
        /// </summary>
        /// <returns></returns>
        public static bool IsUserList
        {
            get
            {
                if (HttpRuntime.Cache["Is_UserList"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Convert.ToBoolean accepts a boxed bool, or a number where nonzero is true (1
                // gives true, 0 gives false). It also accepts the strings "True" and "False" in
                // any letter case. A string such as "1" throws FormatException, and a null entry
                // reads as false.
                return Convert.ToBoolean(HttpRuntime.Cache["Is_UserList"]);
            }
            set
            {
                PublicDAL.SetValue("Is_UserList", value);
            }
        }

        /// <summary>
        /// 是否允许注册
        /// </summary>
        /// <returns></returns>
        public static bool IsUserReg
        {
            get
            {
                if (HttpRuntime.Cache["Is_UserReg"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // A missing Is_UserReg after the refresh converts to false. Registration then
                // reads as not allowed instead of the getter failing.
                return Convert.ToBoolean(HttpRuntime.Cache["Is_UserReg"]);
            }
            set
            {
                PublicDAL.SetValue("Is_UserReg", value);
            }
        }

        /// <summary>
        /// 是否开放论坛
        /// </summary>
        /// <returns></returns>
        public static bool IsOpen
        {
            get
            {
                if (HttpRuntime.Cache["Is_Open"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // The same null-to-false rule applies here, so a load that leaves Is_Open unset
                // makes the forum read as closed.
                return Convert.ToBoolean(HttpRuntime.Cache["Is_Open"]);
            }
            set
            {
                // The value is stored as a boxed bool. The getter's Convert.ToBoolean then unboxes
                // it directly, with no string parsing.
                PublicDAL.SetValue("Is_Open", value);
            }
        }


        /// <summary>
        /// 论坛模版名称
        /// </summary>
        /// <returns></returns>
        public static string ModelName
        {
            get
            {
                if (HttpRuntime.Cache["Model_Name"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // ModelName and ModelID are independent keys. Setting one does not update the
                // other, so they can disagree until both are written.
                return HttpRuntime.Cache["Model_Name"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Model_Name", value);
            }
        }

        /// <summary>
        /// 论坛模版的ID
        /// </summary>
        /// <returns></returns>
        public static string ModelID
        {
            // Skin passes this getter's result to Refresh_Skin. Reading Skin can therefore run
            // this getter, and with it Refresh_Cache, before the skin loader.
            get
            {
                if (HttpRuntime.Cache["Model_ID"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Model_ID"].ToString();
            }
            set
            {
                // Writing a new model ID does not clear Pellenex_Skin. Skin reloads only when its
                // own key is missing, so the previously loaded skin string stays in use until
                // then.
                PublicDAL.SetValue("Model_ID", value);
            }
        }
        /// <summary>
        /// 论坛皮肤名称
        /// </summary>
        /// <returns></returns>
        public static string SkinName
        {
            get
            {
                if (HttpRuntime.Cache["Skin_Name"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // SkinName and SkinID follow the plain string pattern. Neither one takes part in
                // loading the Skin property below, which goes by ModelID.
                return HttpRuntime.Cache["Skin_Name"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Skin_Name", value);
            }
        }
        /// <summary>
        /// 论坛皮肤的ID
        /// </summary>
        /// <returns></returns>
        public static string SkinID
        {
            get
            {
                if (HttpRuntime.Cache["Skin_ID"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Skin_ID"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Skin_ID", value);
            }
        }
        /// <summary>
        /// 论坛风格CSS
        /// </summary>
        /// <returns></returns>
        public static string StylePath
        {
            // The getter reads HttpContext.Current, so it only works while a request is being
            // handled. Outside a request, HttpContext.Current is null and the first line throws
            // NullReferenceException.
            get
            {
                // A cookie named Pellenex with a StylePath subkey takes precedence over the
                // site-wide setting. The cookie and subkey indexers return null when either is
                // absent. The || short-circuits, so the subkey is only read when the cookie
                // exists.
                if (HttpContext.Current.Request.Cookies["Pellenex"] == null || HttpContext.Current.Request.Cookies["Pellenex"]["StylePath"] == null)
                {
                    // Only requests without that cookie value reach the cache, so only they can
                    // trigger Refresh_Cache from this property.
                    if (HttpRuntime.Cache["Style_Path"] == null)
                    {
                        PublicDAL.Refresh_Cache();
                    }
                    return HttpRuntime.Cache["Style_Path"].ToString();
                }
                else
                {
                    // The cookie value is returned as the browser sent it, re-reading the same
                    // cookie from the collection.
                    return HttpContext.Current.Request.Cookies["Pellenex"]["StylePath"].ToString();
                }
            }
            set
            {
                // The setter changes only the cached default. A user whose Pellenex cookie carries
                // StylePath keeps getting the cookie value.
                PublicDAL.SetValue("Style_Path", value);
            }
        }

        /// <summary>
        /// 用于会员显示的记录
        /// </summary>
        /// <returns></returns>
        public static string UserList
        {
            get
            {
                // This getter does not load on a miss. An absent User_List returns string.Empty
                // instead of calling Refresh_Cache, so it never throws on a missing key.
                if (HttpRuntime.Cache["User_List"] == null)
                {
                    return string.Empty;
                }
                return HttpRuntime.Cache["User_List"].ToString();
            }
            set
            {
                PublicDAL.SetValue("User_List", value);
            }
        }

        /// <summary>
        /// 在线人数刷新时间
        /// </summary>
        /// <returns></returns>
        public static int RefreshTime
        {
            get
            {
                if (HttpRuntime.Cache["Refresh_Time"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The refresh interval is an int read by the same Convert.ToInt32 rules as the
                // counters, so a missing entry gives 0.
                return Convert.ToInt32(HttpRuntime.Cache["Refresh_Time"]);
            }
            set
            {
                PublicDAL.SetValue("Refresh_Time", value);
            }
        }
        /// <summary>
        /// 发帖间隔时间
        /// </summary>
        /// <returns></returns>
        public static int TopicTime
        {
            get
            {
                if (HttpRuntime.Cache["Topic_Time"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Topic_Time is a separate key from Topic_PerTime further down. The two are read
                // and written independently.
                return Convert.ToInt32(HttpRuntime.Cache["Topic_Time"]);
            }
            set
            {
                PublicDAL.SetValue("Topic_Time", value);
            }
        }
        /// <summary>
        /// 回复间隔时间
        /// </summary>
        /// <returns></returns>
        public static int ReplyTime
        {
            get
            {
                if (HttpRuntime.Cache["Reply_Time"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Reply_Time likewise is separate from Reply_PerTime. A missing entry after the
                // refresh reads as 0.
                return Convert.ToInt32(HttpRuntime.Cache["Reply_Time"]);
            }
            set
            {
                PublicDAL.SetValue("Reply_Time", value);
            }
        }
        /// <summary>
        /// 在线人数
        /// </summary>
        /// <returns></returns>
        public static int OnlineUser
        {
            get
            {
                if (HttpRuntime.Cache["Online_User"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The total online figure is its own key. It is not computed from OnlineReg and
                // OnlineGuest here.
                return Convert.ToInt32(HttpRuntime.Cache["Online_User"]);
            }
            set
            {
                PublicDAL.SetValue("Online_User", value);
            }
        }

        /// <summary>
        /// 在线人数缓存
        /// </summary>
        /// <returns></returns>
        public static string OnlineUserCache
        {
            get
            {
                // This property uses its own loader, Refresh_OnlineUserCache, not Refresh_Cache. A
                // miss here therefore repopulates through a different data-access call than the
                // online counters.
                if (HttpRuntime.Cache["Online_UserCache"] == null)
                {
                    PublicDAL.Refresh_OnlineUserCache();
                }
                // The entry is converted with ToString. If Refresh_OnlineUserCache leaves the key
                // unset, this throws NullReferenceException.
                return HttpRuntime.Cache["Online_UserCache"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Online_UserCache", value);
            }
        }

        /// <summary>
        /// 会员在线人数
        /// </summary>
        /// <returns></returns>
        public static int OnlineReg
        {
            get
            {
                if (HttpRuntime.Cache["Online_Reg"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // OnlineReg and OnlineGuest are stored under separate keys. Nothing in these
                // getters sums them or checks them against Online_User, so 3 members plus 5 guests
                // need not match an Online_User of 8.
                return Convert.ToInt32(HttpRuntime.Cache["Online_Reg"]);
            }
            set
            {
                PublicDAL.SetValue("Online_Reg", value);
            }
        }
        /// <summary>
        /// 游客在线人数
        /// </summary>
        /// <returns></returns>
        public static int OnlineGuest
        {
            get
            {
                if (HttpRuntime.Cache["Online_Guest"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // A guest count still missing after the refresh reads as 0, like the other int
                // properties.
                return Convert.ToInt32(HttpRuntime.Cache["Online_Guest"]);
            }
            set
            {
                PublicDAL.SetValue("Online_Guest", value);
            }
        }

        /// <summary>
        /// 上传图片的收费标准
        /// </summary>
        /// <returns></returns>
        public static string FaceUploadCoin
        {
            get
            {
                if (HttpRuntime.Cache["Face_UploadCoin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Charges are returned as strings. A stored int 10 becomes "10", so any arithmetic
                // on it needs a parse first.
                return HttpRuntime.Cache["Face_UploadCoin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Face_UploadCoin", value);
            }
        }
        /// <summary>
        /// 上传图片的尺寸
        /// </summary>
        /// <returns></returns>
        public static string FaceUploadSize
        {
            get
            {
                if (HttpRuntime.Cache["Face_UploadSize"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The size limit is also text. A value stored as a number and one stored as a
                // string both come back in their ToString form.
                return HttpRuntime.Cache["Face_UploadSize"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Face_UploadSize", value);
            }
        }

        /// <summary>
        /// 论坛版权
        /// </summary>
        /// <returns></returns>
        public static string CopyRight
        {
            get
            {
                if (HttpRuntime.Cache["Copy_Right"] == null)
                {
                    Public.GetCopyRight();
                }
                return HttpRuntime.Cache["Copy_Right"].ToString();
            }
            set
            {
                // The value is written through PublicDAL.SetValue like every other key, even
                // though it is loaded through Public.
                PublicDAL.SetValue("Copy_Right", value);
            }

        }
        /// <summary>
        /// 用户登录收费标准
        /// </summary>
        /// <returns></returns>
        public static string LoginCoin
        {
            // Each login, topic, reply, good-topic and delete action has a Coin key and a Point
            // key. Every one of them is a string property loaded by Refresh_Cache.
            get
            {
                if (HttpRuntime.Cache["Login_Coin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // A Login_Coin value of "5" comes back as "5". Values are never converted or
                // validated here, so a non-numeric setting passes through unchanged.
                return HttpRuntime.Cache["Login_Coin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Login_Coin", value);
            }
        }
        /// <summary>
        /// 用户登录取得积分标准
        /// </summary>
        /// <returns></returns>
        public static string LoginPoint
        {
            get
            {
                if (HttpRuntime.Cache["Login_Point"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Login_Point"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Login_Point", value);
            }
        }
        /// <summary>
        /// 用户发表主题收费标准
        /// </summary>
        /// <returns></returns>
        public static string TopicCoin
        {
            get
            {
                if (HttpRuntime.Cache["Topic_Coin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The topic charge follows the same rules: a string result, and a
                // NullReferenceException if Topic_Coin is still missing after the refresh.
                return HttpRuntime.Cache["Topic_Coin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Topic_Coin", value);
            }
        }
        /// <summary>
        /// 用户发表主题取得积分标准
        /// </summary>
        /// <returns></returns>
        public static string TopicPoint
        {
            get
            {
                if (HttpRuntime.Cache["Topic_Point"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // TopicPoint and TopicCoin are independent keys, so changing the charge leaves the
                // reward value as it was.
                return HttpRuntime.Cache["Topic_Point"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Topic_Point", value);
            }
        }
        /// <summary>
        /// 用户发表回复收费标准
        /// </summary>
        /// <returns></returns>
        public static string ReplyCoin
        {
            get
            {
                if (HttpRuntime.Cache["Reply_Coin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The reply charge is read from Reply_Coin in the same way as Topic_Coin.
                return HttpRuntime.Cache["Reply_Coin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reply_Coin", value);
            }
        }
        /// <summary>
        /// 用户发表回复取得积分标准
        /// </summary>
        /// <returns></returns>
        public static string ReplyPoint
        {
            get
            {
                if (HttpRuntime.Cache["Reply_Point"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Reply_Point"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reply_Point", value);
            }
        }
        /// <summary>
        /// 设置好帖收费标准
        /// </summary>
        /// <returns></returns>
        public static string TopicGoodCoin
        {
            get
            {
                if (HttpRuntime.Cache["Topic_GoodCoin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Topic_GoodCoin and Topic_GoodPoint are separate keys, written by separate
                // setters.
                return HttpRuntime.Cache["Topic_GoodCoin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Topic_GoodCoin", value);
            }
        }
        /// <summary>
        /// 设置好帖积分奖励标准
        /// </summary>
        /// <returns></returns>
        public static string TopicGoodPoint
        {
            get
            {
                if (HttpRuntime.Cache["Topic_GoodPoint"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Topic_GoodPoint"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Topic_GoodPoint", value);
            }
        }
        /// <summary>
        /// 删除主题的收费标准
        /// </summary>
        /// <returns></returns>
        public static string TopicDelCoin
        {
            get
            {
                if (HttpRuntime.Cache["Topic_DelCoin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The delete charges for topics and replies use four distinct keys: Topic_DelCoin,
                // Topic_DelPoint, Reply_DelCoin and Reply_DelPoint.
                return HttpRuntime.Cache["Topic_DelCoin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Topic_DelCoin", value);
            }
        }
        /// <summary>
        /// 删除主题的积分收费标准
        /// </summary>
        /// <returns></returns>
        public static string TopicDelPoint
        {
            get
            {
                if (HttpRuntime.Cache["Topic_DelPoint"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Topic_DelPoint"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Topic_DelPoint", value);
            }
        }
        /// <summary>
        /// 删除回复的收费标准
        /// </summary>
        /// <returns></returns>
        public static string ReplyDelCoin
        {
            get
            {
                if (HttpRuntime.Cache["Reply_DelCoin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The reply delete charge is returned as text, like the other charge settings.
                return HttpRuntime.Cache["Reply_DelCoin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reply_DelCoin", value);
            }
        }
        /// <summary>
        /// 删除回复的积分收费标准
        /// </summary>
        /// <returns></returns>
        public static string ReplyDelPoint
        {
            get
            {
                if (HttpRuntime.Cache["Reply_DelPoint"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Reply_DelPoint"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reply_DelPoint", value);
            }
        }
        /// <summary>
        /// 最后活动时间
        /// </summary>
        /// <returns></returns>
        public static DateTime ActiveTime
        {
            get
            {
                if (HttpRuntime.Cache["Active_Time"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Convert.ToDateTime unboxes a stored DateTime directly. A stored string is parsed
                // using the server's current culture, so day and month order can vary. A missing
                // entry reads as DateTime.MinValue.
                return Convert.ToDateTime(HttpRuntime.Cache["Active_Time"]);
            }
            set
            {
                // The DateTime is passed boxed, so the getter unboxes it without any
                // culture-dependent parsing.
                PublicDAL.SetValue("Active_Time", value);
            }
        }

        /// <summary>
        /// 最高在线人数
        /// </summary>
        /// <returns></returns>
        public static int HightestNum
        {
            get
            {
                if (HttpRuntime.Cache["Hightest_Num"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // A missing Hightest_Num reads as 0. Any comparison against the current online
                // count would then treat every positive count as a new peak.
                return Convert.ToInt32(HttpRuntime.Cache["Hightest_Num"]);
            }
            set
            {
                PublicDAL.SetValue("Hightest_Num", value);
            }
        }

        /// <summary>
        /// 最高在线时间
        /// </summary>
        /// <returns></returns>
        public static DateTime HightestTime
        {
            get
            {
                if (HttpRuntime.Cache["Hightest_Time"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // HightestNum and HightestTime live under separate keys and have separate setters.
                // To keep the peak and its time paired, both must be written.
                return Convert.ToDateTime(HttpRuntime.Cache["Hightest_Time"]);
            }
            set
            {
                PublicDAL.SetValue("Hightest_Time", value);
            }
        }

        /// <summary>
        /// 图片规定高度
        /// </summary>
        /// <returns></returns>
        public static string MaxPicHeight
        {
            get
            {
                if (HttpRuntime.Cache["Max_PicHeight"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Picture limits are returned as strings. A stored 600 comes back as "600", and a
                // caller that needs the number must parse it.
                return HttpRuntime.Cache["Max_PicHeight"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Max_PicHeight", value);
            }
        }
        /// <summary>
        /// 图片规定宽度
        /// </summary>
        /// <returns></returns>
        public static string MaxPicWidth
        {
            get
            {
                if (HttpRuntime.Cache["Max_PicWidth"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The width limit follows the same string pattern as MaxPicHeight.
                return HttpRuntime.Cache["Max_PicWidth"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Max_PicWidth", value);
            }
        }
        /// <summary>
        /// 男性默认头像
        /// </summary>
        /// <returns></returns>
        public static string BoyPic
        {
            get
            {
                if (HttpRuntime.Cache["Boy_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The default avatar path is returned as stored text. No path is resolved or
                // checked here.
                return HttpRuntime.Cache["Boy_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Boy_Pic", value);
            }
        }
        /// <summary>
        /// 女性默认头像
        /// </summary>
        /// <returns></returns>
        public static string GirlPic
        {
            get
            {
                if (HttpRuntime.Cache["Girl_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Girl_Pic is independent of Boy_Pic, and either one can be set alone.
                return HttpRuntime.Cache["Girl_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Girl_Pic", value);
            }
        }
        /// <summary>
        /// 用户注册收费标准
        /// </summary>
        /// <returns></returns>
        public static string RegCoin
        {
            get
            {
                if (HttpRuntime.Cache["Reg_Coin"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The registration charge is a string, like the other charge settings.
                return HttpRuntime.Cache["Reg_Coin"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reg_Coin", value);
            }
        }
        /// <summary>
        /// 用户注册积分奖励标准
        /// </summary>
        /// <returns></returns>
        public static string RegPoint
        {
            get
            {
                if (HttpRuntime.Cache["Reg_Point"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Reg_Point is read the same way as Reg_Coin, and the two are set separately.
                return HttpRuntime.Cache["Reg_Point"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reg_Point", value);
            }
        }

        /// <summary>
        /// 论坛管理员头衔
        /// </summary>
        /// <returns></returns>
        public static string AdminPic
        {
            get
            {
                if (HttpRuntime.Cache["Admin_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The title-image keys for the admin, super moderator, moderator, honoured,
                // registered, custom and guest groups are all plain string settings loaded by
                // Refresh_Cache.
                return HttpRuntime.Cache["Admin_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Admin_Pic", value);
            }
        }

        /// <summary>
        /// 论坛超级版主头衔
        /// </summary>
        /// <returns></returns>
        public static string SuperMasterPic
        {
            get
            {
                if (HttpRuntime.Cache["SuperMaster_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // SuperMaster_Pic throws NullReferenceException if it is still missing after the
                // refresh.
                return HttpRuntime.Cache["SuperMaster_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("SuperMaster_Pic", value);
            }
        }

        /// <summary>
        /// 论坛版主头衔
        /// </summary>
        /// <returns></returns>
        public static string MasterPic
        {
            get
            {
                if (HttpRuntime.Cache["Master_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Master_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Master_Pic", value);
            }
        }

        /// <summary>
        /// 论坛荣誉用户头衔
        /// </summary>
        /// <returns></returns>
        public static string HonourPic
        {
            get
            {
                if (HttpRuntime.Cache["Honour_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Honour_Pic is returned unchanged, whatever text was stored.
                return HttpRuntime.Cache["Honour_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Honour_Pic", value);
            }
        }

        /// <summary>
        /// 注册用户头衔
        /// </summary>
        /// <returns></returns>
        public static string RegPic
        {
            get
            {
                if (HttpRuntime.Cache["Reg_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                return HttpRuntime.Cache["Reg_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Reg_Pic", value);
            }
        }

        /// <summary>
        /// 自定义用户组头衔
        /// </summary>
        /// <returns></returns>
        public static string OtherPic
        {
            get
            {
                if (HttpRuntime.Cache["Other_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Other_Pic covers the custom user group title and is stored under its own key.
                return HttpRuntime.Cache["Other_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Other_Pic", value);
            }
        }
        /// <summary>
        /// 自定义游客组头衔
        /// </summary>
        /// <returns></returns>
        public static string GuestPic
        {
            get
            {
                if (HttpRuntime.Cache["Guest_Pic"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Guest_Pic is separate from the Guest_Power key further down, which uses its own
                // loader.
                return HttpRuntime.Cache["Guest_Pic"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Guest_Pic", value);
            }
        }

        /// <summary>
        /// 推荐链接
        /// </summary>
        /// <returns></returns>
        public static string BbsLink
        {
            get
            {
                if (HttpRuntime.Cache["Bbs_Link"] == null)
                {
                    // Links are loaded by Refresh_Link, a loader separate from Refresh_Cache.
                    PublicDAL.Refresh_Link();
                }
                return HttpRuntime.Cache["Bbs_Link"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Bbs_Link", value);
            }
        }
        /// <summary>
        /// 论坛分类及其论坛
        /// </summary>
        /// <returns></returns>
        public static string BoardSelect
        {
            get
            {
                if (HttpRuntime.Cache["Board_Select"] == null)
                {
                    // Board_Select, Board_NoSelect, Index_Board and Pellenex_Menu all load through
                    // Refresh_BoardCache. A miss on any one of the four runs the same board
                    // loader.
                    PublicDAL.Refresh_BoardCache();
                }
                return HttpRuntime.Cache["Board_Select"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Board_Select", value);
            }
        }
        /// <summary>
        /// 其他处的论坛选择控件
        /// </summary>
        /// <returns></returns>
        public static string BoardNoSelect
        {
            get
            {
                if (HttpRuntime.Cache["Board_NoSelect"] == null)
                {
                    // Board_NoSelect is written through its own setter, so updating Board_Select
                    // does not change it.
                    PublicDAL.Refresh_BoardCache();
                }
                return HttpRuntime.Cache["Board_NoSelect"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Board_NoSelect", value);
            }
        }

        /// <summary>
        /// 论坛表情
        /// </summary>
        /// <returns></returns>
        public static string Emot
        {
            get
            {
                // The cache key here is Bbs_Emot, not Emot. Code that reads HttpRuntime.Cache
                // directly must use that key.
                if (HttpRuntime.Cache["Bbs_Emot"] == null)
                {
                    PublicDAL.Refresh_Emot();
                }
                return HttpRuntime.Cache["Bbs_Emot"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Bbs_Emot", value);
            }
        }
        /// <summary>
        /// 表情显示每行的列数
        /// </summary>
        /// <returns></returns>
        public static int PicPerLine
        {
            get
            {
                if (HttpRuntime.Cache["Pic_PerLine"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }                
                // A missing Pic_PerLine reads as 0. Laying out 20 emoticons at 8 per line gives 3
                // rows, but a caller dividing by this value must handle 0 itself.
                return Convert.ToInt32(HttpRuntime.Cache["Pic_PerLine"]);
            }
            set
            {
                PublicDAL.SetValue("Pic_PerLine", value);
            }
        }
        /// <summary>
        /// 头像显示每行的列数
        /// </summary>
        /// <returns></returns>
        public static int FacePerLine
        {
            get
            {
                if (HttpRuntime.Cache["Face_PerLine"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Face_PerLine follows the same rules, so a missing entry gives 0 columns.
                return Convert.ToInt32(HttpRuntime.Cache["Face_PerLine"]);
            }
            set
            {
                PublicDAL.SetValue("Face_PerLine", value);
            }
        }

        /// <summary>
        /// 隔多少秒允许发帖
        /// </summary>
        /// <returns></returns>
        public static int TopicPerTime
        {
            get
            {
                if (HttpRuntime.Cache["Topic_PerTime"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // These seconds are stored under Topic_PerTime, a different key from Topic_Time
                // above. The two settings are read and written independently.
                return Convert.ToInt32(HttpRuntime.Cache["Topic_PerTime"]);
            }
            set
            {
                PublicDAL.SetValue("Topic_PerTime", value);
            }
        }

        /// <summary>
        /// 隔多少秒允许回复
        /// </summary>
        /// <returns></returns>
        public static int ReplyPerTime
        {
            get
            {
                if (HttpRuntime.Cache["Reply_PerTime"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // A missing Reply_PerTime reads as 0, the same as the other int conversions.
                return Convert.ToInt32(HttpRuntime.Cache["Reply_PerTime"]);
            }
            set
            {
                PublicDAL.SetValue("Reply_PerTime", value);
            }
        }
        /// <summary>
        /// 游客权限设置
        /// </summary>
        /// <returns></returns>
        public static string GuestPower
        {
            get
            {
                if (HttpRuntime.Cache["Guest_Power"] == null)
                {
                    // Guest permissions have their own loader, Refresh_GuestPower, instead of
                    // Refresh_Cache.
                    PublicDAL.Refresh_GuestPower();
                    
                }

                // The result is converted with ToString with no null guard, so it depends on
                // Refresh_GuestPower storing Guest_Power.
                return HttpRuntime.Cache["Guest_Power"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Guest_Power", value);
            }
        }
        /// <summary>
        /// 管理目录
        /// </summary>
        /// <returns></returns>
        public static string AdminPath
        {
            get
            {
                if (HttpRuntime.Cache["Admin_Path"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // The directory name is returned as stored. Nothing here combines it with the
                // application path.
                return HttpRuntime.Cache["Admin_Path"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Admin_Path", value);
            }
        }

        /// <summary>
        /// 头像上传目录
        /// </summary>
        /// <returns></returns>
        public static string UploadFace
        {
            get
            {
                if (HttpRuntime.Cache["Upload_Face"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // Upload_Face and Upload_File are separate directory keys, each with its own
                // setter.
                return HttpRuntime.Cache["Upload_Face"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Upload_Face", value);
            }
        }
        /// <summary>
        /// 附件上传目录
        /// </summary>
        /// <returns></returns>
        public static string UploadFile
        {
            get
            {
                if (HttpRuntime.Cache["Upload_File"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                return HttpRuntime.Cache["Upload_File"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Upload_File", value);
            }
        }

        /// <summary>
        /// 取得广告信息
        /// </summary>
        /// <returns></returns>
        public static System.Collections.ArrayList AD
        {
            get
            {
                if (HttpRuntime.Cache["Pellenex_AD"] == null)
                {
                    // Ad records are loaded by Public.GetAD, not a PublicDAL refresh.
                    Public.GetAD();
                }

                // This is a direct cast, not a Convert call. A null entry comes back as a null
                // ArrayList without throwing, while an entry of another type throws
                // InvalidCastException.
                return (System.Collections.ArrayList)HttpRuntime.Cache["Pellenex_AD"];
            }
            set
            {
                // The getter returns the instance held in HttpRuntime.Cache without copying it.
                // Modifying the returned list changes what later readers of the same entry see.
                PublicDAL.SetValue("Pellenex_AD", value);
            }
        }
        
        /// <summary>
        /// 图像验证码宽度
        /// </summary>
        /// <returns></returns>
        public static int PicWidth
        {
            get
            {
                if (HttpRuntime.Cache["Pic_Width"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // The verification-image width is an int. A missing entry after the refresh gives
                // 0.
                return Convert.ToInt32(HttpRuntime.Cache["Pic_Width"]);
            }
            set
            {
                PublicDAL.SetValue("Pic_Width", value);
            }
        }
        /// <summary>
        /// 图像验证码高度
        /// </summary>
        /// <returns></returns>
        public static int PicHeight
        {
            get
            {
                if (HttpRuntime.Cache["Pic_Height"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }
                // Pic_Height follows the same conversion as Pic_Width.
                return Convert.ToInt32(HttpRuntime.Cache["Pic_Height"]);
            }
            set
            {
                PublicDAL.SetValue("Pic_Height", value);
            }
        }
        /// <summary>
        /// 附件是否允许上传
        /// </summary>
        /// <returns></returns>
        public static int AllowUpload
        {
            get
            {
                if (HttpRuntime.Cache["Allow_Upload"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // Upload permission is kept as an int flag rather than a bool. A missing key reads
                // as 0.
                return Convert.ToInt32(HttpRuntime.Cache["Allow_Upload"]);
            }
            set
            {
                PublicDAL.SetValue("Allow_Upload", value);
            }
        }

        /// <summary>
        /// 用户E-mail是否需要确认
        /// </summary>
        /// <returns></returns>
        public static int UserNeedConfirm
        {
            get
            {
                if (HttpRuntime.Cache["User_NeedConfirm"] == null)
                {
                    PublicDAL.Refresh_Cache();
                }

                // Email confirmation is also an int flag, and a missing User_NeedConfirm reads as
                // 0.
                return Convert.ToInt32(HttpRuntime.Cache["User_NeedConfirm"]);
            }
            set
            {
                PublicDAL.SetValue("User_NeedConfirm", value);
            }
        }

        /// <summary>
        /// 取得论坛的分类及其论坛记录
        /// </summary>
        /// <returns></returns>
        public static string IndexBoard
        {
            get
            {
                if (HttpRuntime.Cache["Index_Board"] == null)
                {
                    PublicDAL.Refresh_BoardCache();
                }

                // Index_Board is filled by the same Refresh_BoardCache call as the board
                // selectors.
                return HttpRuntime.Cache["Index_Board"].ToString();
            }

            set
            {
                PublicDAL.SetValue("Index_Board", value);
            }
        }
        /// <summary>
        /// 取得目录记录
        /// </summary>
        /// <returns></returns>
        public static string PellenexMenu
        {
            get
            {
                if (HttpRuntime.Cache["Pellenex_Menu"] == null)
                {
                    PublicDAL.Refresh_BoardCache();
                }
                // Pellenex_Menu also loads through Refresh_BoardCache. A miss here runs the shared
                // board loader again.
                return HttpRuntime.Cache["Pellenex_Menu"].ToString();
            }
            set
            {
                PublicDAL.SetValue("Pellenex_Menu", value);
            }
        }

        /// <summary>
        /// 取得表名前缀
        /// </summary>
        /// <returns></returns>
        public static TableInfo Table
        {
            get
            {
                if (HttpRuntime.Cache["Pellenex_Table"] == null)
                {
                    // Table information is loaded by Refresh_Table, a loader separate from the
                    // settings refresh.
                    PublicDAL.Refresh_Table();
                }
                // This is a direct cast to TableInfo. A null entry returns null without throwing,
                // and a caller that then reads its members gets NullReferenceException.
                return (TableInfo)HttpRuntime.Cache["Pellenex_Table"];
            }
            set
            {
                PublicDAL.SetValue("Pellenex_Table", value);
            }
        }

        /// <summary>
        /// 取得皮肤风格
        /// </summary>
        /// <returns></returns>
        public static string Skin
        {
            get
            {
                if (HttpRuntime.Cache["Pellenex_Skin"] == null)
                {
                    // ModelID is evaluated before Refresh_Skin runs, so a missing Model_ID first
                    // triggers Refresh_Cache. The model ID string is then the value passed to
                    // Refresh_Skin.
                    PublicDAL.Refresh_Skin(ModelID);
                }
                // The skin entry is keyed only by Pellenex_Skin, not by model. It stays in use
                // until that key disappears or the setter replaces it.
                return HttpRuntime.Cache["Pellenex_Skin"].ToString();
            }
            set
            {
                // Writing a skin string here does not update ModelID, SkinName or SkinID.
                PublicDAL.SetValue("Pellenex_Skin", value);
            }
        }
    }
}
