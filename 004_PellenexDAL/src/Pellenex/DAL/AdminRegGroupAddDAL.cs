/*
 * Saves user groups in Pellenex_Group and keeps their per-board rows in Pellenex_Permision in
 * step. Add inserts a new group or updates an existing one, writes the group's name and power into
 * its permission rows, and then calls PublicDAL.Refresh_BoardPower. ReadGroupInfo loads a group
 * back for editing.
 */
namespace Pellenex.DAL
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using Pellenex.Model;
	using Pellenex.Function;

	/// <summary>
	/// Summary description for AdminRegGroupAddDAL.
	/// </summary>
	public class AdminRegGroupAddDAL
	{
		public AdminRegGroupAddDAL()
		{
		}

		public void Add(GroupInfo group,DataBase db)
		{
			string SqlQuery=string.Empty;
			// ID 0 marks a new group, and its Order, set on the caller's object, places it after
			// every existing group; an update leaves type and order unchanged.
			if(group.ID==0)
			{
				group.Order=GetOrder(db);
				SqlQuery="Insert Into Pellenex_Group (Group_Name,Group_Power,Group_Type,Group_Order,Group_Point,Group_Color) ";
				SqlQuery+="Values ('"+SafeStr(group.Name)+"','"+SafeStr(group.Power)+"',"+group.Type+","+group.Order+","+group.Point+",'"+SafeStr(group.Color)+"')";				
			}
			else
			{
				SqlQuery="Update Pellenex_Group Set Group_Name='"+SafeStr(group.Name)+"',Group_Power='"+SafeStr(group.Power)+"',Group_Point="+group.Point+",Group_Color='"+SafeStr(group.Color)+"' Where ID="+group.ID;
			}
			db.ExecuteNonQuery(SqlQuery);

			if(group.ID==0)
			{
				// The new ID is looked up by name and order and written back to the caller's
				// group. One type 1 permission row is then added for each board, so boards 2 and 5
				// give two rows.
				group.ID=Convert.ToInt32(db.ExecuteScalar("Select ID From Pellenex_Group Where Group_Name='"+SafeStr(group.Name)+"' And Group_Order="+group.Order));
				string BoardStr=string.Empty;
				OleDbDataReader dr=db.ExecuteReader("Select ID From Pellenex_Board");
				using(dr)
				{
					while(dr.Read())
					{
						if(BoardStr==string.Empty)
							BoardStr+=dr[0].ToString();
						else
							BoardStr+=","+dr[0].ToString();
					}
				}
				if(BoardStr.Trim()!=string.Empty)
				{
					string[] BoardID=BoardStr.Split(',');
					foreach(string bStr in BoardID)
					{                        
						db.ExecuteNonQuery("Insert Into Pellenex_Permision (Permision_BoardID,Permision_GroupID,Permision_GroupName,Permision_Power,Permision_GroupType,Permision_Type) Values ("+bStr+","+group.ID+",'"+SafeStr(group.Name)+"','"+SafeStr(group.Power)+"',"+group.Type+",1)");
					}
				}
			}
			else
			{
				// For an existing group only name and power are copied into its type 1 permission
				// rows; point and color are not.
				db.ExecuteNonQuery("Update Pellenex_Permision Set Permision_GroupName='"+SafeStr(group.Name)+"',Permision_Power='"+SafeStr(group.Power)+"' Where Permision_GroupID="+group.ID+" And Permision_Type=1");
			}
			PublicDAL.Refresh_BoardPower();
		}

		private int GetOrder(DataBase db)
		{
			// Max returns DBNull when the table is empty, which gives order 1; a largest order of
			// 4 gives 5.
			object objOrder=db.ExecuteScalar("Select Max(Group_Order) From Pellenex_Group");
			int intOrder=1;
			if(objOrder!=System.DBNull.Value)
			{
				intOrder=Convert.ToInt32(objOrder)+1;
			}
			return intOrder;
		}

		public GroupInfo ReadGroupInfo(int ID,DataBase db)
		{
			GroupInfo group=new GroupInfo();
			string SqlQuery="Select ID,Group_Name,Group_Power,Group_Type,Group_Point,Group_Color From Pellenex_Group Where ID="+ID;
			OleDbDataReader dr=db.ExecuteReader(SqlQuery);
			using(dr)
			{
				// Columns 0, 3 and 4 are read with GetInt32, so they must hold integers. If no row
				// is found, the GroupInfo keeps its default values.
				if(dr.Read())
				{
					group.ID=dr.GetInt32(0);
					group.Name=dr[1].ToString();
					group.Power=dr[2].ToString();
					group.Type=dr.GetInt32(3);
					group.Point=dr.GetInt32(4);
					group.Color = dr[5].ToString();
				}
			}
			return group;
		}

		private static string SafeStr(string Value)
		{
			if(Value==null)
				return null;
			return Value.Replace("'","''");
		}
	}
}
