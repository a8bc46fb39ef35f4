using System;
using Pellenex.Model;
using Pellenex.Function;
using System.Data;
using System.Data.OleDb;

namespace Pellenex.DAL
{
    public class AdminBoardRightEditDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取一条论坛用户组权限
        /// </summary>
        /// <param name="ID">权限ID</param>
        /// <param name="db">数据库对象</param>
        /// <returns></returns>
        public PermisionInfo ReadPermisionInfo(int ID, DataBase db)
        {
            PermisionInfo permision = new PermisionInfo();
            using (OleDbDataReader dr = db.ExecuteReader("Select ID,Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_Type From Pellenex_Permision Where ID=" + ID))
            {
                if (dr.Read())
                {
                    permision.ID = dr.GetInt32(0);
                    permision.BoardID = dr.GetInt32(1);
                    permision.GroupID = dr.GetInt32(2);
                    permision.GroupName = dr[3].ToString();
                    permision.Power = dr[4].ToString();
                    permision.GroupType = dr.GetInt32(5);
                    permision.Type = dr.GetInt32(6);
                }
                else
                {
                    Script.Alert("数据不存在");
                }
            }
            return permision;
        }
        /// <summary>
        /// 更新论坛用户组权限，Type为1时采用用户组权限，为2时采用自定义权限
        /// </summary>
        /// <param name="permision"><paramref name="PermisionInfo"/></param>
        /// <param name="db">数据库对象</param>
        public void Update(PermisionInfo permision, DataBase db)
        {
            if (permision.Type == 1)
            {
                object o = db.ExecuteScalar("Select Group_Power From Pellenex_Group Where ID=" + permision.GroupID);
                if ((o != null) && (o != System.DBNull.Value))
                {
                    permision.Power = o.ToString();
                }
            }
            db.ExecuteNonQuery("Update Pellenex_Permision Set Permision_Power='" + SqlText(permision.Power) + "',Permision_Type=" + permision.Type + " Where ID=" + permision.ID);
            PublicDAL.Refresh_BoardPower(db);
        }
    }
}
