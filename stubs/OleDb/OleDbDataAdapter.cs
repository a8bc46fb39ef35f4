// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbDataAdapter : IDisposable
	{
		private readonly OleDbCommand select;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			select = new OleDbCommand(selectCommandText, connection);
		}

		public int Fill(DataTable dataTable)
		{
			using (SqliteCommand cmd = select.Build())
			using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
			{
				return da.Fill(dataTable);
			}
		}

		public void Dispose()
		{
		}
	}
}
