/*
 * Handles skins for the appearance page. It deletes a skin and refreshes skin data for the current
 * model. It also builds the HTML table rows that list skins grouped under their model.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 外观管理
	/// </summary>
	public class AdminSkinBLL
	{
		/// <summary>
		/// 删除皮肤
		/// </summary>
		/// <param name="ID">皮肤编号</param>
		public void DelSkin(int ID)
		{
			// Forum.SkinID is compared as a string, so the int ID is compared in string form; for
			// example, ID 3 matches "3".
			if (ID.ToString() == Forum.SkinID)
			{
				Script.Alert("操作失败");
			}
			using(DataBase data = new DataBase())
			{
                new AdminSkinDAL().DelSkin(ID, data);
				// Uses the same connection as the delete, so skin data for Forum.ModelID is
				// refreshed right after the row goes.
				PublicDAL.Refresh_Skin(Forum.ModelID,data);
			}
			Script.Alert("删除成功","Admin_Skin.aspx");
		}

		/// <summary>
		/// 读取皮肤列表
		/// </summary>
		/// <returns>皮肤列表</returns>
		public string ReadSkinList()
		{
			// This connection is not in a using block because it serves the model query and every
			// per-model ReadSkinList call; it is disposed once at the end.
			DataBase data = new DataBase();
			AdminSkinDAL adminSkinDAL = new AdminSkinDAL();
			StringBuilder str = new StringBuilder();
			using(DataTable dt = adminSkinDAL.ReadModelList(data))
			{
				for (int i =0; i < dt.Rows.Count ; i++)
				{					
					str.Append("<tr>");
					str.Append("<td width=100% height=27 colspan=4 bgcolor=#E6E6E6>╋ " + dt.Rows[i][1].ToString() + "</td>");
					str.Append("</tr>");
					// Column 0 of a model row is the key used to fetch that model's skins; column
					// 1 is the header text.
					ArrayList list = adminSkinDAL.ReadSkinList(dt.Rows[i][0].ToString(),data);
					foreach (SkinInfo skin in list)
					{
						if (skin.ID.ToString() == Forum.SkinID)
						{
						// Changes Name on the SkinInfo object itself, so the marker is included
						// when the name passes through Filter.ReCode.
						skin.Name += "&nbsp;<font color=red>[ 当前正在使用 ]</font>";
						}
						str.Append("<tr class=forumRow>");
						str.Append("<td width=10% height=27 align=center></td>");
						str.Append("<td width=40% height=27>├ "+ Filter.ReCode(skin.Name) +"</td>");
						str.Append("<td width=40% height=27>文件夹：" + Filter.ReCode(skin.Path)+ "</td>");
						str.Append("<td width=30% height=27>");
						str.Append("<a href=Admin_SkinAdd.aspx?ID=" + skin.ID.ToString() + ">修改</a>&nbsp;");
						str.Append("<a href=Admin_Skin.aspx?Action=Del&ID=" + skin.ID.ToString() + " onclick='return check()'>删除</a></td>");
						str.Append("</tr>");
					}
				}
			}
			data.Dispose();
			return str.ToString();
		}
	}
}
