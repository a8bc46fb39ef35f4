// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
// Opens the SQLite file named by "Data Source" in the Jet connection string.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		private readonly string connStr;
		internal SqliteConnection Inner;

		public OleDbConnection(string connectionString)
		{
			connStr = connectionString;
		}

		public void Open()
		{
			string path = null;
			foreach (string part in connStr.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
					path = part.Substring(eq + 1).Trim();
			}
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				throw new FileNotFoundException("Could not find file '" + path + "'.", path);
			// Mono.Data.Sqlite runs "PRAGMA journal_mode=<Journal Mode>" on every Open (default Delete, which needs
			// the file to itself); WAL lets readers left open and writers on other connections go on together.
			// Default Timeout: seconds Mono.Data.Sqlite keeps retrying a statement while the database is busy.
			Inner = new SqliteConnection("Data Source=" + path + ";Journal Mode=WAL;Default Timeout=10");
			Inner.Open();
		}

		public void Close()
		{
			if (Inner != null) Inner.Close();
		}

		public void Dispose()
		{
			if (Inner != null) Inner.Dispose();
			Inner = null;
		}
	}
}
