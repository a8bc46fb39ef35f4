/*
 * Writes an RSS 2.0 feed of recent topics straight to the HTTP response as gb2312 XML. The channel
 * link is the directory of the current request URL. Each item comes from a TopicInfo returned by
 * RssDAL.ReadNewTopicList, with its text fields escaped by hand.
 */
using System.Collections;
using Pellenex.DAL;
using Pellenex.Function;
using System.Text;
using System.Web;
using Pellenex.Model;

namespace Pellenex.BLL
{
	/// <summary>
	/// Summary description for RssBLL.
	/// </summary>
	public sealed class RssBLL
	{
		public RssBLL()
		{

		}

		public static void Display()
		{
			string homepage;
			homepage = HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Path);
			// Cuts the page name off the path, so ".../bbs/Rss.aspx" becomes ".../bbs". The result
			// is then XML-escaped for use as element text.
			homepage = System.Security.SecurityElement.Escape(homepage.Substring(0, homepage.LastIndexOf("/")));
			HttpContext.Current.Response.ContentType = "application/xml";
			HttpContext.Current.Response.ContentEncoding = Encoding.GetEncoding("gb2312");
			StringBuilder content=new StringBuilder();
			content.Append("<?xml version='1.0' encoding='gb2312'?>\n");
			content.Append("<rss version='2.0'>\n");
			content.Append("\t<channel>\n");
			content.Append("\t\t<title>"+Forum.BbsName+" 最新发表的 20 个主题</title>\n");
			content.Append("\t\t<link>"+ homepage +"</link>\n");
			content.Append("\t\t<description>"+Forum.BbsName+" 最新发表的 20 个主题</description>\n");
			content.Append("\t\t<copyright>http://www.forum.example/</copyright>\n");
			content.Append("\t\t<language>zh-cn</language>\n");
			ArrayList arrNew=RssDAL.ReadNewTopicList();
			foreach (TopicInfo topic in arrNew)
			{
				content.Append("\t\t<item>\n");
				// "&" is replaced first so the "&lt;" and "&gt;" added afterwards are not escaped
				// twice. Double quotes are dropped rather than encoded.
				content.Append("\t\t\t<title>" + Filter.ReCode(topic.Title).Replace("&", "&amp;").Replace("\"", "").Replace("<", "&lt;").Replace(">", "&gt;") + "</title>\n");
				content.Append("\t\t\t<pubDate>"+topic.AddTime.ToString()+"</pubDate>\n");
				content.Append("\t\t\t<author>"+Filter.ReCode(topic.AddUser).Replace("&", "&amp;").Replace("\"", "").Replace("<", "&lt;").Replace(">", "&gt;")+"</author>\n");
				content.Append("\t\t\t<description>" + Filter.ReCode(topic.Content).Replace("&", "&amp;").Replace("\"", "").Replace("<", "&lt;").Replace(">", "&gt;") + "</description>\n");
				// The query-string separator is written as "&amp;" because the link sits inside
				// XML text.
				content.Append("\t\t\t<link>"+homepage+"/Topic.aspx?BoardID="+topic.BoardID.ToString()+"&amp;TopicID="+topic.ID.ToString()+"</link>\n");
				content.Append("\t\t</item>\n");
				
			}
			content.Append("\t</channel>\n");
			content.Append("</rss>\n");
			HttpContext.Current.Response.Write(content.ToString());
		}
	}
}
