// Stand-in for Jet/OleDb: hands on to SQLite through Mono.Data.Sqlite.
// Jet ignores parameter names: values are bound to the '?' markers in order.
namespace System.Data.OleDb
{
	public class OleDbParameter
	{
		public object Value { get; set; }

		public OleDbParameter(string name, object value)
		{
			Value = value;
		}
	}
}
