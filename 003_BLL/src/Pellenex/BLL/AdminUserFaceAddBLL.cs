/*
 * Wraps AdminUserFaceAddDAL for avatar admin. It can read one avatar, add or update one, or add
 * many from a folder, and each call uses its own DataBase.
 */
using System;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// Face添加修改
	/// </summary>
	public class AdminUserFaceAddBLL
	{
		/// <summary>
		/// 读取用户头像信息
		/// </summary>
		/// <param name="ID">编号</param>
		/// <returns></returns>
		public UserFaceInfo ReadFaceInfo(int ID)
		{
			using(DataBase data = new DataBase())
			{
				return new AdminUserFaceAddDAL().ReadFaceInfo(ID,data);
			}
		}

		/// <summary>
		/// 添加/修改用户头像信息
		/// </summary>
		/// <param name="face">用户头像信息</param>
		public void Add(UserFaceInfo face)
		{
			// A blank or whitespace-only URL skips the write, yet the success message below still
			// shows.
			if (face.URL.Trim() != string.Empty)
			{
				using(DataBase data = new DataBase())
				{
					new AdminUserFaceAddDAL().Add(face,data);
				}
			}
			// ID 0 marks a new avatar and any other value an edit; only the message text differs.
			if (face.ID == 0)
			{
				Script.Alert("添加成功","Admin_UserFace.aspx");
			}
			else
			{
				Script.Alert("修改成功","Admin_UserFace.aspx");
			}
		}

		/// <summary>
		/// 文件夹批量添加
		/// </summary>
		/// <param name="files">头像名称数组</param>
		/// <param name="Path">URL文件夹</param>
		public void FolderAdd(string[] files,string Path)
		{
			// An empty file array opens no connection, and the same 添加成功 message follows either
			// way.
			if (files.Length > 0)
			{
				using(DataBase data = new DataBase())
				{
					new AdminUserFaceAddDAL().FolderAdd(files,Path,data);
				}
			}
			Script.Alert("添加成功","Admin_UserFace.aspx");
		}
	}
}
