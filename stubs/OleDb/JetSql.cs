// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
// Translates the Jet SQL the forum writes into SQLite SQL. Text inside '...' is left alone,
// except that a date-time written in the current culture becomes 'yyyy-MM-dd HH:mm:ss'.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		// Only date-times with a time part: the code always writes DateTime.ToString().
		private static readonly Regex DateLike = new Regex(@"^\d{1,4}[-/.]\d{1,2}[-/.]\d{1,4} \d{1,2}:\d{2}(:\d{2})?( ?[AaPp][Mm])?$");
		private static readonly Regex Top = new Regex(@"\G\s+top\s+(\d+)\b\s*", RegexOptions.IgnoreCase);
		private static readonly Regex EmptyArgs = new Regex(@"\G\s*\(\s*\)");
		private static readonly Regex AddPrimaryKey = new Regex(@"^\s*alter\s+table\s+\S+\s+add\s+primary\s+key\b", RegexOptions.IgnoreCase);
		private static readonly Regex CreateTable = new Regex(@"^\s*create\s+table\b", RegexOptions.IgnoreCase);

		// Null means: nothing to run (SQLite cannot add a primary key later; CREATE TABLE made it).
		public static string Translate(string sql)
		{
			if (AddPrimaryKey.IsMatch(sql)) return null;
			if (CreateTable.IsMatch(sql))
			{
				sql = Regex.Replace(sql, @"\b(\w+)\s+counter\b", "$1 INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
				sql = Regex.Replace(sql, @"\bnvarchar\s*\(\s*\d+\s*\)|\bntext\b", "TEXT COLLATE NOCASE", RegexOptions.IgnoreCase);
				sql = Regex.Replace(sql, @"\bint\b", "INTEGER", RegexOptions.IgnoreCase);
				return Regex.Replace(sql, @"\b(bit|datetime)\b", m => m.Value.ToUpperInvariant(), RegexOptions.IgnoreCase);
			}
			int n = 0;
			return Translate(sql, ref n);
		}

		private static string Translate(string sql, ref int n)
		{
			StringBuilder sb = new StringBuilder();
			Dictionary<int, string> limits = new Dictionary<int, string>(); // paren depth of a "Select Top N" -> N
			string limit;
			int depth = 0, i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '#')
				{
					int j = c == '#' ? sql.IndexOf('#', i + 1) : QuoteEnd(sql, i);
					if (j < 0) { sb.Append(sql, i, sql.Length - i); break; }
					string body = sql.Substring(i + 1, j - i - 1);
					string date = NormaliseDate(body);
					sb.Append('\'').Append(date ?? (c == '#' ? body.Replace("'", "''") : body)).Append('\'');
					i = j + 1;
				}
				else if (c == '?')
				{
					sb.Append("@p").Append(n++);
					i++;
				}
				else if (c == '(')
				{
					depth++;
					sb.Append(c);
					i++;
				}
				else if (c == ')')
				{
					if (limits.TryGetValue(depth, out limit)) { sb.Append(" LIMIT ").Append(limit); limits.Remove(depth); }
					depth--;
					sb.Append(c);
					i++;
				}
				else if (char.IsLetter(c) || c == '_')
				{
					int j = i;
					while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_')) j++;
					string word = sql.Substring(i, j - i);
					Match m;
					switch (i > 0 && sql[i - 1] == '.' ? "" : word.ToLowerInvariant())
					{
						case "select":
							m = Top.Match(sql, j);
							if (m.Success) { limits[depth] = m.Groups[1].Value; j += m.Length; word += " "; }
							break;
						case "true": word = "1"; break;
						case "false": word = "0"; break;
						case "lcase": word = "lower"; break;
						case "now":
							m = EmptyArgs.Match(sql, j);
							if (m.Success) { word = "datetime('now','localtime')"; j += m.Length; }
							break;
						case "datediff":
							int k = j;
							List<string> args = Args(sql, ref k);
							if (args != null && args.Count == 3 && args[0].Trim().ToLowerInvariant() == "'s'")
							{
								string from = Translate(args[1], ref n);
								word = "(CAST(strftime('%s'," + Translate(args[2], ref n) + ") AS INTEGER)-CAST(strftime('%s'," + from + ") AS INTEGER))";
								j = k;
							}
							break;
					}
					sb.Append(word);
					i = j;
				}
				else
				{
					sb.Append(c);
					i++;
				}
			}
			if (limits.TryGetValue(0, out limit)) sb.Append(" LIMIT ").Append(limit);
			return sb.ToString();
		}

		// Index of the quote closing the literal opened at i ('' is an escaped quote), or -1.
		private static int QuoteEnd(string sql, int i)
		{
			for (int j = i + 1; j < sql.Length; j++)
			{
				if (sql[j] != '\'') continue;
				if (j + 1 < sql.Length && sql[j + 1] == '\'') j++;
				else return j;
			}
			return -1;
		}

		// The comma-separated arguments of the call whose '(' follows position j; j moves past its ')'.
		private static List<string> Args(string sql, ref int j)
		{
			int k = j;
			while (k < sql.Length && char.IsWhiteSpace(sql[k])) k++;
			if (k >= sql.Length || sql[k] != '(') return null;
			List<string> args = new List<string>();
			int depth = 0, start = k + 1;
			for (k++; k < sql.Length; k++)
			{
				char c = sql[k];
				if (c == '\'') { k = QuoteEnd(sql, k); if (k < 0) return null; }
				else if (c == '(') depth++;
				else if (c == ')' && depth-- == 0) { args.Add(sql.Substring(start, k - start)); j = k + 1; return args; }
				else if (c == ',' && depth == 0) { args.Add(sql.Substring(start, k - start)); start = k + 1; }
			}
			return null;
		}

		// A culture-formatted date-time as 'yyyy-MM-dd HH:mm:ss' (what Mono.Data.Sqlite reads back and what sorts right), else null.
		internal static string NormaliseDate(string s)
		{
			DateTime d;
			if (!DateLike.IsMatch(s)) return null;
			if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			return null;
		}
	}
}
