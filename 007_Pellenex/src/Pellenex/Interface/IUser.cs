using System;
using Pellenex.Model;

namespace Pellenex.Interface
{
	/// <summary>
	/// 用户整合接口:论坛注册、修改、删除会员时调用被整合网站的实现(程序集PellenexUserClass)
	/// </summary>
	public interface IUser
	{
		void outAdd(UserInfo user);
		void outModify(UserInfo user);
		void outDel(string[] UserName);
	}
}
