/*
 * Wraps one OLE DB connection to a Jet database file and runs SQL text against it for the
 * application's web pages. The constructor opens the connection from the path in the DataBase app
 * setting. Every execute method then runs on that same open connection, so an instance must be
 * disposed to close it. The two paging methods build a Top-N SQL string from table, field,
 * condition and ordering arguments. They hand that string to ExecuteReader or ExecuteDataTable,
 * and readers and tables go back to the caller.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Data;

namespace Pellenex.DAL
{
	public class DataBase: IDisposable
	{
		/// <summary>
		/// Opened in the constructor and shared by every command until Dispose closes it.
		/// </summary>
		private OleDbConnection Conn;
		public DataBase()
		{
			try
			{
				// The app setting holds a site-relative path, and Server.MapPath turns it into a
				// physical file path for the Jet provider, so construction needs a current HTTP
				// context.
				string ConnStr="Provider = Microsoft.Jet.OLEDB.4.0;Data Source = "+System.Web.HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["DataBase"]);
				Conn = new OleDbConnection(ConnStr);
				Conn.Open();
			
			}
			catch(Exception)
			{
				// Any failure in building or opening the connection writes an error message and
				// ends the response, so the page stops here instead of the exception reaching the
				// caller.
				System.Web.HttpContext.Current .Response.Write("数据库连接失败,请检查web.config文件或者admin/web.config文件里的数据库连接字符串是否正确");
				System.Web.HttpContext.Current .Response.End ();
			}			
		}


		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// The flag is not read. Both Dispose paths close and dispose the connection, swallow any
		/// exception from that, then force a garbage collection.
		/// </summary>
		protected void Dispose(bool Diposing) 
		{
			try 
			{
				Conn.Close();
				Conn.Dispose();
			}
			catch{}
			GC.Collect();
		}


		public void ExecuteNonQuery(string CommandTxt)
		{
			using(OleDbCommand cmd = new OleDbCommand(CommandTxt,Conn))
			{
				cmd.ExecuteNonQuery();
			}
		}

		public void ExecuteNonQuery(string CommandTxt,params OleDbParameter[] Parms)
		{
			using(OleDbCommand cmd = new OleDbCommand(CommandTxt,Conn))
			{
				// OLE DB binds text-command parameters by position, so Parms must follow the order
				// of the ? placeholders in CommandTxt.
				AddParms(cmd,Parms);
				cmd.ExecuteNonQuery();
			}
		}


		public object ExecuteScalar(string CommandTxt)
		{
			using(OleDbCommand cmd = new OleDbCommand(CommandTxt,Conn))
			{
				return cmd.ExecuteScalar();
			}
		}

		public object ExecuteScalar(string CommandTxt,params OleDbParameter[] Parms)
		{
			using(OleDbCommand cmd = new OleDbCommand(CommandTxt,Conn))
			{
				AddParms(cmd,Parms);
				return cmd.ExecuteScalar();
			}
		}

		public OleDbDataReader ExecuteReader(string CommandTxt)
		{
			// Counts reader queries per session only when Session["QueryNum"] has already been
			// set. Without that key nothing is counted, and scalar, non-query and table calls are
			// never counted.
			if(System.Web.HttpContext.Current .Session["QueryNum"]!=null)
			{	
				System.Web.HttpContext.Current .Session["QueryNum"]=Convert .ToInt32(System.Web.HttpContext.Current .Session["QueryNum"])+1;
			}
            using(OleDbCommand cmd = new OleDbCommand(CommandTxt,Conn))
			{
                cmd.CommandType = CommandType.Text;
                return cmd.ExecuteReader();
			}
		}

		public OleDbDataReader ExecuteReader(string CommandTxt,params OleDbParameter[] Parms)
		{
			if(System.Web.HttpContext.Current .Session["QueryNum"]!=null)
			{	
				System.Web.HttpContext.Current .Session["QueryNum"]=Convert .ToInt32(System.Web.HttpContext.Current .Session["QueryNum"])+1;
			}
			using(OleDbCommand cmd = new OleDbCommand(CommandTxt,Conn))
			{
				cmd.CommandType = CommandType.Text;
				AddParms(cmd,Parms);
				return cmd.ExecuteReader();
			}
		}

		/// <summary>
		/// A null array adds no parameters, and a parameter whose Value is null is sent as an empty
		/// string. DBNull.Value is not null, so it passes through unchanged.
		/// </summary>
		private static void AddParms(OleDbCommand cmd,OleDbParameter[] Parms)
		{
			if(Parms==null) return;
			foreach(OleDbParameter p in Parms)
			{
				if(p.Value==null) p.Value=string.Empty;
				cmd.Parameters.Add(p);
			}
		}


		public DataTable ExecuteDataTable(string CommandTxt)
		{
            DataTable dt = new DataTable();
			using (OleDbDataAdapter da = new OleDbDataAdapter(CommandTxt,Conn))
			{
				da.Fill(dt);
			}
			return dt;
		}


		/// <summary>
		/// Page 1 is just Top pagesize. Later pages skip pagesize*(currentpage-1) rows by filtering
		/// past the boundary orderfield value of those rows. Example: pagesize 10, currentpage 3,
		/// Desc: the inner query takes the top 20 values, Min gives the 20th largest, and the outer
		/// Top 10 below it returns rows 21 to 30. This relies on orderfield values being distinct.
		/// </summary>
		public OleDbDataReader ExecuteReaderCommonProc(string tablename ,string fields ,string condition ,int pagesize ,int currentpage ,string orderfield,string ordertype)
		{
			string str="";
		// Any ordertype other than exactly "Desc" sorts ascending, using Max and > in place of Min
		// and <.
		if(ordertype=="Desc")
		{
			// "None" means no filter. Otherwise condition is inserted verbatim after the table
			// name and later followed by And, so it must be a whole Where clause.
			if(condition=="None")
			{
				if(currentpage==1)
				{
					str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" Order By "+orderfield+" Desc";
				}
				else
				{
					str="Select Top "+  pagesize.ToString() +" "+fields+" From "+ tablename+" Where "+ orderfield+"<(Select Min("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" Order By "+ orderfield+" Desc) Temp) Order By "+ orderfield+" Desc";
				}
			}
			else
			{
				if(currentpage==1)
				{
					str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" "+condition +" Order By "+orderfield+" Desc";
				}
				else
				{
					// The condition is repeated inside the subquery so the skipped rows are
					// counted within the filtered set.
					str="Select Top "+  pagesize.ToString()+" "+fields+" From "+ tablename+" "+condition +" And "+ orderfield+"<(Select Min("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" "+condition+" Order By "+ orderfield+" Desc) Temp) Order By "+ orderfield+" Desc";
				}
			}
		}
		else
		{
			if(condition=="None")
			{
				if(currentpage==1)
				{
					str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" Order By "+orderfield+" Asc";
				}
				else
				{
					str="Select Top "+  pagesize.ToString() +" "+fields+" From "+ tablename+" Where "+ orderfield+">(Select Max("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" Order By "+ orderfield+" Asc) Temp) Order By "+ orderfield+" Asc";
				}
			}
			else
			{
				if(currentpage==1)
				{
					str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" "+condition +" Order By "+orderfield+" Asc";
				}
				else
				{
					str="Select Top "+  pagesize.ToString()+" "+fields+" From "+ tablename+" "+condition +" And "+ orderfield+">(Select Max("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" "+condition+" Order By "+ orderfield+" Asc) Temp) Order By "+ orderfield+" Asc";
				}
			}
		}
		return ExecuteReader(str);
		}
		
		/// <summary>
		/// Builds the same SQL as ExecuteReaderCommonProc for every case, but fills and returns a
		/// DataTable, so no reader stays open on the connection.
		/// </summary>
		public DataTable ExecuteDataTableCommonProc(string tablename ,string fields ,string condition ,int pagesize ,int currentpage ,string orderfield,string ordertype)
		{
			string str="";
			if(ordertype=="Desc")
			{
				if(condition=="None")
				{
					if(currentpage==1)
					{
						str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" Order By "+orderfield+" Desc";
					}
					else
					{
						str="Select Top "+  pagesize.ToString() +" "+fields+" From "+ tablename+" Where "+ orderfield+"<(Select Min("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" Order By "+ orderfield+" Desc) Temp) Order By "+ orderfield+" Desc";
					}
				}
				else
				{
					if(currentpage==1)
					{
						str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" "+condition +" Order By "+orderfield+" Desc";
					}
					else
					{
						str="Select Top "+  pagesize.ToString()+" "+fields+" From "+ tablename+" "+condition +" And "+ orderfield+"<(Select Min("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" "+condition+" Order By "+ orderfield+" Desc) Temp) Order By "+ orderfield+" Desc";
					}
				}
			}
			else
			{
				if(condition=="None")
				{
					if(currentpage==1)
					{
						str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" Order By "+orderfield+" Asc";
					}
					else
					{
						str="Select Top "+  pagesize.ToString() +" "+fields+" From "+ tablename+" Where "+ orderfield+">(Select Max("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" Order By "+ orderfield+" Asc) Temp) Order By "+ orderfield+" Asc";
					}
				}
				else
				{
					if(currentpage==1)
					{
						str="Select Top "+ pagesize.ToString()+" "+fields +" From "+ tablename+" "+condition +" Order By "+orderfield+" Asc";
					}
					else
					{
						str="Select Top "+  pagesize.ToString()+" "+fields+" From "+ tablename+" "+condition +" And "+ orderfield+">(Select Max("+orderfield+") From (Select Top "+(pagesize*(currentpage-1)).ToString()+" "+ orderfield+" From "+ tablename+" "+condition+" Order By "+ orderfield+" Asc) Temp) Order By "+ orderfield+" Asc";
					}
				}
			}
			return ExecuteDataTable(str);
		}
	}
}
