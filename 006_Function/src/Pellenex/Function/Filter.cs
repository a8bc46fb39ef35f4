/*
 * Static string filters. SafeCode escapes markup outright. HtmlCode keeps HTML but splits listed
 * keywords, event attributes and script protocols with span tags, and strips some style
 * properties. ModelCode only swaps characters. All three replace the ASCII comma and apostrophe
 * with full-width forms, and ReCode and EditReCode turn them back. A null argument becomes an
 * empty string, which is returned unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace Pellenex.Function 
{
	public sealed class Filter
	{
		/// <summary>
		/// 对字符串进行安全字符转换
		/// </summary>
		/// <param name="Str">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string SafeCode(string Str)
		{
			// Concatenating with string.Empty turns a null argument into an empty string, so the
			// check below and the return never see null.
			string outputStr = string.Empty + Str;
			if(outputStr != string.Empty)
			{
				// Literal angle brackets are replaced here, so none remain in the result. HtmlCode
				// instead converts only the already-escaped forms.
				outputStr = outputStr.Replace("<","&lt");
				outputStr = outputStr.Replace(">","&gt");
				// ReCode and EditReCode map the full-width comma and apostrophe back to ASCII.
				outputStr = outputStr.Replace(",","，");
                outputStr = outputStr.Replace("'", "＇");
				outputStr = outputStr.Replace("\"","&quot;");
				outputStr = KillJapan(outputStr);
			}
			return outputStr;
		}

		/// <summary>
		/// 对用Html代码用户输入内容进行过滤
		/// </summary>
		/// <param name="Str">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string HtmlCode(string Str)
		{
			string outputStr = string.Empty + Str;
			if(outputStr != string.Empty)
			{
				// Escaped brackets become full-width ＜ and ＞, which ReCode turns back into &lt;
				// and &gt;. Literal < and > are left alone, so the markup itself is kept.
				outputStr = outputStr.Replace("&lt;","＜");
				outputStr = outputStr.Replace("&gt;","＞");
				outputStr = outputStr.Replace(",","，");
                outputStr = outputStr.Replace("'", "＇");
				string[] arrStyle = "position|left|top".Split('|');
				foreach(string str in arrStyle)
				{
					// For each listed property, the text from " style=" up to the property is kept
					// as $1, and the property with its value is dropped. For example, '
					// style="position: absolute; color:red"' becomes ' style="color:red"'.
					regex(ref outputStr,@"( style[\s]*=[\s\S]*?)" + str + @"[\s]*:[\s]*\w+[\s;]*","$1");  
				}
				string[] arrKeyword = "<script|cookie|alert|applet|meta|object|embed|iframe|frameset|update|delete|drop".Split('|');
				foreach(string str in arrKeyword)
				{
					// Matching ignores case, but the replacement is built from the list entry. For
					// example, "<SCRIPT" becomes "<span><</span>script" and "Alert" becomes
					// "<span>a</span>lert".
					regex(ref outputStr,str,"<span>" + str.Substring(0,1) + "</span>" + str.Substring(1));  
				}
				//事件属性(onclick=...)与脚本协议(javascript:、vbscript:)同样拆开
				regex(ref outputStr,@"([\s/""])(o)(n\w+[\s]*=)","$1<span>$2</span>$3");
				// For example, "javascript:" becomes "java<span>s</span>cript:". The : or & must
				// follow, so a plain word "script" is left alone.
				regex(ref outputStr,@"(s)(cript[\s]*[:&])","<span>$1</span>$2");
				outputStr = KillJapan(outputStr);
			}
			return outputStr;
		}


		/// <summary>
		/// 对外部程序提交内容进行过滤
		/// </summary>
		/// <param name="Str">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string ModelCode(string Str)
		{
			string outputStr = string.Empty + Str;
			if(outputStr != string.Empty)
			{
                outputStr = outputStr.Replace(",", "，");
                outputStr = outputStr.Replace("'", "＇");
			}
			return outputStr;
		}

		/// <summary>
		/// 对提交的内容进行编码转换
		/// </summary>
		/// <param name="Str">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string ReCode(string Str)
		{
			string outputStr = string.Empty + Str;
			if(outputStr != string.Empty)
			{
				// Reverses the full-width substitutions, including ；, to their ASCII or entity
				// forms.
				outputStr = outputStr.Replace("＜","&lt;");
				outputStr = outputStr.Replace("＞","&gt;");
				outputStr = outputStr.Replace("，",",");
                outputStr = outputStr.Replace("＇", "'");
                outputStr = outputStr.Replace("；", ";");

				#region 为了兼容旧版特意改过来
				// Placeholder tokens are mapped to the same characters and entities.
				outputStr = outputStr.Replace("&def",",");
				outputStr = outputStr.Replace("&dot","'");
				outputStr = outputStr.Replace("&dec",";");
				outputStr = outputStr.Replace("|dxlt","&lt;");
				outputStr = outputStr.Replace("|dxgt","&gt;");
				#endregion
			}
			return outputStr;
		}

		/// <summary>
		/// 在编辑状态时转换
		/// </summary>
		/// <param name="Str">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string EditReCode(string Str)
		{
			string outputStr = string.Empty + Str;
			if(outputStr != string.Empty)
			{
				outputStr = outputStr.Replace("，",",");
				outputStr = outputStr.Replace("＇","'");
				// Double quotes become &quot;, so the text can sit inside a double-quoted HTML
				// attribute value.
				outputStr = outputStr.Replace("\"","&quot;");
			}
			return outputStr;
		}
		/// <summary>
		/// Builds a new case-insensitive Regex on each call and writes the result of replacing
		/// every match back through the ref parameter.
		/// </summary>
		private static void regex(ref string html,string pattern , string replacement)
		{   
			Regex reg=new Regex(pattern,RegexOptions.IgnoreCase);   
			html=reg.Replace(html,replacement);   
		}
		/// <summary>
		/// Each listed katakana character is replaced by a numeric character reference, one Replace
		/// pass per character.
		/// </summary>
		private static string KillJapan(string Content)
		{
			Content = Content.Replace(new string(new char[] {'ガ'}),"&#12460;");
			Content = Content.Replace(new string(new char[] {'ギ'}),"&#12462;");
			Content = Content.Replace(new string(new char[] {'ア'}),"&#12450;");
			Content = Content.Replace(new string(new char[] {'ゲ'}),"&#12466;");
			Content = Content.Replace(new string(new char[] {'ゴ'}),"&#12468;");
			Content = Content.Replace(new string(new char[] {'ザ'}),"&#12470;");
			Content = Content.Replace(new string(new char[] {'ジ'}),"&#12472;");
			Content = Content.Replace(new string(new char[] {'ズ'}),"&#12474;");
			Content = Content.Replace(new string(new char[] {'ゼ'}),"&#12476;");
			Content = Content.Replace(new string(new char[] {'ゾ'}),"&#12478;");
			Content = Content.Replace(new string(new char[] {'ダ'}),"&#12480;");
			Content = Content.Replace(new string(new char[] {'ヂ'}),"&#12482;");
			Content = Content.Replace(new string(new char[] {'ヅ'}),"&#12485;");
			Content = Content.Replace(new string(new char[] {'デ'}),"&#12487;");
			Content = Content.Replace(new string(new char[] {'ド'}),"&#12489;");
			Content = Content.Replace(new string(new char[] {'バ'}),"&#12496;");
			Content = Content.Replace(new string(new char[] {'パ'}),"&#12497;");
			Content = Content.Replace(new string(new char[] {'ビ'}),"&#12499;");
			Content = Content.Replace(new string(new char[] {'ピ'}),"&#12500;");
			Content = Content.Replace(new string(new char[] {'ブ'}),"&#12502;");
			Content = Content.Replace(new string(new char[] {'ブ'}),"&#12502;");
			Content = Content.Replace(new string(new char[] {'プ'}),"&#12503;");
			Content = Content.Replace(new string(new char[] {'ベ'}),"&#12505;");
			Content = Content.Replace(new string(new char[] {'ペ'}),"&#12506;");
			Content = Content.Replace(new string(new char[] {'ボ'}),"&#12508;");
			Content = Content.Replace(new string(new char[] {'ポ'}),"&#12509;");
			Content = Content.Replace(new string(new char[] {'ヴ'}),"&#12532;");
			return Content;
		}
	}
}
