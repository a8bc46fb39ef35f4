/*
 * Holds the settings for one paged query and passes them to DataBase and PageLead. A page sets the
 * table, fields, condition, order and page numbers, then calls ExecuteReader or ExecuteDataTable
 * to get the rows. GetPage builds the page-link HTML from the total row count, which is either
 * queried here or supplied by the caller.
 */
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace Pellenex.DAL
{
	/// <summary>
	/// 分页类。
	/// </summary>
	public class PagerClass
	{
		public PagerClass()
		{
		}

		public string TableName
		{
			set
			{
				_tablename=value;
			}
			get
			{
				return _tablename;
			}
		}

		public string Fields
		{
			set
			{
				_fields=value;
			}
			get
			{
				return _fields;
			}
		}

		public string Condition
		{
			set
			{
				_condition=value;
			}
			get
			{
				return _condition;
			}
		}
		public string OrderField
		{
			set
			{
				_orderfield=value;
			}
			get
			{
				return _orderfield;
			}
		}

		public string OrderType
		{
			set
			{
				_ordertype=value;
			}
			get
			{
				return _ordertype;
			}
		}

		public int PageSize
		{
			set
			{
				_pagesize=value;
			}
			get
			{
				return _pagesize;
			}
		}
		public int CurrentPage
		{
			set
			{
				// Values of zero or below are ignored, so the page keeps its last valid value,
				// which is 1 by default.
				if(value>0) _currentpage=value;
			}
			get
			{
				return _currentpage;
			}
		}

		public int SizePerPage
		{
			set
			{
				_sizeperpage=value;
			}
			get
			{
				return _sizeperpage;
			}
		}

		public string QueryString
		{
			set
			{
				_querystring=value;
			}
			get
			{
				return _querystring;
			}
		}

		public string StylePath
		{
			set
			{
				_stylepath=value;
			}
			get
			{
				return _stylepath;
			}
		}

		/// <summary>
		/// 得到Datareader
		/// </summary>
		/// <param name="db">数据库对象</param>
		public OleDbDataReader ExecuteReader(DataBase db)
		{
			return db.ExecuteReaderCommonProc(_tablename ,_fields ,_condition,_pagesize,_currentpage,_orderfield,_ordertype);
		}

        public DataTable ExecuteDataTable(DataBase db)
		{
			return db.ExecuteDataTableCommonProc(_tablename,_fields,_condition,_pagesize,_currentpage,_orderfield,_ordertype);
		}

		/// <summary>
		/// 得到分页码
		/// </summary>
		/// <param name="db">数据库对象</param>
		public string GetPage(DataBase db)
		{
			int Count=0;
			// Both an empty condition and "None" count as no filter here. Rows are counted with
			// Count of the order field, which skips rows where that field is null.
			if(_condition!=string.Empty && _condition!="None")
			{
				Count=PublicDAL.GetNum("Select Count("+ _orderfield +") From "+ _tablename +" "+ _condition +"",db);
			}
			else
			{
				Count=PublicDAL.GetNum("Select Count("+ _orderfield +") From "+ _tablename +"",db);
			}
			return Function.PageLead.GetPage(_querystring,Count,_pagesize,_currentpage,_sizeperpage,_stylepath);
		}

		/// <summary>
		/// 得到分页码
		/// </summary>
		/// <param name="Count">记录总数</param>
		public string GetPage(int Count)
		{
			return Function.PageLead.GetPage(_querystring,Count,_pagesize,_currentpage,_sizeperpage,_stylepath);
		}

		private string _tablename;
		private string _fields;
		/// <summary>
		/// Defaults used when the property is never set: no filter, descending order, page size 10
		/// and the first page.
		/// </summary>
		private string _condition="None";
		private string _orderfield;
		private string _ordertype="Desc";
		private int _pagesize=10;
		private int _currentpage=1;
		private int _sizeperpage=10;
		private string _querystring=string.Empty;
		private string _stylepath="css";
	}
}
