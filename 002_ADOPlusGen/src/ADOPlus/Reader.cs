using System;
using System.Collections;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlus
{
	/// <summary>
	/// Reads the rows of one SELECT. The statement runs at the first Next (or foreach) after a
	/// Select/Close; once the rows are used up the reader stays at the end until the next
	/// Select/Close.
	/// </summary>
	public abstract class Reader : IDisposable, IEnumerable
	{
		protected DBConnection Connection;
		protected FbDataReader _Reader;
		protected object _CurrentRow;
		protected string _Where;
		protected string _Order;

		private FbCommand _Command;
		private bool _AtEnd;

		protected Reader(DBConnection aConnection)
		{
			Connection = aConnection;
		}

		public abstract string KeyFieldName { get; }
		protected abstract string FieldList { get; }
		protected abstract void CreateCurrentRow();
		public abstract ArrayList AsArrayList();

		/// <summary>The SELECT statement with the current _Where and _Order.</summary>
		protected abstract string SelectStatement();

		protected string WhereAndOrder()
		{
			string lSql = "";
			if (!string.IsNullOrEmpty(_Where)) lSql += " WHERE " + _Where;
			if (!string.IsNullOrEmpty(_Order)) lSql += " ORDER BY " + _Order;
			return lSql;
		}

		/// <summary>Moves to the next row; _CurrentRow is null at the end.</summary>
		protected void Next()
		{
			_CurrentRow = null;
			if (_AtEnd) return;
			if (_Reader == null)
			{
				_Command = Connection.PrepareQuery(SelectStatement());
				_Reader = _Command.ExecuteReader();
			}
			if (_Reader.Read())
				CreateCurrentRow();
			else
			{
				CloseReader();
				_AtEnd = true;
			}
		}

		private void CloseReader()
		{
			if (_Reader != null) { _Reader.Close(); _Reader = null; }
			if (_Command != null) { _Command.Dispose(); _Command = null; }
		}

		/// <summary>Ends the current query; the next read runs the SELECT again.</summary>
		public void Close()
		{
			CloseReader();
			_AtEnd = false;
			_CurrentRow = null;
		}

		public void SelectByKey(int aKeyValue)
		{
			Close();
			_Where = KeyFieldName + " = " + aKeyValue;
		}

		public IEnumerator GetEnumerator()
		{
			while (true)
			{
				Next();
				if (_CurrentRow == null) yield break;
				yield return _CurrentRow;
			}
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>Base of the typed rows of the generated readers.</summary>
		public class Row
		{
			public Row() {}
			public Row(int aColumnCount) {}
		}
	}

	/// <summary>Reads the columns FieldList of one table, EntityName.</summary>
	public abstract class TableReader : Reader
	{
		protected TableReader(DBConnection aConnection) : base(aConnection) {}

		public abstract string EntityName { get; }

		protected override string SelectStatement()
		{
			return "SELECT " + FieldList + " FROM \"" + EntityName + "\"" + WhereAndOrder();
		}
	}

	/// <summary>Reads the rows of a fixed SELECT (_SQL), to which _Where and _Order are added.</summary>
	public abstract class SQLReader : Reader
	{
		protected SQLReader(DBConnection aConnection) : base(aConnection) {}

		protected abstract string _SQL { get; }

		protected override string SelectStatement()
		{
			return _SQL + WhereAndOrder();
		}
	}
}
