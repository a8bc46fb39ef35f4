/*
 * Shared static helpers for the forum's business layer: request checks (banned IP, closed forum,
 * login from cookie, login required), header template tokens, online-presence and message updates,
 * verification codes and images, bad-word filtering, and reads and writes of board data held in
 * HttpRuntime.Cache. CheckState runs CheckIP, then CheckCookies, then CheckLogin, so a valid
 * cookie can fill the session before the login test reads Session.Name. Most database work goes to
 * PublicDAL with a DataBase the caller supplies. Each cache reader first calls a PublicDAL
 * Refresh_ method when its cache key is empty, then casts the entry to a Hashtable. Admin rights
 * come from either Session.Level "管理员" or the BackGround number in the power string tested by
 * CheckPower.
 */
using System;
using System.Text;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;
using System.Web;
using System.Drawing;
using System.Data;
using System.Collections;
using System.IO;

namespace Pellenex.BLL
{
    /// <summary>
    /// Holds only static members, and each one reads or writes per-request or application-wide
    /// state through HttpContext.Current, Session, Forum or HttpRuntime.Cache.
    /// </summary>
    public sealed class Public
    {
        /// <summary>
        /// 返回 符合SQL 是DataBase 的数量
        /// </summary>
        /// <param name="SQL">SQL</param>
        /// <param name="db">DataBase</param>
        public static int GetNum(string SQL,DataBase db)
        {
            // Pure pass-through: the SQL text reaches PublicDAL.GetNum unchanged, so any filtering
            // must be done by the caller.
            return PublicDAL.GetNum(SQL, db);
        }


        /// <summary>
        /// Fills the {$Login}, {$Admin} and {$Pellenex_Skin} tokens of a header template. An empty
        /// Session.Name counts as a guest, and a logged-in name goes through Filter.ReCode before
        /// it is placed in the HTML.
        /// </summary>
        public static string ReplaceTop(string top)
        {
            //替换顶部 欢迎或者登陆信息
            if (Session.Name == string.Empty)
            {
                top = top.Replace("{$Login}", "<span class=HighlightColor>未登录</span>&nbsp;&nbsp;<a href=User_Login.aspx>登录</a>");
            }
            else
            {
                top = top.Replace("{$Login}", "<span class=HighlightColor>欢迎你：" + Filter.ReCode(Session.Name) + "</span>&nbsp;&nbsp;<a href=User_Login.aspx>重登录</a>");
            }
            //顶部管理 连接
            if (Session.Level == "管理员"
                || Public.CheckPower(Session.Power, Pellenex.Enum.Power.BackGround))
            {
                // The admin link appears for the admin level or for any user whose power string
                // holds BackGround; otherwise the token is replaced with an empty string, so it
                // never shows literally.
                top = top.Replace("{$Admin}", "<a href=" + Forum.AdminPath + "/Admin_Index.aspx><b>后台管理</b></a>");
            }
            else
            {
                top = top.Replace("{$Admin}", string.Empty);
            }
            // The skin token is replaced whether or not anyone is logged in.
            top = top.Replace("{$Pellenex_Skin}", Forum.Skin);
            return top;
        }



        public static void CheckIP()
        {
            //检查用户IP是否被禁止
            string str_IP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
            string ForbiddenIP = Forum.ForbiddenIP;
            if (Array.IndexOf(ForbiddenIP.Replace("\r", "").Replace(" ", "").Split('|'), str_IP) > -1)
            {
                Err.Deal("你的IP被锁定，禁止访问论坛,如果你是管理，请登录后进入后台管理");
            }
            if (!Forum.IsOpen)
            {
                // CheckState calls this before CheckCookies, so on a closed forum an admin whose
                // session has not yet been filled from the cookie is refused on that request.
                // Response.End stops the rest of the page.
                if ((Session.Level != "管理员")
                    && (!Public.CheckPower(Session.Power, Pellenex.Enum.Power.BackGround)))
                {
                    HttpContext.Current.Response.Write("<center>论坛暂时关闭，请迟点再访问,<a href=User_Login.aspx>登录</a></center>");
                    HttpContext.Current.Response.End();
                }
            }
        }

