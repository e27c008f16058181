using System.Data;
using System.Data.SqlClient;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// A connection to one SQL Server database and the running of its stored procedures.
	/// DBMS names the provider that an OLE DB client would use; SqlClient needs none.
	/// </summary>
	public class DBObject
	{
		public string DBMS = "";
		public string Server = "";
		public string Database = "";
		public string UID = "";
		public string PWD = "";
		public string ApplicationName = "";
		/// <summary>
		/// Extra connection string settings, appended as given.
		/// </summary>
		public string DBParam = "";
		private SqlConnection oConnection;

		public void DBConnect()
		{
			oConnection = new SqlConnection("Data Source=" + Server + ";Initial Catalog=" + Database + ";user id=" + UID +
				";password=" + PWD + ";Application Name=" + ApplicationName + ";" + DBParam);
			oConnection.Open();
		}

		public DataSet DBExecuteProc(string strProcedureName, SqlParameter[] oSqlParameter)
		{
			SqlCommand oCommand = new SqlCommand(strProcedureName, oConnection);
			oCommand.CommandType = CommandType.StoredProcedure;
			if (oSqlParameter != null)
				oCommand.Parameters.AddRange(oSqlParameter);
			DataSet oDS = new DataSet();
			new SqlDataAdapter(oCommand).Fill(oDS);
			oCommand.Parameters.Clear();
			return oDS;
		}

		public void DBDisconnect()
		{
			if (oConnection != null)
				oConnection.Close();
		}
	}
}
