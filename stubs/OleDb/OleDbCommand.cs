// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
// Each call translates the Jet SQL (JetSql) and runs it on a fresh SqliteCommand;
// a reader owns its SqliteCommand, so disposing this command leaves open readers alone.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbCommand : IDisposable
	{
		private readonly string text;
		private readonly OleDbConnection conn;
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			text = cmdText;
			conn = connection;
		}

		public CommandType CommandType { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		// Null when the statement is a no-op in SQLite (ALTER TABLE ... ADD PRIMARY KEY).
		internal SqliteCommand Build()
		{
			string sql = JetSql.Translate(text);
			if (sql == null) return null;
			SqliteCommand cmd = new SqliteCommand(sql, conn.Inner);
			for (int i = 0; i < parameters.List.Count; i++)
			{
				object v = parameters.List[i].Value;
				string s = v as string;
				if (s != null) v = JetSql.NormaliseDate(s) ?? s;
				cmd.Parameters.Add(new SqliteParameter("@p" + i, v ?? DBNull.Value));
			}
			return cmd;
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Build())
			{
				return cmd == null ? 0 : cmd.ExecuteNonQuery();
			}
		}

		// Like OleDb: null when there is no row, DBNull.Value when the value is NULL.
		public object ExecuteScalar()
		{
			using (SqliteCommand cmd = Build())
			{
				return cmd.ExecuteScalar();
			}
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand cmd = Build();
			return new OleDbDataReader(cmd, cmd.ExecuteReader());
		}

		public void Dispose()
		{
		}
	}
}