        /// <summary>
        /// The order matters: IP and closed-forum gates first, then the cookie may restore the
        /// session, and only then is the missing-login alert raised.
        /// </summary>
        public static void CheckState()
        {
            CheckIP();
            CheckCookies();
            CheckLogin();
        }

        public static void CheckLogin()
        {
            // Any request without a session name gets an alert that points to User_Login.aspx.
            if (Session.Name == string.Empty)
            {
                Script.Alert("未登录", "User_Login.aspx");
            }
        }

        /// <summary>
        /// Restores a login from the "Pellenex" cookie only when the session has no name yet and
        /// the cookie's UserCode equals Session.UserCode. The cookie's name and password pass
        /// through Filter.SafeCode before PublicDAL.CheckCookies looks them up.
        /// </summary>
        public static void CheckCookies(DataBase db)
        {
            //判断用户cookies
            if ((HttpContext.Current.Request.Cookies["Pellenex"] != null)
                && (Session.Name == string.Empty)
                && (HttpContext.Current.Request.Cookies["Pellenex"]["UserCode"] == Session.UserCode)
                )
            {
                CookiesInfo c = PublicDAL.CheckCookies
                    (Filter.SafeCode(HttpContext.Current.Request.Cookies["Pellenex"]["UserName"])
                    , Filter.SafeCode(HttpContext.Current.Request.Cookies["Pellenex"]["UserPass"])
                    ,db);
                bool Success = false;
                // A non-empty ID means the stored credentials matched. Users with BackGround power
                // must also send an IPUserCode cookie equal to Session.IPUserCode, while others
                // succeed on the match alone.
                if (c.ID != String.Empty)
                {
                    if (Public.CheckPower(c.Power, Pellenex.Enum.Power.BackGround))
                    {
                        if (HttpContext.Current.Request.Cookies["Pellenex"]["IPUserCode"] == Session.IPUserCode)
                        {
                            Success = true;
                        }
                    }
                    else
                    {
                        Success = true;
                    }
                }
                // This check runs whatever the ID test gave. For an unconfirmed or locked account
                // it clears success, abandons the session and blanks all four cookie values before
                // Err.Deal reports the reason.
                if (c.IsConfirm == 0 || c.IsLock)
                {
                    Success = false;
                    HttpContext.Current.Session.Abandon();//清除所有的Session
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserName"] = string.Empty;
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserPass"] = string.Empty;
                    HttpContext.Current.Response.Cookies["Pellenex"]["UserCode"] = string.Empty;
                    HttpContext.Current.Response.Cookies["Pellenex"]["IPUserCode"] = string.Empty;
                    if (c.IsLock)
                    {
                        Err.Deal("你的用户名为锁定状态，无法登录论坛");
                    }
                    if (c.IsConfirm == 0)
                    {
                        Err.Deal("你的用户名需要审核，请等待审核通过");
                    }
                }
                if (Success)
                {
                    // Copies the whole account record into Session, so later pages read rights,
                    // limits and group from Session rather than the database.
                    Session.Name = c.Name;
                    Session.ID = c.ID;
                    Session.Level = c.Level;
                    Session.Topic = c.Topic;
                    Session.Coin = c.Coin;
                    Session.Point = c.Point;
                    Session.Pic = c.Pic;
                    Session.RegTime = c.RegTime;
                    Session.Power = c.Power;
                    Session.AllowUploadNum = c.AllowUploadNum;
                    Session.AllowUploadSize = c.AllowUploadSize;
                    Session.TopicEditDay = c.TopicEditDay;
                    Session.ReplyEditDay = c.ReplyEditDay;
                    Session.TopicDelDay = c.TopicDelDay;
                    Session.ReplyDelDay = c.ReplyDelDay;
                    Session.GroupID = c.GroupID;
                    Session.GroupType = c.GroupType;
                    //头衔
                    if (Session.Level == "管理员")
                    {
                        Session.GroupPic = Forum.AdminPic;
                        Session.UserOrder = "1";
                    }
                    if (Session.Level == "超级版主")
                    {
                        Session.GroupPic = Forum.SuperMasterPic;
                        Session.UserOrder = "2";
                    }
                    if (Session.Level == "版主")
                    {
                        Session.GroupPic = Forum.MasterPic;
                        Session.UserOrder = "3";
                    }
                    if (Session.Level == "论坛贵宾")
                    {
                        Session.GroupPic = Forum.HonourPic;
                        Session.UserOrder = "4";
                    }
                    if (Session.GroupType == 3)
                    {
                        Session.GroupPic = Forum.OtherPic;
                        Session.UserOrder = "5";
                    }
                    if (Session.GroupType == 2)
                    {
                        Session.GroupPic = Forum.RegPic;
                        Session.UserOrder = "6";
                    }
                }
            }
        }

