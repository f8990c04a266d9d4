using System;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlus
{
	/// <summary>
	/// One open Firebird connection. Commands made by PrepareQuery join the Transaction that is
	/// open on this connection, if any; without one Firebird runs each command on its own.
	/// </summary>
	public class DBConnection : IDisposable
	{
		/// <summary>A full FirebirdClient connection string, set once by the program.</summary>
		public static string ConnectionString;

		private FbConnection _Connection;
		private FbTransaction _Transaction;

		public DBConnection()
		{
			_Connection = new FbConnection(ConnectionString);
			_Connection.Open();
		}

		/// <summary>
		/// The generated statements quote names with back-quotes, which Firebird does not accept;
		/// they become double quotes here.
		/// </summary>
		public FbCommand PrepareQuery(string aSql)
		{
			return new FbCommand(aSql.Replace('`', '"'), _Connection, _Transaction);
		}

		/// <summary>Runs a statement that must affect exactly aExpectedRows rows.</summary>
		public void Execute(FbCommand aCommand, int aExpectedRows)
		{
			int lRows = aCommand.ExecuteNonQuery();
			Torrerix.Core.exception.e.IfTrue(lRows != aExpectedRows,
				"Expected " + aExpectedRows + " row(s) to be affected, got " + lRows + ":\n" + aCommand.CommandText);
		}

		internal FbTransaction BeginTransaction()
		{
			Torrerix.Core.exception.e.IfTrue(_Transaction != null, "A transaction is already open on this connection.");
			_Transaction = _Connection.BeginTransaction();
			return _Transaction;
		}

		internal void EndTransaction(FbTransaction aTransaction)
		{
			if (_Transaction == aTransaction) _Transaction = null;
		}

		public void Dispose()
		{
			if (_Transaction != null)
			{
				_Transaction.Rollback();
				_Transaction = null;
			}
			_Connection.Dispose();
		}
	}
}
