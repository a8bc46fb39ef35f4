using System;
using System.Collections;
using Pellenex.Model;
using Pellenex.Function;
using System.Data;
using System.Data.OleDb;

namespace Pellenex.DAL
{
    public class AdminBoardRightDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取指定论坛的用户组权限列表
        /// </summary>
        /// <param name="BoardID">论坛ID</param>
        /// <param name="db">数据库对象</param>
        /// <returns>PermisionInfo 数组</returns>
        public ArrayList ReadGroupList(int BoardID, DataBase db)
        {
            ArrayList list = new ArrayList();
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,Permision_GroupID,Permision_GroupName,Permision_GroupType,Permision_Type From Pellenex_Permision Where Permision_BoardID=" + BoardID + " Order By Permision_GroupType,Permision_GroupOrder"))
            {
                while (dr.Read())
                {
                    PermisionInfo permision = new PermisionInfo();
                    permision.ID = dr.GetInt32(0);
                    permision.GroupID = dr.GetInt32(1);
                    permision.GroupName = dr[2].ToString();
                    permision.GroupType = dr.GetInt32(3);
                    permision.Type = dr.GetInt32(4);
                    list.Add(permision);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取用户组列表
        /// </summary>
        /// <param name="db">数据库对象</param>
        /// <returns></returns>
        public DataTable ReadGroup(DataBase db)
        {
            return db.ExecuteDataTable("Select ID,Group_Name From Pellenex_Group Order By Group_Type,Group_Order");
        }
        /// <summary>
        /// 删除论坛的一条用户组权限
        /// </summary>
        /// <param name="ID">权限ID</param>
        /// <param name="db">数据库对象</param>
        public void Del(int ID, DataBase db)
        {
            db.ExecuteNonQuery("Delete From Pellenex_Permision Where ID=" + ID);
            PublicDAL.Refresh_BoardPower(db);
        }
        /// <summary>
        /// 为论坛增加用户组权限(采用用户组权限)
        /// </summary>
        /// <param name="GroupID">用户组ID</param>
        /// <param name="BoardID">论坛ID</param>
        /// <param name="db">数据库对象</param>
        /// <returns>1 该用户组已经存在，0 增加成功</returns>
        public int Add(int GroupID, int BoardID, DataBase db)
        {
            object o = db.ExecuteScalar("Select ID From Pellenex_Permision Where Permision_BoardID=" + BoardID + " And Permision_GroupID=" + GroupID);
            if ((o != null) && (o != System.DBNull.Value))
            {
                return 1;
            }
            using (DataTable dt = db.ExecuteDataTable("Select ID,Group_Name,Group_Power,Group_Type,Group_Order From Pellenex_Group Where ID=" + GroupID))
            {
                if (dt.Rows.Count == 0)
                {
                    Script.Alert("数据不存在");
                }
                db.ExecuteNonQuery("Insert Into Pellenex_Permision (Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_GroupOrder,Permision_Type) Values (" + BoardID + "," + dt.Rows[0]["ID"].ToString() + ",'" + SqlText(dt.Rows[0]["Group_Name"].ToString()) + "','" + SqlText(dt.Rows[0]["Group_Power"].ToString()) + "'," + dt.Rows[0]["Group_Type"].ToString() + "," + dt.Rows[0]["Group_Order"].ToString() + ",1)");
            }
            PublicDAL.Refresh_BoardPower(db);
            return 0;
        }
    }
}
