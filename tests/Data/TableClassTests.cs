/*
 * Checks the generated table and query classes against the database the Data collection shares,
 * built and seeded once by TestDatabase. Each test opens a DBConnection through DB.Open, works
 * through a table or query class, and checks the result with DB.Sql, which runs on a separate
 * autocommit connection. The language and session tests delete the rows they add. Folder 12 stays,
 * so the other tests must not depend on how many folders exist.
 */
using System;
using ADOPlus;
using ADOPlusGen;
using Xunit;

namespace Tests.Data
{
	/// <summary>
	/// The TestDatabase fixture is created once for the whole collection, so every test here sees
	/// the rows the others leave behind.
	/// </summary>
	[Collection("Data")]
	public class TableClassTests
	{
		readonly TestDatabase DB;
		public TableClassTests(TestDatabase db) { DB = db; }

		[Fact]
		public void TableClass_InsertsReadsAndUpdates_OnlyModifiedColumns()
		{
			using (DBConnection db = DB.Open())
			using (FOLDERTbl folders = new FOLDERTbl(db))
			{
				// Only the columns set here are written by Insert, so TITLE stays NULL and reads
				// back as DBNull.Value.
				FOLDERBase.Row row = new FOLDERBase.Row();
				row.FOLDER_ID = 12; row.PARENTFOLDER = 10; row.NAME = "new"; row.PROJECT = 9;
				folders.Insert(row);
				Assert.Equal(DBNull.Value, DB.Sql("SELECT TITLE FROM FOLDER WHERE FOLDER_ID = 12"));

				// The seed has folder 11 under folder 10, and the insert above adds 12. A sum of
				// 11 + 12 = 23 shows both rows came back.
				folders.SelectParentFolder(10);
				int found = 0;
				foreach (FOLDERBase.Row r in folders) found += r.FOLDER_ID;
				Assert.Equal(11 + 12, found);

				// A freshly read row starts unmodified. TITLE is then changed through another
				// connection after the read. Update must write only NAME, otherwise it would
				// overwrite TITLE with the stale value, and the check below would fail.
				FOLDERBase.Row read = FOLDERBase.RowByKey(db, 12);
				Assert.False(read.IsRowModified());
				DB.Sql("UPDATE FOLDER SET TITLE = 'set elsewhere' WHERE FOLDER_ID = 12");
				read.NAME = "renamed";
				folders.Update(read);
			}
			// Checked after the using block has disposed the connection and table, through
			// DB.Sql's own connection.
			Assert.Equal("renamed", DB.Sql("SELECT NAME FROM FOLDER WHERE FOLDER_ID = 12"));
			Assert.Equal("set elsewhere", DB.Sql("SELECT TITLE FROM FOLDER WHERE FOLDER_ID = 12"));
		}

		[Fact]
		public void LanguageTable_WritesUnderItsNames_AndReadsWhatTheStudioWrites()
		{
			using (DBConnection db = DB.Open())
			using (LANGUAGETbl languages = new LANGUAGETbl(db))
			{
				LANGUAGEBase.Row row = new LANGUAGEBase.Row();
				// The row properties ENGLISHNAME and NATIONALNAME map to the columns ENGLISH_NAME
				// and NATIVE_NAME; the SQL below reads the columns, joined with Firebird's ||
				// operator.
				row.LANGUAGE_ID = 30; row.ENGLISHNAME = "Dutch"; row.NATIONALNAME = "Nederlands"; row.ISOCODE = "NL";
				languages.Insert(row);
				Assert.Equal("Dutch|Nederlands", DB.Sql("SELECT ENGLISH_NAME || '|' || NATIVE_NAME FROM LANGUAGE WHERE LANGUAGE_ID = 30"));

				DB.Sql("UPDATE LANGUAGE SET NATIVE_NAME = 'Vlaams' WHERE LANGUAGE_ID = 30");
				LANGUAGEBase.Row read = LANGUAGEBase.RowByKey(db, 30);
				Assert.Equal("Vlaams", read.NATIONALNAME);
				read.ENGLISHNAME = "Flemish";
				languages.Update(read);
			}
			Assert.Equal("Flemish|Vlaams", DB.Sql("SELECT ENGLISH_NAME || '|' || NATIVE_NAME FROM LANGUAGE WHERE LANGUAGE_ID = 30"));
			// Removed so the other tests in the collection see only the seeded languages 1 and 2.
			DB.Sql("DELETE FROM LANGUAGE WHERE LANGUAGE_ID = 30");
		}