        public static void CheckCookies()
        {
            // This overload opens its own DataBase, and the using block disposes it after the
            // cookie check.
            using (DataBase db = new DataBase())
            {
                CheckCookies(db);
            }
        }

        /// <summary>
        /// 在线情况
        /// </summary>
        /// <param name="Possition">位置</param>
        /// <param name="URL">URL</param>
        /// <param name="BoardID">版面ID</param>
        /// <param name="TopicID">主题ID</param>
        public static void OnlineUpdate(string Possition
            , string URL
            , string BoardID
            , string TopicID
            , DataBase db)
        {
            // The position text is filtered and cut to 50 characters before it is stored.
            Possition = Filter.SafeCode(Possition);
            if (Possition.Length > 50)
            {
                Possition = Possition.Substring(0, 50);
            }
            string ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            string UserCode = Session.UserCode;
            // Guest defaults. Order "7" follows the member orders 1–6 set in CheckCookies, and ID
            // "0" marks no account.
            string UserName = "访客";
            string PicUrl = Forum.GuestPic;
            string UserOrder = "7";
            string UserID = "0";
            if (Session.Name != String.Empty)
            {
                PicUrl = Session.GroupPic;
                UserOrder = Session.UserOrder;
                UserID = Session.ID;
                UserName = Session.Name;
                // OnlineUserCache is a shared string of IDs bounded by '|'. A search for "|12|"
                // finds 12 in "|5|12|", and adding 7 gives "|5|12|7|". The lock stops two requests
                // from appending the same ID at the same time.
                lock (Forum.CacheLock)
                {
                    if (Forum.OnlineUserCache.IndexOf("|" + Session.ID + "|") < 0)
                    {
                        Forum.OnlineUserCache += Session.ID + "|";
                    }
                }
            }
            PublicDAL.OnlineUpdate(BoardID, TopicID, UserName, UserID, PicUrl, ip, Possition, URL, UserOrder, UserCode,db);
        }

        
        public static string ReadMsg(DataBase db)
        {
            // The DAL returns the unread count as text. Any value other than "0" gets a bgsound
            // tag appended so the page plays a sound.
            string MsgCount = PublicDAL.ReadMsg(Session.Name, db);
            if (MsgCount != "0")
            {
                MsgCount += "<bgsound src=images/msg.wav>";
            }
            return MsgCount;
        }

        /// <summary>
        /// Builds a string of Num decimal digits, and Num of zero or less gives an empty string.
        /// Each digit comes from 4 cryptographic random bytes read as UInt32 modulo 10, for example
        /// 4000000007 gives 7, so only indexes 0–9 of the split list are used.
        /// </summary>
        public static string MakeCode(int Num)
        {
            string _cacheCode = "0,1,2,3,4,5,6,7,8,9,0";
            string[] r;
            r = _cacheCode.Split(',');
            string b = string.Empty;
            int j = 0;

            //在指定数组中生成随机字符
            using (System.Security.Cryptography.RandomNumberGenerator rnd = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 1; i <= Num; i++)
                {
                    rnd.GetBytes(buffer);
                    j = (int)(BitConverter.ToUInt32(buffer, 0) % 10);
                    b = b + r[j];
                }
            }
            return b;

        }

