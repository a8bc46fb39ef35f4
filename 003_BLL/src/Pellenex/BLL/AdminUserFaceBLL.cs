using System.Data;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// Face头像管理
	/// </summary>
	public class AdminUserFaceBLL
    {
        /// <summary>
        /// 删除用户头像
        /// </summary>
        /// <param name="DelID">编号</param>
        public void DelUserFace(string DelID)
        {
            using(DataBase data = new DataBase())
            {
				new AdminUserFaceDAL().DelUserFace(DelID,data);
            }
			Script.Alert("删除成功","Admin_UserFace.aspx");
        }

		/// <summary>
		/// 上移头像
		/// </summary>
		/// <param name="ID">头像编号</param>
		/// <param name="OrderID">排序编号</param>
		public void MoveUpFace(int ID,int OrderID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserFaceDAL().MoveUpFace(ID, OrderID, data);
			}
			Script.Alert("上移成功","Admin_UserFace.aspx");
		}

		/// <summary>
		/// 下移头像
		/// </summary>
		/// <param name="ID">头像编号</param>
		/// <param name="OrderID">头像排序</param>
		public void MoveDownFace(int ID,int OrderID)
		{
			using(DataBase data = new DataBase())
			{
                new AdminUserFaceDAL().MoveDownFace(ID, OrderID, data);
			}
			Script.Alert("下移成功","Admin_UserFace.aspx");
		}

		/// <summary>
		/// 读取所有头像列表
		/// </summary>
		/// <param name="Page">页数</param>
		/// <param name="PageSize">分页量</param>
		/// <param name="SizePerPage">每页显示头像数量</param>
		/// <param name="OutString">分页输出</param>
		/// <returns>头像表</returns>
		public DataTable ReadFaceList(int Page,int PageSize,int SizePerPage,ref string OutString)
		{
			using(DataBase data = new DataBase())
			{
				return new AdminUserFaceDAL().ReadFaceList(Page,PageSize,SizePerPage,ref OutString,data);
			}
		}
	}
}
