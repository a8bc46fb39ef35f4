// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
using System.Collections.Generic;

namespace System.Data.OleDb
{
	public class OleDbParameterCollection
	{
		internal readonly List<OleDbParameter> List = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter p)
		{
			List.Add(p);
			return p;
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}
	}
}
