/*
 * Reads, creates and edits forum boards in Pellenex_Board and their per-group view permissions in
 * Pellenex_Permision, issuing SQL text built by concatenation through the passed-in DataBase
 * object. Boards form a tree kept in five columns: father ID, a '|'-delimited father path, depth,
 * root ID, and an order number that is unique within a root. Add and UpdateBoard keep those
 * columns consistent by shifting the order values of other boards before placing a board. Text
 * values go through SqlText and comma-joined group ID lists through SqlIdList before they are
 * spliced into SQL. After writing, Add and UpdateBoard call PublicDAL.Refresh_BoardCache and
 * Refresh_BoardPower.
 */
using System;
using Pellenex.Model;
using Pellenex.Function;
using Pellenex.Enum;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace Pellenex.DAL
{
    /// <summary>
    /// Holds no state of its own; every method works only through the DataBase object it is given,
    /// so calls can share one connection in whatever order the caller needs.
    /// </summary>
    public class AdminBoardAddDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g.
            // O'Neil becomes O''Neil. Null stays null, and C# concatenation turns that into an
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 只保留逗号连接的ID列表中的数字和逗号
        /// </summary>
        private static string SqlIdList(string ids)
        {
            // Null passes through unchanged; any other input, including an empty string, goes
            // through the filter below.
            if (ids == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            // Drops every character except digits and commas, so "3, 5" becomes "3,5" and an empty
            // input yields an empty string, which callers avoid by checking for blank lists first.
            foreach (char ch in ids)
            {
                if (char.IsDigit(ch) || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取指定论坛信息
        /// </summary>
        /// <param name="ID">论坛ID</param>
        /// <param name="GroupID">用户组ID，传入一个空的变量，返回一个字符串用逗号连接的用户组ID</param>
        /// <param name="db">数据库对象</param>
        /// <returns></returns>
        public BoardInfo ReadBoardInfo(int ID, ref string GroupID, DataBase db)
        {
            BoardInfo binfo = new BoardInfo();
            // Columns are read by ordinal, so the Select list order must match indexes 0 to 16
            // below. If no row has this ID, the returned BoardInfo keeps its default-constructed
            // values.
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,Board_Title,Board_FatherID,Board_TitleColor,Board_Rule,Board_Face,Board_Content,Board_Master,Board_IsLock,Board_State,Board_AddTime,Board_NeedConfirm,Board_ChildOrderType,Board_ChildLineNum,Board_AllowTopic,Board_TopicPerPage,Board_ReplyPerPage From Pellenex_Board Where ID=" + ID.ToString()))
            {
                if (dr.Read())
                {
                    // The typed getters (GetInt32, GetBoolean, GetDateTime) need non-NULL values,
                    // while dr[i].ToString() turns a NULL into an empty string.
                    binfo.ID = dr.GetInt32(0);
                    binfo.Title = dr[1].ToString();
                    binfo.FatherID = dr.GetInt32(2);
                    binfo.TitleColor = dr[3].ToString();
                    binfo.Rule = dr[4].ToString();
                    binfo.Face = dr[5].ToString();
                    binfo.Content = dr[6].ToString();
                    binfo.Master = dr[7].ToString();
                    binfo.IsLock = dr.GetBoolean(8);
                    binfo.State = dr[9].ToString();
                    binfo.AddTime = dr.GetDateTime(10);
                    binfo.NeedConfirm = dr.GetInt32(11);
                    binfo.ChildOrderType = dr.GetInt32(12);
                    binfo.ChildLineNum = dr.GetInt32(13);
                    binfo.AllowTopic = dr.GetInt32(14);
                    binfo.TopicPerPage = dr.GetInt32(15);
                    binfo.ReplyPerPage = dr.GetInt32(16);

                }
            }
            // Collects the IDs of groups that have a permission row for this board, ordered by
            // Permision_Type, into the ref parameter.
            using (OleDbDataReader dr = db.ExecuteReader("Select Permision_GroupID From Pellenex_Permision Where Permision_BoardID=" + ID + " Order By Permision_Type"))
            {
                while (dr.Read())
                {
                    // The comma is left off only while GroupID is still empty, so rows 2 and 5
                    // starting from "" give "2,5". A non-empty value passed in is extended with
                    // ",2,5", and a null one yields ",2,5" because null is not equal to
                    // string.Empty.
                    if (GroupID == string.Empty)
                    {
                        GroupID = GroupID + dr[0].ToString();
                    }
                    else
                    {
                        GroupID = GroupID + "," + dr[0].ToString();
                    }
                }
            }
            return binfo;
        }
        /// <summary>
        /// 检测用户是否存在
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="db">数据库对象</param>
        /// <returns></returns>
        public int CheckUser(string UserName, DataBase db)
        {
            int ret = 0;
            // Returns the user's ID, or 0 when the scalar comes back null or DBNull, so callers
            // can treat 0 as "no such user".
            object o = db.ExecuteScalar("Select ID From Pellenex_User Where User_Name='" + SqlText(UserName) + "'");
            if ((o != null) && (o != System.DBNull.Value))
            {
                ret = Convert.ToInt32(o);
            }
            return ret;
        }
        /// <summary>
        /// 将用户设置为版主
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="db"></param>
        public void UpdateUserToMaster(string UserName, DataBase db)
        {
            // The group named '版主' must exist, since ToString is called directly on the scalar
            // result.
            string masterid = db.ExecuteScalar("Select ID From Pellenex_Group Where Group_Name='版主'").ToString();
            // Sets the level text, group type 1 and that group's ID. The two User_Level conditions
            // leave users at '管理员' or '超级版主' untouched.
            db.ExecuteNonQuery("Update Pellenex_User Set User_Level='版主',User_GroupType=1,User_GroupID=" + masterid + " Where User_Name='" + SqlText(UserName) + "' And User_Level<>'管理员' And User_Level<>'超级版主'");
        }
        /// <summary>
        /// 将用户组更改为未知
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="db"></param>
        public void UpdateUserToUnknow(string UserName, DataBase db)
        {
            string GroupName = string.Empty;
            string GroupID = string.Empty;
            // The user must exist; the point value is spliced into the next query as a bare
            // number.
            string point = db.ExecuteScalar("Select User_Point From Pellenex_User Where User_Name='" + SqlText(UserName) + "'").ToString();
            // Picks the type-2 group with the lowest Group_Point strictly above the user's points.
            // With groups at 100, 200 and 500, a user with 150 points gets the 200 group.
            using (OleDbDataReader dr = db.ExecuteReader("Select Top 1 ID,Group_Name From Pellenex_Group Where Group_Point>" + point + " And Group_Type=2 Order By Group_Point"))
            {
                if (dr.Read())
                {
                    GroupID = dr[0].ToString();
                    GroupName = dr[1].ToString();
                }
            }
            // When no type-2 group lies above the user's points, e.g. 600 points with the groups
            // above, the lowest-point type-2 group (100) is used instead.
            if (GroupID == string.Empty)
            {
                using (OleDbDataReader dr = db.ExecuteReader("Select Top 1 ID,Group_Name From Pellenex_Group Where Group_Type=2 Order By Group_Point"))
                {
                    if (dr.Read())
                    {
                        GroupID = dr[0].ToString();
                        GroupName = dr[1].ToString();
                    }
                }
            }
            // Writes the chosen group name as User_Level and its ID with group type 2, with the
            // same exclusion of '管理员' and '超级版主' as UpdateUserToMaster.
            db.ExecuteNonQuery("Update Pellenex_User Set User_Level='" + SqlText(GroupName) + "',User_GroupID=" + GroupID + ",User_GroupType=2 Where User_Name='" + SqlText(UserName) + "' And User_Level<>'管理员' And User_Level<>'超级版主'");
        }
        /// <summary>
        /// 增加新的论坛
        /// </summary>
        /// <param name="board">paramref name="BoardInfo"/></param>
        /// <param name="GroupID">用户组ID,以逗号连接</param>
        /// <param name="db">数据库对象</param>
        public void Add(BoardInfo board, string GroupID, DataBase db)
        {
            // Sets AddTime on the caller's object; both Insert statements write this value and set
            // Board_ActiveTime to one day before the current time.
            board.AddTime = DateTime.Now;
            int id = 1;
            // The new ID is the largest existing ID plus one, e.g. Max(ID) 41 gives 42, or 1 when
            // the table is empty and the scalar is null or DBNull.
            object o = db.ExecuteScalar("Select Max(ID) From Pellenex_Board");
            if ((o != null) && (o != System.DBNull.Value))
            {
                id = Convert.ToInt32(o) + 1;
            }
            // A top-level board gets path '|', depth 0, no children, and its own ID as both root
            // ID and order.
            if (board.FatherID == 0)
            {
                db.ExecuteNonQuery("Insert Into Pellenex_Board (ID,Board_FatherID,Board_FatherPath,Board_Depth,Board_RootID,Board_ChildNum,Board_Order,Board_Title,Board_TitleColor,Board_Rule,Board_Face,Board_Content,Board_Master,Board_IsLock,Board_State,Board_AddTime,Board_ActiveTime,Board_NeedConfirm,Board_ChildOrderType,Board_ChildLineNum,Board_AllowTopic,Board_TopicPerPage,Board_ReplyPerPage,Board_ActiveBoardID,Board_TopicCount) Values (" + id + ",0,'|',0," + id + ",0," + id + ",'" + SqlText(board.Title) + "','" + SqlText(board.TitleColor) + "','" + SqlText(board.Rule) + "','" + SqlText(board.Face) + "','" + SqlText(board.Content) + "','" + SqlText(board.Master) + "'," + Convert.ToInt32(board.IsLock).ToString() + ",'" + SqlText(board.State) + "','" + board.AddTime.ToString() + "','" + DateTime.Now.AddDays(-1).ToString() + "'," + board.NeedConfirm + "," + board.ChildOrderType + "," + board.ChildLineNum + "," + board.AllowTopic + "," + board.TopicPerPage + "," + board.ReplyPerPage + "," + board.ActiveBoardID + "," + board.TopicCount + ")");
            }
            else
            {
                // Copies the parent's path, depth, root and order into the board object. Until the
                // fix-ups below, board.Depth and board.Order hold the parent's values, not the new
                // board's.
                using (OleDbDataReader dr = db.ExecuteReader("Select Board_FatherPath,Board_Depth,Board_RootID,Board_Order From Pellenex_Board Where ID=" + board.FatherID))
                {
                    if (dr.Read())
                    {
                        board.FatherPath = dr[0].ToString();
                        board.Depth = dr.GetInt32(1);
                        board.RootID = dr.GetInt32(2);
                        board.Order = dr.GetInt32(3);
                    }
                    else
                    {

                        Script.Alert("数据不存在");
                    }
                }
                // Appends the parent's ID to its path, e.g. parent path "|3|" with FatherID 7
                // gives "|3|7|". The insert then uses parent depth + 1, the parent's root, and the
                // parent's order as a provisional order.
                board.FatherPath += board.FatherID.ToString() + "|";
                db.ExecuteNonQuery("Insert Into Pellenex_Board (ID,Board_FatherID,Board_FatherPath,Board_Depth,Board_RootID,Board_ChildNum,Board_Order,Board_Title,Board_TitleColor,Board_Rule,Board_Face,Board_Content,Board_Master,Board_IsLock,Board_State,Board_AddTime,Board_ActiveTime,Board_NeedConfirm,Board_ChildOrderType,Board_ChildLineNum,Board_AllowTopic,Board_TopicPerPage,Board_ReplyPerPage,Board_ActiveBoardID,Board_TopicCount) Values (" + id + "," + board.FatherID + ",'" + board.FatherPath + "'," + (board.Depth + 1) + "," + board.RootID + ",0," + board.Order + ",'" + SqlText(board.Title) + "','" + SqlText(board.TitleColor) + "','" + SqlText(board.Rule) + "','" + SqlText(board.Face) + "','" + SqlText(board.Content) + "','" + SqlText(board.Master) + "'," + Convert.ToInt32(board.IsLock).ToString() + ",'" + SqlText(board.State) + "','" + board.AddTime.ToString() + "','" + DateTime.Now.AddDays(-1).ToString() + "'," + board.NeedConfirm + "," + board.ChildOrderType + "," + board.ChildLineNum + "," + board.AllowTopic + "," + board.TopicPerPage + "," + board.ReplyPerPage + "," + board.ActiveBoardID + "," + board.TopicCount + ")");
                object maxorder = null;
                // board.Depth is the parent's depth here, so this branch runs when the parent is
                // itself a child.
                if (board.Depth > 0)
                {
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum+1 Where ID=" + board.FatherID);
                    // Opens a slot by moving up every later board in the tree that is not a child
                    // of this parent. Example: parent order 5 with children at 6 and 7; a board at
                    // 8 under another parent moves to 9.
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=Board_Order+1 Where Board_RootID=" + board.RootID + " And Board_Order>" + board.Order + " And Board_FatherID<>" + board.FatherID);
                    // The new row, still at the parent's order, is among the parent's children, so
                    // the max in that example is 7 and the new board takes order 8. Without
                    // siblings the max is the parent's order itself, 5, giving 6.
                    maxorder = db.ExecuteScalar("Select Max(Board_Order) From Pellenex_Board Where Board_FatherID=" + board.FatherID);
                    int myorder = board.Order;
                    if ((maxorder != null) && (maxorder != System.DBNull.Value))
                    {
                        myorder = Convert.ToInt32(maxorder) + 1;
                    }
                    else
                    {
                        myorder = board.Order + 1;
                    }
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=" + myorder + " Where ID=" + id);
                }
                else
                {
                    // The parent is a root board, so the new board goes after the last board of
                    // that tree: orders 1 to 4 in the root give 5. The new row is already counted
                    // in this max.
                    maxorder = db.ExecuteScalar("Select Max(Board_Order) From Pellenex_Board Where Board_RootID=" + board.RootID);
                    if ((maxorder != null) && (maxorder != System.DBNull.Value))
                    {
                        board.Order = Convert.ToInt32(maxorder) + 1;
                    }
                    else
                    {
                        board.Order = board.FatherID + 1;
                    }
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=" + board.Order + " Where ID=" + id);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum+1 Where ID=" + board.FatherID);
                }
            }
            // A blank list skips permissions entirely; otherwise each listed ID that exists in
            // Pellenex_Group gets one Permision_Type 1 row copying the group's name, power, type
            // and order.
            if (GroupID.Trim() != string.Empty)
            {
                // SQL In returns each matching group once, so a duplicate ID in the list still
                // produces a single permission row, and unknown IDs produce none.
                DataTable dt = db.ExecuteDataTable("Select ID,Group_Name,Group_Power,Group_Type,Group_Order From Pellenex_Group Where ID In (" + SqlIdList(GroupID) + ")");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    db.ExecuteNonQuery("Insert Into Pellenex_Permision (Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_GroupOrder,Permision_Type) Values (" + id + "," + dt.Rows[i]["ID"].ToString() + ",'" + SqlText(dt.Rows[i]["Group_Name"].ToString()) + "','" + SqlText(dt.Rows[i]["Group_Power"].ToString()) + "'," + dt.Rows[i]["Group_Type"].ToString() + "," + dt.Rows[i]["Group_Order"].ToString() + ",1)");
                }
                dt.Clear();
                dt.Dispose();
            }
            // 更新论坛缓存
            PublicDAL.Refresh_BoardCache(db);
            // These refreshes run after every write above, whether or not any permission rows were
            // added.
            PublicDAL.Refresh_BoardPower(db);
        }
        /// <summary>
        /// 更新论坛
        /// </summary>
        /// <param name="board"><paramref name="BoardInfo"/></param>
        /// <param name="bigboardid">父论坛</param>
        /// <param name="GroupID">当前所有拥有浏览权限的用户组</param>
        /// <param name="TempGroupID">以前所拥有浏览权限的用户组</param>
        /// <param name="db">数据库对象</param>
        public void UpdateBoard(BoardInfo board, int bigboardid, string GroupID, string TempGroupID, DataBase db)
        {
            // bigboardid is the caller's view of the board's father before the edit. Tree columns
            // are rewritten only when the father changes; otherwise the else branch updates only
            // the editable fields.
            if (bigboardid != board.FatherID)
            {
                if (board.FatherID == board.ID)
                {
                    Script.Alert("所属论坛不为能自己本身");
                }
                int Oldfatherid = 0;
                // Reloads the stored father, path, depth, child count and root. These old values,
                // not bigboardid, drive the path and depth rewrites below.
                using (OleDbDataReader dr = db.ExecuteReader("Select Board_FatherID,Board_FatherPath,Board_Depth,Board_ChildNum,Board_RootID From Pellenex_Board Where ID=" + board.ID))
                {
                    if (dr.Read())
                    {
                        Oldfatherid = dr.GetInt32(0);
                        board.FatherPath = dr[1].ToString();
                        board.Depth = dr.GetInt32(2);
                        board.ChildNum = dr.GetInt32(3);
                        board.RootID = dr.GetInt32(4);
                    }
                    else
                    {

                        Script.Alert("没有数据");
                    }
                }
                // For a former root board, a target whose root ID equals this board's root ID lies
                // inside its own tree.
                if (Oldfatherid == 0)//原来的父ID等于0
                {
                    if (board.FatherID != 0)//如果更新的不等于0
                    {
                        string fatherrootid = db.ExecuteScalar("Select Board_RootID From Pellenex_Board Where ID=" + board.FatherID).ToString();
                        if (fatherrootid == board.RootID.ToString())
                        {
                            Script.Alert("不能将版面分配到其下属版面中");
                        }
                    }
                }
                else//原来的父ID不等于0
                {
                    // For a child board, the target is a descendant when its path contains this
                    // board's path plus its ID, e.g. path "|2|" and ID 9 give the pattern
                    // '%|2|9|%'.
                    object o = db.ExecuteScalar("Select ID From Pellenex_Board Where ID=" + board.FatherID + " And Board_FatherPath Like '%" + board.FatherPath + board.ID + "|%'");
                    if ((o != null) && (o != System.DBNull.Value))
                    {
                        Script.Alert("不能将版面分配到其下属版面中");
                    }
                }
                // Writes the edited fields and the new father first; the positional columns are
                // set by the branch that follows.
                db.ExecuteNonQuery("Update Pellenex_Board Set Board_Title='" + SqlText(board.Title) + "',Board_FatherID=" + board.FatherID + ",Board_TitleColor='" + SqlText(board.TitleColor) + "',Board_Rule='" + SqlText(board.Rule) + "',Board_Face='" + SqlText(board.Face) + "',Board_Content='" + SqlText(board.Content) + "',Board_Master='" + SqlText(board.Master) + "',Board_IsLock=" + Convert.ToInt32(board.IsLock).ToString() + ",Board_State='" + SqlText(board.State) + "',Board_NeedConfirm=" + board.NeedConfirm + ",Board_ChildOrderType=" + board.ChildOrderType + ",Board_ChildLineNum=" + board.ChildLineNum + ",Board_AllowTopic=" + board.AllowTopic + ",Board_TopicPerPage=" + board.TopicPerPage + ",Board_ReplyPerPage=" + board.ReplyPerPage + " Where ID=" + board.ID);
                if (board.FatherID == 0)//如果新的父ID等于0
                {
                    // Makes the board a root: depth 0, order 1, path '|', and its own ID as root
                    // ID. The old father then loses one from its child count.
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_Depth=0,Board_Order=1,Board_RootID=" + board.ID + ",Board_FatherID=0,Board_FatherPath='|' Where ID=" + board.ID);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum-1 Where ID=" + Oldfatherid);
                    if (board.ChildNum > 0)
                    {
                        using (DataTable dt = db.ExecuteDataTable("Select ID,Board_FatherPath From Pellenex_Board Where Board_FatherPath Like '%" + board.FatherPath + board.ID + "|%'"))
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Strips the old father path from each descendant, e.g. old path
                                // "|2|" turns "|2|9|" into "|9|". Subtracting the board's old
                                // depth (1) moves a depth-2 descendant to depth 1, and the
                                // descendant joins this board's tree.
                                string newpath = dt.Rows[i][1].ToString().Replace(board.FatherPath, "|");
                                db.ExecuteNonQuery("Update Pellenex_Board Set Board_Depth=Board_Depth-" + board.Depth + ",Board_RootID=" + board.ID + ",Board_FatherPath='" + newpath + "' Where ID=" + dt.Rows[i][0].ToString());
                            }
                        }
                    }
                }
                else if (board.FatherID > 0 && Oldfatherid > 0)
                {
                    // Moves a child board under a different, non-zero father: reads the new
                    // father's root, order, path and depth.
                    int newRootID = 0, newOrder = 0, NowDepth = 0;
                    string NewFatherPath = string.Empty;
                    using (OleDbDataReader dr = db.ExecuteReader("Select Board_RootID,Board_Order,Board_FatherPath,Board_Depth From Pellenex_Board Where ID=" + board.FatherID))
                    {
                        if (dr.Read())
                        {
                            newRootID = dr.GetInt32(0);
                            newOrder = dr.GetInt32(1);
                            NewFatherPath = dr[2].ToString();
                            NowDepth = dr.GetInt32(3);
                        }
                        else
                        {
                            Script.Alert("没有数据");
                        }
                    }
                    // tempnum is the size of the moved subtree, the board plus its descendants:
                    // three descendants give 4.
                    int tempnum = 1;
                    object o = db.ExecuteScalar("Select Count(ID) From Pellenex_Board Where Board_FatherPath Like '%" + board.FatherPath + board.ID + "|%'");
                    if ((o != null) && (o != System.DBNull.Value))
                    {
                        tempnum = Convert.ToInt32(o) + 1;
                    }
                    // Opens a gap after the new father. With father order 10 and tempnum 4, orders
                    // 11 and up shift by 4, leaving 11 to 14 for the board (newOrder + 1) and its
                    // descendants (newOrder + i + 2).
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=Board_Order+" + tempnum + " Where Board_Order>" + newOrder + " And Board_RootID=" + newRootID);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum+1 Where ID=" + board.FatherID);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum-1 Where ID=" + Oldfatherid);
                    // New path is the new father's path plus its ID, e.g. "|4|" and 10 give
                    // "|4|10|", at one level below the new father.
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=" + newRootID + ",Board_Depth=" + (NowDepth + 1) + ",Board_Order=" + (newOrder + 1) + ",Board_FatherPath='" + NewFatherPath + board.FatherID + "|' Where ID=" + board.ID);
                    // Descendants are matched by the old path and old root and sorted by
                    // Board_Order, so row index i keeps their relative order in the new slots.
                    using (DataTable dt = db.ExecuteDataTable("Select ID,Board_FatherPath,Board_Depth From Pellenex_Board Where Board_FatherPath Like '%" + board.FatherPath + board.ID + "|%' And Board_RootID=" + board.RootID + " Order By Board_Order"))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Example: old father path "|2|", descendant path "|2|9|", new father
                            // path "|4|", FatherID 10. Stripping gives "9|", prefixing gives
                            // "|4||10|9|", and collapsing "||" gives "|4|10|9|".
                            string newfatherpath = dt.Rows[i][1].ToString().Replace(board.FatherPath, string.Empty);
                            newfatherpath = NewFatherPath + "|" + board.FatherID + "|" + newfatherpath;
                            newfatherpath = newfatherpath.Replace("||", "|");
                            int olddepth = Convert.ToInt32(dt.Rows[i][2]);
                            // Shifts depth by the move. With the board at old depth 1 and the new
                            // father at depth 1, a depth-2 descendant becomes 2 + 1 + 0 = 3, one
                            // below the board's new depth of 2.
                            int tdepth = olddepth + 1 + (NowDepth - board.Depth);
                            db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=" + newRootID + ",Board_Depth=" + tdepth + ",Board_Order=" + (newOrder + i + 2) + ",Board_FatherPath='" + newfatherpath + "' Where ID=" + dt.Rows[i][0].ToString());
                        }
                    }
                }
                else//如果原来的父ID等于0，现在有父ID
                {
                    // A former root board moves under a father: reads the same new-father values
                    // as the branch above.
                    int newRootID = 0, newOrder = 0, NowDepth = 0;
                    string NewFatherPath = string.Empty;
                    using (OleDbDataReader dr = db.ExecuteReader("Select Board_RootID,Board_Order,Board_FatherPath,Board_Depth From Pellenex_Board Where ID=" + board.FatherID))
                    {
                        if (dr.Read())
                        {
                            newRootID = dr.GetInt32(0);
                            newOrder = dr.GetInt32(1);
                            NewFatherPath = dr[2].ToString();
                            NowDepth = dr.GetInt32(3);
                        }
                        else
                        {
                            Script.Alert("没有数据");
                        }
                    }
                    int tempnum = 1;
                    // board.FatherPath is '|' for a root, so the pattern '%|9|%' counts every
                    // board whose path passes through this board.
                    object o = db.ExecuteScalar("Select Count(ID) From Pellenex_Board Where Board_FatherPath Like '%" + board.FatherPath + board.ID + "|%'");
                    if ((o != null) && (o != System.DBNull.Value))
                    {
                        tempnum = Convert.ToInt32(o) + 1;
                    }
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_Order=Board_Order+" + tempnum + " Where Board_Order>" + newOrder + " And Board_RootID=" + newRootID);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum+1 Where ID=" + board.FatherID);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_ChildNum=Board_ChildNum-1 Where ID=" + Oldfatherid);
                    db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=" + newRootID + ",Board_Depth=" + (NowDepth + 1) + ",Board_Order=" + (newOrder + 1) + ",Board_FatherPath='" + NewFatherPath + board.FatherID + "|' Where ID=" + board.ID);

                    // The moved board already carries newRootID, so when that differs from the old
                    // root this returns the rest of the old tree, which are its former
                    // descendants.
                    using (DataTable dt = db.ExecuteDataTable("Select ID,Board_FatherPath,Board_Depth From Pellenex_Board Where Board_RootID=" + board.RootID + " Order By Board_Order"))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The full old path is kept and prefixed: "|9|" with new father path
                            // "|4|" and FatherID 10 gives "|4||10||9|", and collapsing "||" gives
                            // "|4|10|9|".
                            string newfatherpath = dt.Rows[i][1].ToString();
                            newfatherpath = NewFatherPath + "|" + board.FatherID + "|" + newfatherpath;
                            newfatherpath = newfatherpath.Replace("||", "|");
                            int olddepth = Convert.ToInt32(dt.Rows[i][2]);
                            // board.Depth is 0 for a former root, so a depth-1 descendant under a
                            // depth-1 father becomes 1 + 1 + 1 = 3.
                            int tdepth = olddepth + 1 + (NowDepth - board.Depth);
                            db.ExecuteNonQuery("Update Pellenex_Board Set Board_RootID=" + newRootID + ",Board_Depth=" + tdepth + ",Board_Order=" + (newOrder + i + 2) + ",Board_FatherPath='" + newfatherpath + "' Where ID=" + dt.Rows[i][0].ToString());
                        }
                    }
                }
            }
            else
            {
                db.ExecuteNonQuery("Update Pellenex_Board Set Board_Title='" + SqlText(board.Title) + "',Board_FatherID=" + board.FatherID + ",Board_TitleColor='" + SqlText(board.TitleColor) + "',Board_Rule='" + SqlText(board.Rule) + "',Board_Face='" + SqlText(board.Face) + "',Board_Content='" + SqlText(board.Content) + "',Board_Master='" + SqlText(board.Master) + "',Board_IsLock=" + Convert.ToInt32(board.IsLock).ToString() + ",Board_State='" + SqlText(board.State) + "',Board_NeedConfirm=" + board.NeedConfirm + ",Board_ChildOrderType=" + board.ChildOrderType + ",Board_ChildLineNum=" + board.ChildLineNum + ",Board_AllowTopic=" + board.AllowTopic + ",Board_TopicPerPage=" + board.TopicPerPage + ",Board_ReplyPerPage=" + board.ReplyPerPage + " Where ID=" + board.ID);
            }
            // Syncs permissions by comparing the old list (TempGroupID) with the new one
            // (GroupID), adding and removing only the differences.
            if (GroupID.Trim() != string.Empty)
            {
                string newgroupid = string.Empty;//增加的用户组ID
                string delgroupid = string.Empty;//删除的用户组ID
                // With no previous list, every current ID counts as new.
                if (TempGroupID != string.Empty)
                {
                    string[] tempgroupids = TempGroupID.Split(',');
                    string[] groupids = GroupID.Split(',');
                    bool isExist = false;
                    // Set difference by exact string match, so " 3" and "3" differ. Example: old
                    // "1,2,3" and new "2,4" give new "4" and deleted "1,3". isExist is reset after
                    // each outer pass.
                    for (int i = 0; i < groupids.Length; i++)
                    {
                        for (int k = 0; k < tempgroupids.Length; k++)
                        {
                            if (tempgroupids[k] == groupids[i])
                            {
                                isExist = true;
                            }
                        }
                        if (!isExist)
                        {
                            if (newgroupid == string.Empty)
                                newgroupid += groupids[i];
                            else
                            {
                                newgroupid += "," + groupids[i];
                            }

                        }
                        isExist = false;
                    }
                    isExist = false;
                    for (int j = 0; j < tempgroupids.Length; j++)
                    {
                        for (int m = 0; m < groupids.Length; m++)
                        {
                            if (groupids[m] == tempgroupids[j])
                            {
                                isExist = true;
                            }
                        }
                        if (!isExist)
                        {
                            if (delgroupid == string.Empty)
                                delgroupid += tempgroupids[j];
                            else
                            {
                                delgroupid += "," + tempgroupids[j];
                            }
                        }
                        isExist = false;
                    }
                }
                else
                {
                    newgroupid = GroupID;
                }
                if (newgroupid != string.Empty)
                {
                    // Only newly added groups get rows; existing permission rows are left as they
                    // are, not refreshed from Pellenex_Group.
                    DataTable dt = db.ExecuteDataTable("Select ID,Group_Name,Group_Power,Group_Type,Group_Order From Pellenex_Group Where ID In (" + SqlIdList(newgroupid) + ")");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        db.ExecuteNonQuery("Insert Into Pellenex_Permision (Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_GroupOrder,Permision_Type) Values (" + board.ID + "," + dt.Rows[i]["ID"].ToString() + ",'" + SqlText(dt.Rows[i]["Group_Name"].ToString()) + "','" + SqlText(dt.Rows[i]["Group_Power"].ToString()) + "'," + dt.Rows[i]["Group_Type"].ToString() + "," + dt.Rows[i]["Group_Order"].ToString() + ",1)");
                    }
                }
                if (delgroupid != string.Empty)
                {
                    // Removes this board's rows only for groups dropped from the list.
                    db.ExecuteNonQuery("Delete From Pellenex_Permision Where Permision_GroupID In (" + SqlIdList(delgroupid) + ") And Permision_BoardID=" + board.ID);
                }
            }
            else
            {
                // An empty or whitespace-only GroupID removes every permission row for the board.
                db.ExecuteNonQuery("Delete From Pellenex_Permision Where Permision_BoardID=" + board.ID);
            }
            // 更新论坛缓存
            PublicDAL.Refresh_BoardCache(db);
            PublicDAL.Refresh_BoardPower(db);
        }
        /// <summary>
        /// 获取用户组列表
        /// </summary>
        /// <param name="db">数据库对象</param>
        /// <returns></returns>
        public DataTable ReadGroup(DataBase db)
        {
            // Returns group IDs and names sorted by type, then by the groups' own order.
            return db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Order By Group_Type,Group_Order");
        }
    }
}
