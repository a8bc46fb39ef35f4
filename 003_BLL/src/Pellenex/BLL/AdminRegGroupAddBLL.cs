using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 注册用户组
	/// </summary>
	public class AdminRegGroupAddBLL
	{
		/// <summary>
		/// 添加用户组
		/// </summary>
		/// <param name="group">用户组</param>
		public void Add(GroupInfo group)
		{
			using(DataBase data = new DataBase())
			{
				new AdminRegGroupAddDAL().Add(group,data);
			}
			// This is reached only if the DAL call did not throw, and only after the connection is
			// disposed.
			Script.Alert("操作成功","Admin_Group.aspx");
		}

		/// <summary>
		/// 读取用户组
		/// </summary>
		/// <param name="ID">编号</param>
		/// <returns></returns>
		public GroupInfo ReadGroupInfo(int ID)
		{
			using(DataBase data = new DataBase())
			{
				return new AdminRegGroupAddDAL().ReadGroupInfo(ID,data);
			}
		}		
	}
}
