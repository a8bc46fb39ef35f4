using System;
using System.Text.RegularExpressions;
using Pellenex.Enum;

namespace Pellenex.Function
{
	/// <summary>
	/// UBB代码转换:论坛上传附件时写入的[img]、[file]标签
	/// </summary>
	public sealed class UBBCode
	{
		//标签内容是相对地址或http、https、ftp地址
		private const string Address = @"(?=\s*(?:https?:|ftp:|(?:[^:&\[]|&(?:quot|amp);)*[/?\[]))";

		public static string UBB(string Str)
		{
			string outputStr = string.Empty + Str;
			//标签内容放入属性: 引号编码; 只有相对地址和http、https、ftp地址转为连接
			outputStr = Regex.Replace(outputStr, @"\[(img|file)\](.+?)\[/\1\]", m => m.Value.Replace("\"", "&quot;"), RegexOptions.IgnoreCase);
			outputStr = Regex.Replace(outputStr, @"\[img\]" + Address + @"(.+?)\[/img\]", "<a href=\"$1\" target=\"_blank\"><img src=\"$1\" border=\"0\" alt=\"" + Language.NewWindow + "\"></a>", RegexOptions.IgnoreCase);
			outputStr = Regex.Replace(outputStr, @"\[file\]" + Address + @"(.+?)\[/file\]", "<a href=\"$1\" target=\"_blank\">" + Language.DownLoad + "</a>", RegexOptions.IgnoreCase);
			return outputStr;
		}
	}
}