        public static void MakeImg(string Str)
        {
            //定义最终生成的对象
            Bitmap bit;
            Graphics g;
            MemoryStream ms = new MemoryStream();
            // Width is 11.5 pixels per character rounded by Convert.ToInt32, for example 4
            // characters give 46. Height is fixed at 20.
            int _width = Convert.ToInt32(Str.Length * 11.5);
            int _height = 20;
            bit = new Bitmap(_width, _height);
            //宽度根据字符串的长度确定
            g = Graphics.FromImage(bit);
            Color[] _c = { Color.Black, Color.Red, Color.DarkBlue, Color.Green, Color.Brown, Color.DarkCyan, Color.Purple };
            Color[] _bgc = { Color.LightBlue, Color.LightCoral, Color.LightCyan, Color.LightGoldenrodYellow, Color.LightGray, Color.LightGreen, Color.LightPink, Color.LightSalmon, Color.LightSeaGreen, Color.LightSkyBlue, Color.LightYellow };
            //定义生成的随机点的颜色
            Random rn = new Random();
            Pen p = new Pen(Color.LightBlue, 0);
            //背景干扰线
            int max = 20;
            // Draws 20 Bézier curves with random light colours and random points as background
            // noise before the text.
            for (int pc = 0; pc < max; pc++)
            {
                p = new Pen(_bgc[rn.Next(11)], 0);
                Point p1 = new Point(rn.Next(_width), rn.Next(_height));
                Point p2 = new Point(rn.Next(_width), rn.Next(_height));
                Point p3 = new Point(rn.Next(_width), rn.Next(_height));
                Point p4 = new Point(rn.Next(_width), rn.Next(_height));
                g.DrawBezier(p, p1, p2, p3, p4);
            }
            string _cacheCode = string.Empty;
            int cx = 2;//第一个字符的横坐标
            // Each character is drawn in bold 12-point Arial with a colour chosen from _c indexes
            // 0–5. They sit at x = 2, 12, 22 and so on, 10 pixels apart inside the 11.5-pixel
            // slots.
            for (int i = 0; i < Str.Length; i++)
            {
                _cacheCode = Str.Substring(i, 1);
                g.DrawString(_cacheCode, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(_c[rn.Next(6)]), cx, 2);
                cx = cx + 10;
            }
            // ClearContent discards any page output already written, so the response holds only
            // the PNG bytes. End then stops the page. Graphics and Bitmap are disposed before End.
            bit.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            //把创建的图片发送到客户端
            HttpContext.Current.Response.ClearContent();
            HttpContext.Current.Response.ContentType = "image/Png";
            HttpContext.Current.Response.BinaryWrite(ms.ToArray());
            g.Dispose();
            bit.Dispose();
            //完成之后结束响应
            HttpContext.Current.Response.End();
        }






