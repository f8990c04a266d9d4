using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.WebService;
using Xunit;

namespace Tests.BackEnd
{
	/// <summary>
	/// A fresh repository under /tmp on the local Firebird server, opened by the back end as
	/// ServerLogic creates it (the database file and its schema come from Init), logged in.
	/// Creating a project falls short (emptied SQL in WDMBase.ProjectsAndDependencies.cs AddProject), so project 9001 with
	/// its root folder 9001 and folder 9002 is put in with SQL.
	/// </summary>
	public class BackEndRepository : IDisposable
	{
		public readonly string ConnectionString, File;
		public readonly ServerLogic Logic;

		public BackEndRepository()
		{
			File = Path.Combine(Path.GetTempPath(), "backend_" + Guid.NewGuid().ToString("N") + ".fdb");
			ConnectionString = "DataSource=localhost;Database=" + File + ";User=SYSDBA;Password=masterkey;Charset=UTF8";
			Logic = new ServerLogic(ConnectionString);
			Sql("INSERT INTO PROJECT (PROJECT_ID, NAME, SHORTNAME, ROOTFOLDER, DEFAULTLANGUAGE) VALUES (9001, 'Site', 'site', 9001, 1)");
			Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, PROJECT, DEFAULTLANGUAGE) VALUES (9001, NULL, 'Site_ROOT_', 'Site', 'F', 'F', 9001, 1)");
			Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, INDEXVALUE, PROJECT, DEFAULTLANGUAGE) VALUES (9002, 9001, 'news', 'news', 'F', 'F', 1, 9001, 1)");
			Sql("INSERT INTO PROJECTHASLANG (PROJECTHASLANG_ID, PROJECT_ID, LANGUAGE_ID) VALUES (9001, 9001, 1)");
			Logic.Login("Admin", "Admin");
		}

		internal IntraStudioWebService Service
		{
			get { return ServerLogic.FService; }
		}

		public object Sql(string sql)
		{
			using (FbConnection c = new FbConnection(ConnectionString))
			{
				c.Open();
				using (FbCommand cmd = new FbCommand(sql, c))
					return cmd.ExecuteScalar();
			}
		}

		public void Dispose()
		{
			FbConnection.ClearAllPools();
			FbConnection.DropDatabase(ConnectionString);
			// The backups the upgrade of the new repository made (DBChecker.CreateBackup).
			foreach (string backup in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(File) + ".*.fbk"))
				System.IO.File.Delete(backup);
		}
	}

	[CollectionDefinition("BackEnd")]
	public class BackEndCollection : ICollectionFixture<BackEndRepository> {}
}
