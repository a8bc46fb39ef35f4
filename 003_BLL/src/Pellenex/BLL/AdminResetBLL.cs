/*
 * Each method runs one AdminResetDAL maintenance call on a fresh DataBase. After that DataBase is
 * disposed, it reports 操作成功 through Script.Alert without naming a page.
 */
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 重置数据
	/// </summary>
	public class AdminResetBLL
	{
		/// <summary>
		/// 刷新用户数据
		/// </summary>
		public void RefreshUserData()
		{
			using(DataBase data = new DataBase())
			{
				new AdminResetDAL().RefreshUserData(data);
			}
			Script.Alert("操作成功");
		}

		/// <summary>
		/// 刷新帖子数据
		/// </summary>
		public void RefreshTopicData()
		{
			using(DataBase data = new DataBase())
			{
				new AdminResetDAL().RefreshTopicData(data);
			}
			Script.Alert("操作成功");
		}

		/// <summary>
		/// 清空回收站数据
		/// </summary>
		public void DeleteTrashData()
		{
			using(DataBase data = new DataBase())
			{
				// No argument is passed, so the DAL alone decides which trash rows are removed.
				new AdminResetDAL().DeleteTrashData(data);
			}
			Script.Alert("操作成功");
		}

		/// <summary>
		/// 刷新缓存至数据库
		/// </summary>
		public void RefreshCache()
		{
			using(DataBase data = new DataBase())
			{
				new AdminResetDAL().RefreshCache(data);
			}
			Script.Alert("操作成功");
		}
	}
}