        /// <summary>
        /// 替换字符串中的脏字
        /// </summary>
        /// <param name="str">要处理的字符串</param>
        /// <returns>过滤后的字符串</returns>
        public static string ReplaceBadWord(string str)
        {
            // Forum.BadWord is read as "word=replacement" pairs joined by '|'. With "a=b|c=d", the
            // text "ac" becomes "bd". Null or blank text is returned unchanged, and a setting
            // without any '|' yields one entry, which fails the Length > 1 test and is not
            // applied.
            string t = str;
            string[] BadWord;
            BadWord = Forum.BadWord.Split('|');
            if ((BadWord.Length > 1) && (t != null) && (t.Trim() != string.Empty))
            {
                for (int i = 0; i < BadWord.Length; i++)
                {
                    try
                    {
                        // Any entry without '=', including an empty one, makes Substring throw,
                        // and the catch reports a format error through Err.Deal.
                        t = t.Replace(BadWord[i].Substring(0, BadWord[i].IndexOf("=")),
                            BadWord[i].Substring(BadWord[i].IndexOf("=") + 1));
                    }
                    catch
                    {
                        Err.Deal("后台脏字过滤设置格式错误,请管理员检查后台设置");
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        /// <param name="log">日志</param>
        /// <param name="db">DataBase</param>
        public static void InsertLog(LogInfo log, DataBase db)
        {
            // Changes the LogInfo passed in: the title is filtered and cut to 50 characters, the
            // content is HTML-encoded and the reason filtered, then the object is handed to
            // PublicDAL.
            log.Title = Filter.SafeCode(log.Title);
            if (log.Title.Length > 50)
            {
                log.Title = log.Title.Substring(0, 50);
            }
            log.Content = Filter.HtmlCode(log.Content);
            log.Reason = Filter.SafeCode(log.Reason);
            PublicDAL.InsertLog(log,db);
        }


        /// <summary>
        /// 发送短信函数
        /// </summary>
        public static void SendMsg(MessageInfo msg,DataBase db)
        {
            // Same preparation as InsertLog, on the caller's MessageInfo object: filtered title
            // cut to 50 characters and HTML-encoded content.
            msg.Title = Filter.SafeCode(msg.Title);
            if (msg.Title.Length > 50)
            {
                msg.Title = msg.Title.Substring(0, 50);
            }
            msg.Content = Filter.HtmlCode(msg.Content);
            PublicDAL.SendMsg(msg,db);
        }


        public static void GetAD()
        {
            // Forum.AD always ends up with exactly 12 entries. Slots the service reply does not
            // reach become empty strings, and if the service call fails, all 12 are empty.
            ArrayList al = new ArrayList();
            try
            {
                string ad = new BLL.DXBBSAD.Service().GetAD();
                string[] a;
                for (int i = 0; i < 12; i++)
                {
                    a = ad.Split('|');
                    try
                    {
                        al.Add(a[i]);
                    }
                    catch
                    {
                        al.Add(string.Empty);
                    }
                }
                Forum.AD = al;
            }
            catch
            {
                al.Clear();
                for (int i = 0; i < 12; i++)
                {
                    al.Add(string.Empty);
                }
                Forum.AD = al;
            }
        }

        /// <summary>
        /// Looks up the key "GroupID|BoardID" and returns null when it is absent. The cached value
        /// splits on 'x' into power, a settings part and type. StrDeal.MakeID turns the settings
        /// part into a ',' list of six numbers: upload count, upload size, topic and reply edit
        /// days, and topic and reply delete days.
        /// </summary>
        public static BoardPowerInfo ReadBoardPower(string BoardID,string GroupID)
        {
            BoardPowerInfo bp = new BoardPowerInfo();
            Hashtable BoardPowerList = new Hashtable();
            if (HttpRuntime.Cache["BoardPowerList"] == null)
            {
                PublicDAL.Refresh_BoardPower();
            }
            BoardPowerList = (Hashtable)HttpRuntime.Cache["BoardPowerList"];
            if (BoardPowerList[GroupID + "|" + BoardID] == null)
            {
                return null;
            }
                string t = BoardPowerList[GroupID + "|" + BoardID].ToString();
                string[] para = t.Split('x');
                bp.Power = para[0];
                string t2 = StrDeal.MakeID(para[1]);
                string[] p = t2.Split(',');
                bp.Type = Convert.ToInt32(para[2]);
                bp.AllowUploadNum = Convert.ToInt32(p[0]);
                bp.AllowUploadSize = Convert.ToInt32(p[1]);
                bp.TopicEditDay = Convert.ToInt32(p[2]);
                bp.ReplyEditDay = Convert.ToInt32(p[3]);
                bp.TopicDelDay = Convert.ToInt32(p[4]);
                bp.ReplyDelDay = Convert.ToInt32(p[5]);
            return bp;
        }

        /// <summary>
        /// Writes every key=value pair of the board-power cache to the response, one per line with
        /// &lt;br&gt;.
        /// </summary>
        public static void ShowPermision()
        {
            Hashtable BoardPowerList = new Hashtable();
            if (HttpRuntime.Cache["BoardPowerList"] == null)
            {
                PublicDAL.Refresh_BoardPower();
            }
            BoardPowerList = (Hashtable)HttpRuntime.Cache["BoardPowerList"];
            foreach (DictionaryEntry de in BoardPowerList)
            {
                HttpContext.Current.Response.Write(de.Key.ToString() + "=");
                HttpContext.Current.Response.Write(de.Value.ToString() + "<br>");
            }
        }

        /// <summary>
        /// 判断用户权限，权限是否从数字串中包含有某个数
        /// </summary>
        /// <param name="power">权限字符串</param>
        /// <param name="num">检查的数</param>
        /// <returns>true 包含 false 没有包含</returns>
        public static bool CheckPower(string power, int num)
        {
            // Tests for the number wrapped in '|' so that numbers cannot match one another. For
            // example "|1|13|" holds 13 but not 3, and a null power string gives false.
            bool found = false;
            if (power != null)
            {
                if (power.IndexOf("|" + num + "|") > -1)
                {
                    found = true;
                }
            }
            return found;
        }

        public static void CheckAdminLogin()
        {
            // Admin pages use Session["AdminName"], which is separate from the forum login in
            // Session.Name, and redirect to Admin_Login.aspx when it is missing.
            if (HttpContext.Current.Session["AdminName"] == null)
            {
                HttpContext.Current.Response.Redirect("Admin_Login.aspx");
            }
        }

        public static void GetCopyRight()
        {
            string path = HttpContext.Current.Server.MapPath("config.dat");
            StreamReader file = null;
            try
            {
                file = File.OpenText(path);
            }
            catch
            {
                Err.Deal("系统缺少 config.dat 文件，请与管理员联系");
            }
            string lines = file.ReadLine();
            file.Close();
            if (lines == null || lines.Trim() == string.Empty)
            {
                Err.Deal("config.dat 文件内容为空或者数据格式不正确，请与管理员联系");
            }
            lines = StringDecode(lines);
            Forum.CopyRight = lines;
        }

          /// <summary>
        /// 解码+动态变化字符串
        /// </summary>
        /// <param name="str">要解码的字符串</param>
        /// <returns>返回解码后的字符串</returns>
        public static string StringDecode(string str)
        {
            // Blank or whitespace input returns null. Otherwise the text is split on 'E' and the
            // last piece is dropped, since len is the piece count minus one, so a well-formed
            // input ends with 'E'.
            string t = null;
            if (str.Trim() != string.Empty)
            {
                string[] temp;
                //获得字符串按"E"分割后的数组
                temp = str.Split('E');
                //根据数组长度(字符长度加1)生成解码后字符数组
                int len = temp.Length - 1;
                Byte[] temp2 = new Byte[len];
                for (int i = 0; i < temp.Length - 1; i++)
                {
                    int j = Convert.ToInt32(temp[i]);
                    // Each number is shifted by i*(len−i), which is zero for the first index. With
                    // len 4, index 1 drops by 3, index 2 by 4 and index 3 by 3. The bytes are then
                    // read as ASCII, Base64-decoded and read as UTF-16 text.
                    j = j - i * (len - i);
                    temp2[i] = (Byte)j;
                }
                t = System.Text.Encoding.ASCII.GetString(temp2);
                t =
                    System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(t));
            }
            return t;
        }


        public static string GetGroupColor(int GroupID)
        {
            if (HttpRuntime.Cache["GroupColorList"] == null)
            {
                PublicDAL.Refresh_GroupColor();
            }
            Hashtable gcl = (Hashtable)HttpRuntime.Cache["GroupColorList"];
            // When the group ID has no cached entry, indexing returns null and ToString throws.
            // The empty catch then leaves the default "#000000".
            string ReturnStr = "#000000";
            try
            {
                ReturnStr = gcl[GroupID.ToString()].ToString();
            }
            catch
            { }
            return ReturnStr;
        }

        /// <summary>
        /// 读取指定版面信息
        /// </summary>
        public static BoardInfo ReadBoardInfo(string BoardID)
        {
            // Reloads the board cache when it is missing and returns the entry for the board ID,
            // or null if the board is unknown.
            if (HttpRuntime.Cache["Board_List"] == null)
            {
                PublicDAL.Refresh_BoardCache();
            }
            Hashtable bc = (Hashtable)HttpRuntime.Cache["Board_List"];
            if (bc[BoardID] != null)
            {
                return (BoardInfo)bc[BoardID];
            }
            return null;
        }


        /// <summary>
        /// 更新版面信息
        /// </summary>
        /// <param name="Type">1，主贴 2，回贴</param>
        public static void UpdateBoardInfo(string BoardID
            , int ActiveTopicID
            , string ActiveTopicTitle
            , string ActiveUser, int Type)
        {
            // Type 1 records a new topic and any other value records a reply. Boards with Depth >
            // 0 update every board in the ',' list that StrDeal.MakeID builds from FatherPath plus
            // the board itself, and top-level boards update only themselves.
            if (HttpRuntime.Cache["Board_List"] == null)
            {
                PublicDAL.Refresh_BoardCache();
            }
            Hashtable bc = (Hashtable)HttpRuntime.Cache["Board_List"];
            BoardInfo Bd = (BoardInfo)bc[BoardID];
            // The lock on the cached Hashtable covers the whole if/else below, so parallel posts
            // do not interleave their counter updates.
            lock (bc)
            if (Bd.Depth > 0)
            {
                string[] reboard = StrDeal.MakeID(Bd.FatherPath + BoardID + "|").Split(',');
                foreach (string reb in reboard)
                {
                    BoardInfo Bd2 = ReadBoardInfo(reb);
                    if (Type == 1)
                    {
                        if (reb == BoardID)
                        {
                            // TopicCount rises only on the posting board, while TotalTopic,
                            // TodayTopic and the last-active fields rise on every board in the
                            // chain.
                            Bd2.TopicCount += 1;
                        }
                        Bd2.TotalTopic += 1;
                        Bd2.TodayTopic += 1;
                        // Each board in the chain records the posting board's ID, so a parent
                        // board shows which child received the latest post.
                        Bd2.ActiveBoardID = Bd.ID;
                        Bd2.ActiveTime = DateTime.Now;
                        Bd2.ActiveTopicID = ActiveTopicID;
                        Bd2.ActiveTopicTitle = ActiveTopicTitle;
                        Bd2.ActiveUser = ActiveUser;
                    }
                    else
                    {
                        Bd2.TotalReply += 1;
                        Bd2.TodayReply += 1;
                        Bd2.ActiveBoardID = Bd.ID;
                        Bd2.ActiveTime = DateTime.Now;
                        Bd2.ActiveTopicID = ActiveTopicID;
                        Bd2.ActiveTopicTitle = ActiveTopicTitle;
                        Bd2.ActiveUser = ActiveUser;
                    }
                    bc[reb] = Bd2;
                }
            }
            else
            {
                if (Type == 1)
                {
                    Bd.TopicCount += 1;
                    Bd.TotalTopic += 1;
                    Bd.TodayTopic += 1;
                    Bd.ActiveBoardID = Bd.ID;
                    Bd.ActiveTime = DateTime.Now;
                    Bd.ActiveTopicID = ActiveTopicID;
                    Bd.ActiveTopicTitle = ActiveTopicTitle;
                    Bd.ActiveUser = ActiveUser;
                }
                else
                {
                    Bd.TotalReply += 1;
                    Bd.TodayReply += 1;
                    Bd.ActiveBoardID = Bd.ID;
                    Bd.ActiveTime = DateTime.Now;
                    Bd.ActiveTopicID = ActiveTopicID;
                    Bd.ActiveTopicTitle = ActiveTopicTitle;
                    Bd.ActiveUser = ActiveUser;
                }
                bc[BoardID] = Bd;
            }
            // Stores the same Hashtable back under "Board_List" after the changes.
            HttpRuntime.Cache["Board_List"] = bc;

        }
    }
}
