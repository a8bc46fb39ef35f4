/*
 * Reads every user group as a GroupInfo object, sorted by type and then by order, and deletes a
 * group together with its permission rows. Groups whose Group_Type is 1 are excluded from deletion
 * by the SQL filters.
 */
using System;
using System.Collections;
using System.Data;

using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.DAL
{
    /// <summary>
    /// 用户组基础操作类
    /// </summary>
    public class AdminGroupDAL
    {
        /// <summary>
        /// 读取论坛用户组列表
        /// </summary>
        /// <param name="db">数据库连接</param>
        /// <returns>数组</returns>
        public ArrayList ReadGroupList(DataBase db)
        {
            ArrayList _List = new ArrayList();
            // GetInt32 is used for Group_Type and Group_Point, so both columns must hold non-NULL
            // integers for every row.
            using (var _read = db.ExecuteReader("Select ID,Group_Name,Group_Type,Group_Point From Pellenex_Group Order By Group_Type,Group_Order"))
            {
                while (_read.Read())
                {
                    GroupInfo group = new GroupInfo();
                    group.ID = _read.GetInt32(0);
                    group.Name = _read[1].ToString();
                    group.Type = _read.GetInt32(2);
                    group.Point = _read.GetInt32(3);

                    _List.Add(group);
                }
            }

            return _List;
        }

        /// <summary>
        /// 删除用户组操作
        /// </summary>
        /// <param name="ID">用户组ID</param>
        /// <param name="db"></param>
        public void Del(int ID, DataBase db)
        {
            // The Group_Type<>1 and Permision_GroupType<>1 filters make the call change nothing
            // for a type-1 group. The permission delete runs whether or not the group row was
            // removed.
            db.ExecuteNonQuery("Delete From Pellenex_Group Where ID=" + ID + " And Group_Type<>1");
            db.ExecuteNonQuery("Delete From Pellenex_Permision Where Permision_GroupID=" + ID + " And Permision_GroupType<>1");
        }
    }
}
