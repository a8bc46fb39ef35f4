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
		public static string UBB(string Str)
		{
			string outputStr = string.Empty + Str;
			outputStr = Regex.Replace(outputStr, @"\[img\](.+?)\[/img\]", "<a href=\"$1\" target=\"_blank\"><img src=\"$1\" border=\"0\" alt=\"" + Language.NewWindow + "\"></a>", RegexOptions.IgnoreCase);
			outputStr = Regex.Replace(outputStr, @"\[file\](.+?)\[/file\]", "<a href=\"$1\" target=\"_blank\">" + Language.DownLoad + "</a>", RegexOptions.IgnoreCase);
			return outputStr;
		}
	}
}
