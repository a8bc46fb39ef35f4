/*
 * Passes skin template reads and skin saves from the admin skin pages to AdminSkinAddDAL, each
 * call opening its own DataBase and disposing it through the using block.
 */
using System.Data;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 外观管理添加修改
	/// </summary>
	public class AdminSkinAddBLL
	{
		/// <summary>
		/// 读取皮肤模版
		/// </summary>
		/// <returns>皮肤模版列表</returns>
		public DataTable ReadModelList()
		{
			using(DataBase data = new DataBase())
			{
				return new AdminSkinAddDAL().ReadModelList(data);
			}
		}

		/// <summary>
		/// 读取单个皮肤
		/// </summary>
		/// <param name="ID">皮肤编号</param>
		/// <returns></returns>
		public SkinInfo ReadSkinInfo(int ID)
		{
			using(DataBase data = new DataBase())
			{
				return new AdminSkinAddDAL().ReadSkinInfo(ID,data);
			}
		}
		
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="skin">信息</param>
		public void Add(SkinInfo skin)
		{
			using(DataBase data = new DataBase())
			{
				new AdminSkinAddDAL().Add(skin,data);
				// Runs inside the same using block, after Add and on the same DataBase, so skins
				// for Forum.ModelID are refreshed once the save has gone through.
				PublicDAL.Refresh_Skin(Forum.ModelID,data);
			}
			// An ID of 0 selects the "added" message and any other ID selects "modified"; both
			// redirect to Admin_Skin.aspx.
			if (skin.ID == 0)
			{
				Script.Alert("添加成功","Admin_Skin.aspx");
			}
			else
			{
				Script.Alert("修改成功","Admin_Skin.aspx");
			}
		}
	}
}
