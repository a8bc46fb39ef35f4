using System.Web;

namespace Pellenex.Function 
{
	public sealed class Script
	{
		/// <summary>
		/// 弹出提示框 历史回退
		/// </summary>
		/// <param name="Msg">提示语句</param>
		public static void Alert(string Msg)
		{
			// Msg is JavaScript-encoded so it stays inside the single-quoted literal.
			HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(Msg) + "');history.back(-1)</script>");
			// Ends the response, so nothing after this call in the page runs.
			HttpContext.Current.Response.End();
		}

		/// <summary>
		/// 弹出提示框 打开URL
		/// </summary>
		/// <param name="Msg">提示语句</param>
		/// <param name="URL">打开的连接</param>
		public static void Alert(string Msg,string URL)
		{
			HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(Msg) + "');window.location.href='" + HttpUtility.JavaScriptStringEncode(URL) + "'</script>");
			HttpContext.Current.Response.End();
		}

		/// <summary>
		/// 转向
		/// </summary>
		/// <param name="URL">转向页面地址</param>
		public static void Redirect(string URL)
		{
			HttpContext.Current.Response.Redirect(URL,true);
		}
	}
}
