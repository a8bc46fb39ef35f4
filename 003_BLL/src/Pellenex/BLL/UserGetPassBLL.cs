/*
 * Resets a password through UserGetPassDAL.Update. A false result raises an error alert; otherwise
 * a success alert sends the user to the login page.
 */
using Pellenex.DAL;
using Pellenex.Enum;
using Pellenex.Model;
using Pellenex.Function;

namespace Pellenex.BLL
{
	/// <summary>
	/// 找回密码相关操作类
	/// </summary>
	public sealed class UserGetPassBLL
	{
		/// <summary>
		/// 重设用户密码
		/// </summary>
		public static void Update(UserInfo user)
		{
			if(!UserGetPassDAL.Update(user))
			{
                Script.Alert("参数错误");
                return;
			}   
			Script.Alert("修改成功","User_Login.aspx");
		}
	}
}
