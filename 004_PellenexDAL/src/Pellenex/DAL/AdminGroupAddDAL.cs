/*
 * Creates or edits a user group and keeps the dependent tables in step. An ID of 0 means a new
 * group. It gets the next Group_Order, is inserted, and its new ID is read back by name and order.
 * Then one Pellenex_Permision row with Permision_Type 1 is added for every board. A non-zero ID
 * updates the group row, rewrites User_Level for its members and updates that group's type-1
 * permission rows. Both paths end by refreshing the board permissions and group colours.
 * ReadGroupInfo loads one group for editing.
 */
using System;
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 用户组添加/编辑操作类
    /// </summary>
    public class AdminGroupAddDAL
    {
        /// <summary>
        /// 用户组添加/编辑操作
        /// </summary>
        /// <param name="group"></param>
        /// <param name="db"></param>
        public void Add(GroupInfo group, DataBase db)
        {
            string SqlCmd = string.Empty;
            if (group.ID == 0)
            {
                // GetOrder must run before the insert, so that the insert and the later ID lookup
                // use the same Group_Order value.
                group.Order = GetOrder(db);

                // Name, colour and power are quote-escaped strings. Type and order are numbers
                // placed without quotes.
                SqlCmd = "Insert Into Pellenex_Group (Group_Name,Group_Color,Group_Power,Group_Type,Group_Order) Values ('" + Escape(group.Name) + "','" + Escape(group.Color) + "','" + Escape(group.Power) + "'," + group.Type + "," + group.Order + ")";
                db.ExecuteNonQuery(SqlCmd);
            }
            else
            {
                SqlCmd = "Update Pellenex_Group Set Group_Name='" + Escape(group.Name) + "',Group_Color='" + Escape(group.Color) + "',Group_Power='" + Escape(group.Power) + "' Where ID=" + group.ID;
                db.ExecuteNonQuery(SqlCmd);
                
                // User_Level holds the group name as text, so renaming a group rewrites it for
                // every user whose User_GroupID points at this group.
                SqlCmd = "Update Pellenex_User Set User_Level='" + Escape(group.Name) + "' Where User_GroupID=" + group.ID;
                db.ExecuteNonQuery(SqlCmd);
            }

            // Second test of ID 0, run after the insert. For a new group, group.ID is still 0 here
            // and only changes inside this block.
            if (group.ID == 0)
            {
                // The new row is found by name plus the order value just assigned.
                group.ID = Convert.ToInt32(db.ExecuteScalar("Select ID From Pellenex_Group Where Group_Name='" + Escape(group.Name) + "' And Group_Order=" + group.Order));
                string BoardIDS = string.Empty;
                // Builds a comma-joined list of every board ID; for example, boards 1, 4 and 9
                // give "1,4,9".
                using (var _rd = db.ExecuteReader("Select ID From Pellenex_Board"))
                {
                    while (_rd.Read())
                    {
                        if (BoardIDS == string.Empty)
                        {
                            BoardIDS += _rd[0].ToString();
                        }
                        else
                        {
                            BoardIDS += "," + _rd[0].ToString();
                        }
                    }
                }

                //插入权限数据
                if (BoardIDS.Trim() != string.Empty)
                {
                    // Inserts one permission row per board, copying the group's name, power, type
                    // and order. Permision_Type 1 is the value the edit branch filters on when it
                    // updates these rows.
                    string[] _temp = BoardIDS.Split(',');
                    foreach (string str in _temp)
                    {
                        db.ExecuteNonQuery("Insert Into Pellenex_Permision (Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_GroupOrder,Permision_Type) Values (" + str + "," + group.ID + ",'" + Escape(group.Name) + "','" + Escape(group.Power) + "'," + group.Type + "," + group.Order + ",1)");
                    }
                }
            }
            else
            {
                //编辑权限数据
                db.ExecuteNonQuery("Update Pellenex_Permision Set Permision_GroupName='" + Escape(group.Name) + "',Permision_Power='" + Escape(group.Power) + "' Where Permision_GroupID=" + group.ID + " And Permision_Type=1");
            }

            // Runs after both paths, so the cached permissions and colours reflect the insert or
            // the edit.
            PublicDAL.Refresh_BoardPower(db);
            PublicDAL.Refresh_GroupColor(db);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// Bob's becomes Bob''s. Null becomes an empty string.
        /// </summary>
        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 获取用户组顺序ID
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        private int GetOrder(DataBase db)
        {
            // Max returns DBNull on an empty table, which gives order 1. Otherwise the result is
            // the maximum plus one, so a highest order of 7 yields 8.
            object obj = db.ExecuteScalar("Select Max(Group_Order) From Pellenex_Group");
            int theOrder = 1;
            if (obj != DBNull.Value)
            {
                theOrder = Convert.ToInt32(obj) + 1;
            }

            return theOrder;
        }

        /// <summary>
        /// 读取指定组信息数据
        /// </summary>
        /// <param name="ID">用户组ID</param>
        /// <param name="db">数据库连接</param>
        /// <returns>用户组数据</returns>
        public GroupInfo ReadGroupInfo(int ID, DataBase db)
        {
            // When no row matches, the GroupInfo is returned exactly as constructed.
            GroupInfo group = new GroupInfo();
            using (var _read = db.ExecuteReader("Select ID,Group_Name,Group_Power,Group_Type,Group_Color From Pellenex_Group Where ID=" + ID))
            {
                if (_read.Read())
                {
                    group.ID = _read.GetInt32(0);
                    group.Name = _read[1].ToString();
                    group.Power = _read[2].ToString();
                    group.Type = _read.GetInt32(3);
                    group.Color = _read[4].ToString();
                }
            }
            return group;
        }
    }
}
