/*
 * Serves the admin skin page: it lists models, returns the skins of one model as SkinInfo objects,
 * and deletes a skin by ID.
 */
namespace Pellenex.DAL
{
	using System.Text;
	using System.Data;
	using System.Data.OleDb;
	using System.Collections;
	using Pellenex.Model;

	/// <summary>
	/// Summary description for AdminSkinDAL.
	/// </summary>
	public class AdminSkinDAL
	{
		public AdminSkinDAL()
		{
		}

		public void DelSkin(int ID,DataBase db)
		{
			string SqlQuery="Delete From Pellenex_Skin Where ID="+ID.ToString();
			db.ExecuteNonQuery(SqlQuery);
		}

		public DataTable ReadModelList(DataBase db)
		{
			string SqlQuery="Select ID,Model_Name From Pellenex_Model Order By ID";
			return db.ExecuteDataTable(SqlQuery);
		}

		public ArrayList ReadSkinList(string ModelID,DataBase db)
		{
			ArrayList al=new ArrayList();
			// SafeIDList cuts ModelID down to digits, commas and minus signs, so "12abc" becomes
			// "12". Skins come back in ID order, one SkinInfo per row.
			string SqlQuery="Select ID,Skin_Name,Skin_Path From Pellenex_Skin Where Skin_ModelID="+SafeIDList(ModelID)+" Order By ID";
			OleDbDataReader dr=db.ExecuteReader(SqlQuery);
			using(dr)
			{
				while(dr.Read())
				{
					SkinInfo skin=new SkinInfo();
					skin.ID=dr.GetInt32(0);
					skin.Name=dr[1].ToString();
					skin.Path=dr[2].ToString();
					al.Add(skin);
				}
			}
			return al;
		}

		/// <summary>
		/// Keeps the allowed characters in their input order and drops the rest; null is returned
		/// as null.
		/// </summary>
		private static string SafeIDList(string Value)
		{
			if(Value==null)
				return null;
			StringBuilder sb=new StringBuilder();
			foreach(char ch in Value)
			{
				if((ch>='0' && ch<='9') || ch==',' || ch=='-')
					sb.Append(ch);
			}
			return sb.ToString();
		}
	}
}
