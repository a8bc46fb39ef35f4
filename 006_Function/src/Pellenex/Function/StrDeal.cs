/*
 * Converts ID lists between the pipe form "|1|2|3|" and the comma form "1,2,3"; MakeID and
 * PrepareID reverse each other.
 */
using System;

namespace Pellenex.Function 
{
	public sealed class StrDeal
	{
		public StrDeal(){}

		/// <summary>
		/// 转换一般的||的id数字
		/// </summary>
		/// <param name="FromID">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string MakeID(string FromID)
		{
			string ResIDs = FromID;
			// Blank input is returned unchanged, and null throws at Trim.
			if(ResIDs.Trim() != string.Empty)
			{
				if(ResIDs.Substring(0,1) == "|") ResIDs = ResIDs.Substring(1);
				if(ResIDs.EndsWith("|")) ResIDs = ResIDs.Substring(0,ResIDs.Length - 1);
				ResIDs = ResIDs.Replace("|",",");
			}
			return ResIDs;
		}

		/// <summary>
		/// 转换一般的,的ID数字
		/// </summary>
		/// <param name="FromID">欲处理的字符串</param>
		/// <returns>string</returns>
		public static string PrepareID(string FromID)
		{
			string ResIDs = FromID;
			if(ResIDs.Trim() != string.Empty)
			{
				ResIDs = ResIDs.Replace(",","|");
				ResIDs = "|" + ResIDs + "|";
			}
			return ResIDs;
		}

	}
}
