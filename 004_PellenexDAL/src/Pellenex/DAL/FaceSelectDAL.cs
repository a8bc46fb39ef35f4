/*
 * Reads every Pellenex_UserFace row, in UserFace_Order order, into an ArrayList of UserFaceInfo
 * objects holding each row's ID and URL, using a caller-supplied DataBase.
 */
using System.Collections;
using System.Web;
using System.Data.OleDb;
using Pellenex.DAL;
using Pellenex.Model;

namespace Pellenex.DAL
{
	public sealed class FaceSelectDAL
	{
		public static ArrayList ReadFaceList(DataBase db)
		{
			ArrayList FaceList=new ArrayList();
			using(OleDbDataReader dr= db.ExecuteReader("Select ID,UserFace_URL From Pellenex_UserFace Order By UserFace_Order"))
			{
				while(dr.Read())
				{
					UserFaceInfo FaceModel=new UserFaceInfo();
					FaceModel.ID = dr.GetInt32(0);
					FaceModel.URL = dr[1].ToString();
					FaceList.Add(FaceModel);
				}
			}
			return FaceList;
		}
	}
}
