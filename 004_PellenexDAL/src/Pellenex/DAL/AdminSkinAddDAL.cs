/*
 * Loads and saves skin records in Pellenex_Skin and lists the models in Pellenex_Model that a skin
 * can be linked to. A skin with ID 0 is inserted as a new row, and any other ID updates the
 * existing row with that ID.
 */
namespace Pellenex.DAL
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using Pellenex.Model;

	/// <summary>
	/// Summary description for AdminSkinAddDAL.
	/// </summary>
	public class AdminSkinAddDAL
	{
		public AdminSkinAddDAL()
		{
		}

		public DataTable ReadModelList(DataBase db)
		{
			string SqlQuery="Select ID,Model_Name From Pellenex_Model Order By ID";
			return db.ExecuteDataTable(SqlQuery);
		}

		/// <summary>
		/// When no row matches the ID, the returned SkinInfo keeps its default field values.
		/// </summary>
		public SkinInfo ReadSkinInfo(int ID,DataBase db)
		{
			SkinInfo skin=new SkinInfo();
			string SqlQuery="Select ID,Skin_Name,Skin_Path,Skin_ModelID From Pellenex_Skin Where ID="+ID.ToString();
			OleDbDataReader dr=db.ExecuteReader(SqlQuery);
			using(dr)
			{
				if(dr.Read())
				{
					skin.ID=dr.GetInt32(0);
					skin.Name=dr[1].ToString();
					skin.Path=dr[2].ToString();
					skin.ModelID=dr.GetInt32(3);
				}
			}
			return skin;
		}

		public void Add(SkinInfo skin,DataBase db)
		{
			if(skin.ID==0)
			{
				db.ExecuteNonQuery("Insert Into Pellenex_Skin (Skin_ModelID,Skin_Name,Skin_Path) Values ("+skin.ModelID+",'"+SafeStr(skin.Name)+"','"+SafeStr(skin.Path)+"')");
			}
			else
			{
				db.ExecuteNonQuery("Update Pellenex_Skin Set Skin_Name='"+SafeStr(skin.Name)+"',Skin_ModelID="+skin.ModelID+",Skin_Path='"+SafeStr(skin.Path)+"' Where ID="+skin.ID.ToString());
			}
		}

		/// <summary>
		/// Doubles single quotes so the skin name and path fit inside quoted SQL text.
		/// </summary>
		private static string SafeStr(string Value)
		{
			if(Value==null)
				return null;
			return Value.Replace("'","''");
		}
	}
}
