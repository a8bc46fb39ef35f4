using System.Data;
using Pellenex.Model;
using Pellenex.DAL;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 路径模板
	/// </summary>
	public class AdminModelTransferBLL
	{
		/// <summary>
		/// 添加与修改路径模板
		/// </summary>
		/// <param name="model"></param>
		public void AddModel(ModelInfo model)
		{
			// Each call gets its own DataBase, which is disposed when the using block ends.
			using (DataBase data = new DataBase())
			{
                new AdminModelTransferDAL().AddModel(model, data);
				// The alert runs inside the using block, so it fires before the connection is
				// disposed.
				Script.Alert("操作成功");
			}
		}

		/// <summary>
		/// 读取一个路径模板
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public ModelInfo ReadModel(int ID)
		{
			using (DataBase data = new DataBase())
			{
                // Returning inside using still disposes the connection, so the returned model must
                // not depend on it.
                return new AdminModelTransferDAL().ReadModel(ID, data);
			}
		}

		/// <summary>
		/// 读取路径模板列表
		/// </summary>
		/// <returns></returns>
		public DataTable ReadModelList()
		{
			using (DataBase data = new DataBase())
			{
                return new AdminModelTransferDAL().ReadModelList(data);
			}
		}
	}
}
