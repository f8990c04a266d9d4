using System;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlus
{
	/// <summary>
	/// Begins a transaction on a DBConnection; the readers and statements of that connection run in
	/// it until Commit or Dispose. Disposing without Commit rolls back.
	/// </summary>
	public class Transaction : IDisposable
	{
		private DBConnection _DB;
		private FbTransaction _Transaction;
		private bool _Committed;

		public Transaction(DBConnection aDB)
		{
			_DB = aDB;
			_Transaction = aDB.BeginTransaction();
		}

		public void Commit()
		{
			_Transaction.Commit();
			_Committed = true;
			_DB.EndTransaction(_Transaction);
		}

		public void Dispose()
		{
			if (!_Committed)
				_Transaction.Rollback();
			_DB.EndTransaction(_Transaction);
			_Transaction.Dispose();
		}
	}
}
