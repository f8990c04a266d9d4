using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ADOPlus;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Tests.Data
{
	/// <summary>
	/// A database of its own for this test run, made from 007's schema.sql on the local Firebird
	/// server (SYSDBA/masterkey) under /tmp, filled with one small project, dropped at the end.
	/// </summary>
	public class TestDatabase : IDisposable
	{
		public readonly string ConnectionString;

		public TestDatabase()
		{
			string file = Path.Combine(Path.GetTempPath(), "datatest_" + Guid.NewGuid().ToString("N") + ".fdb");
			ConnectionString = "DataSource=localhost;Database=" + file + ";User=SYSDBA;Password=masterkey;Charset=UTF8";
			FbConnection.CreateDatabase(ConnectionString, 4096, true, false);
			foreach (string statement in Regex.Split(File.ReadAllText(SchemaPath()), @";[ \t]*\r?\n"))
				if (statement.Trim() != "") Sql(statement);
			// Project 1 (default language 1): root folder 10, folder 11 below it, document 100 (not
			// deployed to target 5) and 101 (deployed), items in languages 1 and 2; item 1000 is
			// locked by a developer id that has no row, 1010 by developer joe.
			Sql(@"INSERT INTO LANGUAGE (LANGUAGE_ID, ENGLISH_NAME, NATIVE_NAME, ISOCODE) VALUES (1, 'English', 'English', 'EN')");
			Sql(@"INSERT INTO LANGUAGE (LANGUAGE_ID, ENGLISH_NAME, NATIVE_NAME, ISOCODE) VALUES (2, 'German', 'Deutsch', 'DE')");
			Sql(@"INSERT INTO PROJECT (PROJECT_ID, NAME, ROOTFOLDER, DEFAULTLANGUAGE) VALUES (1, 'Site', 10, 1)");
			Sql(@"INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, DEFAULT_TEMPLATE, INHERITTEMPLATE, INDEXVALUE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, PROJECT, DEFAULTLANGUAGE)
			      VALUES (10, 0, 'root', 'Root', -1, 'F', 1, 'T', 'F', 1, 1)");
			Sql(@"INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, DEFAULT_TEMPLATE, INHERITTEMPLATE, INDEXVALUE, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, PROJECT, DEFAULTLANGUAGE)
			      VALUES (11, 10, 'news', 'News', 7, 'T', 2, 'T', 5, 1, 1)");
			Sql(@"INSERT INTO DOC (DOC_ID, FOLDER, NAME, UNIQUEREF, DOCUMENT_TYPE, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE)
			      VALUES (100, 11, 'a.html', 'R100', 1, 3, 1, 2, 'T', 'F', 4, 1)");
			Sql(@"INSERT INTO DOC (DOC_ID, FOLDER, NAME, UNIQUEREF, DOCUMENT_TYPE, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, ALWAYSDEPLOY, STYLESHEET, DEFAULTLANGUAGE)
			      VALUES (101, 11, 'b.html', 'R101', 2, 3, 1, 1, 'F', 'F', 4, 1)");
			Sql(@"INSERT INTO DOCITEM (DOCITEM_ID, DOC_ID, TITLE, MODIFIED, DATASIZE, LOCKEDBY, LANGUAGE, ISINSYNC, SUMMARY) VALUES (1000, 100, 'A', '2020-01-02 03:04:05', 10, 99, 1, 'T', 'sum A')");
			Sql(@"INSERT INTO DEVELOPER (DEVELOPER_ID, NAME, USERNAME) VALUES (2, 'Joe', 'joe')");
			Sql(@"INSERT INTO DOCITEM (DOCITEM_ID, DOC_ID, TITLE, MODIFIED, DATASIZE, LOCKEDBY, LANGUAGE, ISINSYNC) VALUES (1010, 101, 'B', '2020-01-02 03:04:05', 20, 2, 1, 'F')");
			Sql(@"INSERT INTO DOCITEM (DOCITEM_ID, DOC_ID, TITLE, MODIFIED, DATASIZE, LANGUAGE, ISINSYNC) VALUES (1011, 101, 'B de', '2020-01-02 03:04:05', 30, 2, 'T')");
			Sql(@"INSERT INTO DEPLOY (DEPLOY_ID, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE) VALUES (5, 1, 'Live', '1', 'http://localhost/')");
			Sql(@"INSERT INTO DEPLOYEDDOC (DEPLOYEDDOC_ID, DOC_ID, DEPLOY_ID, MODIFIED) VALUES (1, 101, 5, 1)");
		}

		static string SchemaPath([CallerFilePath] string here = "")
		{
			return Path.Combine(Path.GetDirectoryName(here), "..", "..", "007_TorrerixIntraWebStudio", "schema.sql");
		}

		/// <summary>Runs one statement on its own (autocommit); returns the first column of a query.</summary>
		public object Sql(string sql)
		{
			using (FbConnection c = new FbConnection(ConnectionString))
			{
				c.Open();
				using (FbCommand cmd = new FbCommand(sql, c))
					return cmd.ExecuteScalar();
			}
		}

		/// <summary>A DBConnection to this database, the way the back end opens one.</summary>
		public DBConnection Open()
		{
			DBConnection.ConnectionString = ConnectionString;
			return new DBConnection();
		}

		public void Dispose()
		{
			FbConnection.ClearAllPools();
			FbConnection.DropDatabase(ConnectionString);
		}
	}

	[CollectionDefinition("Data")]
	public class DataCollection : ICollectionFixture<TestDatabase> {}
}
