/*
 * Sets a new password only when the name, question and answer all match a Pellenex_User row, with
 * every text value quoted by SqlText.
 */
using System;

namespace Pellenex.DAL
{
	public sealed	class UserGetPassDAL
	{
		public static bool Update(Pellenex.Model.UserInfo user)
		{
			bool Flag=false;
			using(DataBase db=new DataBase())
			{
				object id=db.ExecuteScalar("Select ID From Pellenex_User Where User_Name='"+SqlText(user.Name)+"' And User_Question='"+SqlText(user.Question)+"' And User_Answer='"+SqlText(user.Answer)+"'");
				// A null, DBNull or zero ID counts as no match, and Update then returns false.
				if(id!=null && id!=DBNull.Value && id.ToString()!="0")
				{
					db.ExecuteNonQuery("Update Pellenex_User Set User_Pass='"+SqlText(user.Pass)+"' Where ID="+id.ToString());
					Flag=true;
				}
			}
			return Flag;
		}

		private static string SqlText(string value)
		{
			return value==null?string.Empty:value.Replace("'","''");
		}
	}
}
