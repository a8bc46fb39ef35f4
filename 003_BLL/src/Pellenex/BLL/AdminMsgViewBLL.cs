using Pellenex.DAL;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 公告查看 让操作更DO
	/// </summary>
	public class AdminMsgViewBLL
	{
		/// <summary>
		/// 读取公告信息 让操作更DO
		/// </summary>
		/// <param name="ID">编号</param>
		public MessageInfo ReadMsgInfo(int ID)
		{
			using(DataBase data = new DataBase())
			{
				// The connection is disposed on return, so the result must not depend on it.
				return new AdminMsgViewDAL().ReadMsgInfo(ID,data);
			}
		}
	}
}
