using System;
using System.Data;
using System.Configuration;
using System.Reflection;
using Pellenex.Interface;
using Pellenex.DAL;
using System.Web;
using Pellenex.Function;
using Pellenex.Model;

namespace Pellenex.BLL
{
	/// <summary>
	/// 用户管理
	/// </summary>
	public class AdminUserBLL
	{
		/// <summary>
		/// 读取用户列表 让操作更DO
		/// </summary>
		/// <param name="CurrentPage">当前页</param>
		/// <param name="UserName">用户名</param>
		/// <param name="UserType">用户类型 0:精确查询 1:模糊查询</param>
		/// <param name="UserSex">性别</param>
		/// <param name="UserLock">锁定</param>
		/// <param name="OrderBy">排序方式</param>
		/// <param name="GroupID">用户组编号</param>
		/// <param name="UserConfirm">用户列表持久性参数</param>
		/// <param name="PageString">输出分页信息</param>
		/// <returns>用户列表</returns>
		public DataTable ReadUserList(int CurrentPage,string UserName,string UserType,string UserSex,string UserLock,string OrderBy,string GroupID,string UserConfirm,out string PageString)
		{
			DataTable dt = new DataTable();
			using(DataBase data = new DataBase())
			{
				dt = new AdminUserDAL().ReadUserList(CurrentPage,UserName,UserType,UserSex,UserLock,OrderBy,GroupID,UserConfirm,out PageString,data);
			}
			dt.Columns.Add("User_Lock");
			dt.Columns.Add("User_Confirm");
			for(int i=0;i<dt.Rows.Count;i++)
			{
				if (dt.Rows[i]["User_IsLock"].ToString().ToLower() == "true")
				{
					dt.Rows[i]["User_Lock"] = "<font color=red>是</font>";
				}
				else
				{
					dt.Rows[i]["User_Lock"] = "否";	
				}
				if (dt.Rows[i]["User_IsConfirm"].ToString() == "1")
				{
					dt.Rows[i]["User_Confirm"] = "是";
				}
				else
				{
					dt.Rows[i]["User_Confirm"] = "<font color=red>否</font>";
				}
			}
			return dt;
		}

		/// <summary>
		/// 升为版主
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		public void UpdateUserToAdmin(string UserID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserDAL().UpdateUserToAdmin(UserID, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 升为总版主
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		public void UpdateUserToSuperMaster(string UserID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserDAL().UpdateUserToSuperMaster(UserID, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 升为神人
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		public void UpdateUserToHonour(string UserID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserDAL().UpdateUserToHonour(UserID, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 锁定
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		public void LockUser(string UserID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserDAL().LockUser(UserID, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 解除锁定
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		public void DelLockUser(string UserID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserDAL().DelLockUser(UserID, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 删除用户
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		public void DelUser(string UserID)
		{
			string[] arrUserName = null;
			using(DataBase data = new DataBase())
			{
				arrUserName = new AdminUserDAL().DelUser(UserID,data);
			}
			
			if (ConfigurationSettings.AppSettings["BbsType"].ToLower() == "interface")
			{
				try
				{
					//加载外接管理器
					Assembly lib=Assembly.Load("PellenexUserClass");
					IUser user=(IUser)lib.CreateInstance("PellenexUserClass.OutUserClass");
					user.outDel(arrUserName);
				}
				catch
				{
					Script.Alert("删除成功，但整合接口调用失败",HttpContext.Current.Request.RawUrl);
				}
			}
			Script.Alert("删除成功",HttpContext.Current.Request.RawUrl);
		}

		/// <summary>
		/// 审核用户
		/// </summary>
		/// <param name="UserID">用户编号 可输入多个编号 如 123,456 也可输入一个编号 如123</param>
		/// <param name="cnum">审核值 1通过 0失败</param>
		public void ConfirmUser(string UserID,int cnum)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserDAL().ConfirmUser(UserID, cnum, data);
			}
			Script.Alert("操作成功",HttpContext.Current.Request.RawUrl);
		}
	}
}
