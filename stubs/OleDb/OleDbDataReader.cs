// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
// Wraps a SqliteDataReader and converts SQLite's storage types to what the Jet types gave.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbDataReader : IDisposable
	{
		private SqliteCommand cmd;
		private SqliteDataReader dr;

		internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
		{
			cmd = command;
			dr = reader;
		}

		public bool Read()
		{
			return dr.Read();
		}

		// NULL comes back as DBNull.Value, as from OleDb.
		public object this[int i]
		{
			get { return dr.GetValue(i); }
		}

		public object this[string name]
		{
			get
			{
				for (int i = 0; i < dr.FieldCount; i++)
				{
					if (string.Equals(dr.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return dr.GetValue(i);
				}
				throw new IndexOutOfRangeException(name);
			}
		}

		// SQLite integers are Int64, Yes/No are 0/1 (or bool for BIT columns), dates DateTime or ISO text.
		public int GetInt32(int i)
		{
			return Convert.ToInt32(dr.GetValue(i));
		}

		public bool GetBoolean(int i)
		{
			return Convert.ToBoolean(dr.GetValue(i));
		}

		public DateTime GetDateTime(int i)
		{
			return Convert.ToDateTime(dr.GetValue(i));
		}

		public void Close()
		{
			if (dr != null) dr.Close();
			if (cmd != null) cmd.Dispose();
			dr = null;
			cmd = null;
		}

		public void Dispose()
		{
			Close();
		}
	}
}
