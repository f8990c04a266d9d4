using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Services;

namespace Torrerix.IntraWeb.Studio.DBCheck
{
	// Brings a repository database up to the schema the back end expects. The schema is
	// schema.sql, shipped inside the program; each of its statements is applied when the
	// object it creates is missing.
	internal class DBChecker
	{
		internal const int ExpectedDBVersion = 43;

		private static readonly Regex FCreate = new Regex(@"^\s*CREATE\s+(?:UNIQUE\s+|DESC(?:ENDING)?\s+|ASC(?:ENDING)?\s+)*(TABLE|GENERATOR|SEQUENCE|INDEX|TRIGGER)\s+""?(\w+)""?", RegexOptions.IgnoreCase);
		private static readonly Regex FAlterAdd = new Regex(@"^\s*ALTER\s+TABLE\s+""?(\w+)""?\s+ADD\s+(?:CONSTRAINT\s+)?""?(\w+)""?", RegexOptions.IgnoreCase);
		private static readonly Regex FInsert = new Regex(@"^\s*INSERT\s+INTO\s+""?(\w+)""?", RegexOptions.IgnoreCase);

		// The statements of schema.sql and then languages.sql, split at the semicolons that end a line.
		internal static string[] GetStatements()
		{
			string LText = "";
			foreach (string LName in new string[] { "schema.sql", "languages.sql" })
				using (Stream LStream = typeof(DBChecker).Assembly.GetManifestResourceStream(LName))
				using (StreamReader LReader = new StreamReader(LStream))
					LText += LReader.ReadToEnd() + "\n";

			ArrayList LResult = new ArrayList();
			foreach (string LPart in Regex.Split(LText, @";[ \t]*\r?\n"))
			{
				string LSql = Regex.Replace(LPart, @"^\s*--.*$", "", RegexOptions.Multiline).Trim().TrimEnd(';');
				if (LSql != "")
					LResult.Add(LSql);
			}
			return (string[])LResult.ToArray(typeof(string));
		}

		// Creates the database file of a new repository. It holds SYSTEMINFO at version 0, so the
		// first OpenConnection runs the upgrade that lays down the rest of the schema.
		internal static void CreateDatabase(string AConnectionString)
		{
			FbConnection.CreateDatabase(AConnectionString, 8192, true, false);
			using (FbConnection LConn = new FbConnection(AConnectionString))
			{
				LConn.Open();
				Apply(LConn, "SYSTEMINFO");
			}
		}

		internal static void CreateBackup(string AConnectionString)
		{
			FbConnectionStringBuilder LBuilder = new FbConnectionStringBuilder(AConnectionString);
			FbBackup LBackup = new FbBackup(AConnectionString);
			LBackup.BackupFiles.Add(new FbBackupFile(LBuilder.Database + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".fbk", null));
			LBackup.Execute();
		}

		internal bool Execute(FbConnection AConnection)
		{
			Apply(AConnection, null);
			using (FbTransaction LTrans = AConnection.BeginTransaction())
			using (FbCommand LCmd = new FbCommand("UPDATE SYSTEMINFO SET SYSTEMVER = @AVERSION WHERE SYSTEMINFO_ID = 1", AConnection, LTrans))
			{
				LCmd.Parameters.Add("@AVERSION", FbDbType.Integer).Value = ExpectedDBVersion;
				LCmd.ExecuteNonQuery();
				LTrans.Commit();
			}
			return true;
		}

		// Applies the statements whose object is missing; an INSERT runs only when its table was
		// created in the same pass. AOnlyTable limits the pass to one table.
		private static void Apply(FbConnection AConnection, string AOnlyTable)
		{
			Hashtable LCreated = new Hashtable();
			foreach (string LSql in GetStatements())
			{
				string LTable = null;
				bool LRun;
				Match LMatch;
				if ((LMatch = FCreate.Match(LSql)).Success)
				{
					string LKind = LMatch.Groups[1].Value.ToUpper();
					string LName = LMatch.Groups[2].Value.ToUpper();
					if (LKind == "TABLE")
						LTable = LName;
					else if (LKind == "INDEX")
						LTable = Regex.Match(LSql, @"\bON\s+""?(\w+)", RegexOptions.IgnoreCase).Groups[1].Value.ToUpper();
					LRun = !Exists(AConnection, LKind, LName);
					if (LRun && LKind == "TABLE")
						LCreated[LName] = true;
				}
				else if ((LMatch = FAlterAdd.Match(LSql)).Success)
				{
					LTable = LMatch.Groups[1].Value.ToUpper();
					LRun = !Exists(AConnection, "FIELD", LTable + "." + LMatch.Groups[2].Value.ToUpper())
						&& !Exists(AConnection, "CONSTRAINT", LMatch.Groups[2].Value.ToUpper());
				}
				else if ((LMatch = FInsert.Match(LSql)).Success)
				{
					LTable = LMatch.Groups[1].Value.ToUpper();
					LRun = LCreated.ContainsKey(LTable);
				}
				else
					LRun = false;

				if (!LRun || (AOnlyTable != null && LTable != AOnlyTable))
					continue;

				using (FbTransaction LTrans = AConnection.BeginTransaction())
				using (FbCommand LCmd = new FbCommand(LSql, AConnection, LTrans))
				{
					LCmd.ExecuteNonQuery();
					LTrans.Commit();
				}
			}
		}

		private static bool Exists(FbConnection AConnection, string AKind, string AName)
		{
			string LSql;
			switch (AKind)
			{
				case "TABLE": LSql = "SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = @ANAME"; break;
				case "INDEX": LSql = "SELECT COUNT(*) FROM RDB$INDICES WHERE RDB$INDEX_NAME = @ANAME"; break;
				case "TRIGGER": LSql = "SELECT COUNT(*) FROM RDB$TRIGGERS WHERE RDB$TRIGGER_NAME = @ANAME"; break;
				case "CONSTRAINT": LSql = "SELECT COUNT(*) FROM RDB$RELATION_CONSTRAINTS WHERE RDB$CONSTRAINT_NAME = @ANAME"; break;
				case "FIELD": LSql = "SELECT COUNT(*) FROM RDB$RELATION_FIELDS WHERE TRIM(RDB$RELATION_NAME) || '.' || TRIM(RDB$FIELD_NAME) = @ANAME"; break;
				default: LSql = "SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME = @ANAME"; break;
			}
			using (FbTransaction LTrans = AConnection.BeginTransaction())
			using (FbCommand LCmd = new FbCommand(LSql, AConnection, LTrans))
			{
				LCmd.Parameters.Add("@ANAME", FbDbType.VarChar).Value = AName;
				int LCount = Convert.ToInt32(LCmd.ExecuteScalar());
				LTrans.Commit();
				return LCount > 0;
			}
		}
	}
}
