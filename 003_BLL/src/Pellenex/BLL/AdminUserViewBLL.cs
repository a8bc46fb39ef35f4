/*
 * Reads and updates one user and reads the user group list through AdminUserViewDAL, each call
 * opening and disposing its own DataBase. After a local update, when the BbsType app setting is
 * interface, the same UserInfo is also sent to an outer user class loaded by reflection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using Pellenex.Interface;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
    /// <summary>
    /// 用户查看器 让操作更DO
    /// </summary>
    public class AdminUserViewBLL
    {
        /// <summary>
        /// 读取用户信息 让操作更DO
        /// </summary>
        /// <param name="ID">用户编号</param>
        public UserInfo ReadUserInfo(int ID)
        {
			using(DataBase data = new DataBase())
			{
				return new AdminUserViewDAL().ReadUserInfo(ID,data);
			}
        }

        /// <summary>
        /// 修改用户信息 让操作更DO
        /// </summary>
        /// <param name="user">用户信息</param>
		public void UpdateUser(UserInfo user)
		{
			using(DataBase data = new DataBase())
			{
				new AdminUserViewDAL().UpdateUser(user,data);
			}

			// ToLower makes the comparison case-insensitive, so Interface or INTERFACE also turn
			// the outer call on.
			if (ConfigurationSettings.AppSettings["BbsType"].ToLower() == "interface")
			{
				// Any exception from loading the assembly, creating the instance or calling
				// outModify is caught, so the update already stored by the DAL stays in place and
				// only the alert text differs.
				try
				{
					//加载外接管理器
					Assembly lib=Assembly.Load("PellenexUserClass");
					IUser outUser=(IUser)lib.CreateInstance("PellenexUserClass.OutUserClass");
					outUser.outModify(user);
				}
				catch
				{
					Script.Alert("操作成功，但整合接口调用失败");
				}
			}
			Script.Alert("操作成功");
		}

        /// <summary>
        /// 读取用户组 让操作更DO
        /// </summary>
        /// <returns></returns>
        public DataTable ReadGroup()
		{
			using (DataBase data = new DataBase())
			{
				return new AdminUserViewDAL().ReadGroup(data);
			}
        }
    }
}