		class NoBadNames : FOLDERTbl
		{
			public NoBadNames(DBConnection db) : base(db) {}
			/// <summary>
			/// Validate runs inside Update; a throw from it stops the row from being written.
			/// </summary>
			public override void Validate(FOLDERBase.Row aRow)
			{
				if (aRow.NAME == "bad") EFailedRowValidation.e.Throw("bad name");
			}
		}

		[Fact]
		public void FailedValidation_ThrowsEFailedRowValidation_AndWritesNothing()
		{
			using (DBConnection db = DB.Open())
			using (NoBadNames folders = new NoBadNames(db))
			{
				FOLDERBase.Row row = folders.ByKey(11);
				row.NAME = "bad";
				EFailedRowValidation e = Assert.Throws<EFailedRowValidation>(() => folders.Update(row));
				// The message is the validation text, then the table name with the row key in
				// parentheses, each followed by a newline.
				Assert.Equal("bad name\nFOLDER (11)\n", e.Message);
			}
			// 'news' is the seeded name, so the rejected update changed nothing.
			Assert.Equal("news", DB.Sql("SELECT NAME FROM FOLDER WHERE FOLDER_ID = 11"));
		}

		[Fact]
		public void AsHashtable_ByARepeatedColumn_KeepsOneRow()
		{
			DB.Sql("INSERT INTO SESSION (SESSION_ID, USER_ID) VALUES ('first', 7)");
			DB.Sql("INSERT INTO SESSION (SESSION_ID, USER_ID) VALUES ('second', 7)");
			using (DBConnection db = DB.Open())
			using (SESSIONTbl sessions = new SESSIONTbl(db))
				Assert.Equal(7, ((SESSIONBase.Row)sessions.AsHashtable(SESSIONBase.ColIdx.USER_ID)[7]).USER_ID);
			DB.Sql("DELETE FROM SESSION");
		}

		[Fact]
		public void JoinQueries_Read()
		{
			using (DBConnection db = DB.Open())
			{
				using (DocDetailQry docs = new DocDetailQry(db))
				{
					// In the seed, doc 101 has a DEPLOYEDDOC row for target 5 and doc 100 has
					// none. With false the only row is 101 with its language 1 item 1010; with
					// true the first row is doc 100.
					docs.SelectProject(1, 5, false);
					DocDetailBase.Row deployed = docs.Read();
					Assert.Equal(101, deployed.DOC_ID);
					Assert.Equal(1010, deployed.DOCITEM_ID);
					Assert.Null(docs.Read());
					docs.SelectProject(1, 5, true);
					Assert.Equal(100, docs.Read().DOC_ID);
				}
				using (DocItemDetailQry items = new DocItemDetailQry(db))
				{
					// Item 1010 is locked by developer 2, whose seeded USERNAME fills LOCKEDBY
					// through the join.
					items.SelectDocItem(101, 1);
					DocItemDetailBase.Row item = items.Read();
					Assert.Equal(new object[] { 1010, 2, "joe", "B" }, new object[] { item.DOCITEM_ID, item.LOCKEDBYID, item.LOCKEDBY, item.TITLE });
					Assert.Null(items.Read());
				}
				// Read by doc key from the seeded DEPLOYEDDOC row: target 5, with MODIFIED read
				// back as a short.
				ModifiedDocBase.Row modified = ModifiedDocBase.RowByKey(db, 101);
				Assert.Equal(5, modified.DEPLOY_ID);
				Assert.Equal((short)1, modified.MODIFIED);
			}
		}
	}
}
