/*
 * Redirects the current request to Error.aspx with the message and ends the response.
 */
using System.Web;

namespace Pellenex.DAL
{
	public sealed class ErrDAL
	{
		public static void Deal(string Msg)
		{
			HttpContext.Current.Response.Redirect("Error.aspx?Msg=" + Msg,true);
		}
	}
}
