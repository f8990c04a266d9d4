/*
 * Validation checks and Firebird database helpers for WDMBase. Each validator throws a typed
 * exception when a name, lock, reference, duplicate or license-limit check fails, and most get
 * their numbers from ExecuteQuery, which runs one scalar SQL string and returns the first column
 * as an int, or -1. The helpers that open their own connection run one command in a fresh
 * transaction, commit on success, roll back and rethrow on failure, and close through
 * CloseConnection in a finally block. Overloads that take an FbTransaction use the caller's
 * transaction and neither commit nor close it. The static license-date readers connect through
 * sDBPath, so SetDBPath has to run before them.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio.WebService
{
	internal partial class WDMBase
	{
		/// <summary>
		/// 31 * 24 * 60 = 44640 minutes, which is 31 days.
		/// </summary>
		public const int SessionTimeoutInMinutes	= 31 * 24 * 60; //in minutes
		private const string ResourcePrepend 		= "PROJECT.";
		private const string ResourcePrependEmpty 	= "";
		private const string ResourcePrependWeb 	= "PROJECT.";
		private const string CookiePrepend 			= "COOKIE.";

		private const string LanguagePrepend = "SETLANGUAGE.";
		private const string STUDIO_STRING = "IntraWeb Studio";

		private const int DEFAULT_LIMIT = 10;
		/// <summary>
		/// GetAccessForUser turns these into the strings "1" (ALLOW) and "0" (DENY).
		/// </summary>
		private const bool ALLOW = true;
		private const bool DENY = false;

		/// <summary>
		/// ValidatePassword's message writes the 8 as literal text, so the constant and that
		/// message change together.
		/// </summary>
		private const int MIN_PASSWORD_LENGTH = 8; //characters
		
		// IWStudio
		public const int CRequiredIWSVersion = 1;

		private AsyncActionStatus status;
		/// <summary>
		/// Message carried by every LicenseException from the three limit checks.
		/// </summary>
		private static string licenseProblem;
		/// <summary>
		/// Static, so one SetDBPath call applies to every instance and to the static readers at the
		/// end of the class.
		/// </summary>
		private static string sDBPath;

		/// <summary>
		/// Rejects characters reserved in file names, control characters (code below 32) and the
		/// empty string. When ALowerCase is false it also rejects space, dot and the two middle-dot
		/// characters, so "a.b" passes with true and fails with false.
		/// </summary>
		private void ValidateText(string aText, bool ALowerCase)
		{
			// Intern only returns the pooled string; the char array is still built on every call.
			if(aText.IndexOfAny(string.Intern("\\/:*?\"<>|").ToCharArray()) != -1)
				throw new InvalidNameException("The name \"%s\" cannot include any of the following characters: \\/:*?\"<>|");

			foreach(char ch in aText)
				if(ch < 32)
					throw new InvalidNameException("The name cannot include any non-printable characters.");

			if(aText == null || aText == "")
				throw new InvalidNameException("The name cannot be empty.");

			if(!ALowerCase)
			{
				if(aText.IndexOfAny(string.Intern(" ∙·.").ToCharArray()) != -1)
					throw new InvalidNameException("The name cannot include one of the following characters: ∙·. or a space.");
			}
		}

		/// <summary>
		/// A document counts as locked when any one of its items has a non-null LOCKEDBY, so a
		/// single locked item blocks the whole document.
		/// </summary>
		private void ValidateDocLock(int ADocID)
		{
			int count;
			if( (count = ExecuteQuery("SELECT COUNT(*) FROM DOCITEM, DOC WHERE DOC.DOC_ID = DOCITEM.DOC_ID AND DOC.DOC_ID = " + ADocID + " AND DOCITEM.LOCKEDBY IS NOT NULL")) > 0)
				throw new ActionNotPossibleOnLockedFileException("This action is not possible, because this document is locked.");
		}

		private void ValidateDocItemLock(int ADocItemID)
		{
			string query = "SELECT COUNT(*) FROM DOCITEM WHERE DOCITEM_ID = " + ADocItemID + " AND LOCKEDBY IS NOT NULL";
			if(ExecuteQuery(query) > 0)
				throw new ActionNotPossibleOnLockedFileException("This action is not possible, because this item is locked.");
		}

		/// <summary>
		/// Any DEPENDS row that points at this document blocks the action, whatever the state of
		/// the referencing document.
		/// </summary>
		private void ValidateReferenced(int ADocID)
		{
			int count;
			string query = "SELECT COUNT(*) FROM DEPENDS WHERE DEPENDS_ON_DOC_ID = " + ADocID;
			if( (count = ExecuteQuery(query)) > 0)
				throw new ActionNotPossibleOnReferencedDocException("This action is not possible, because there are other documents referencing this document.");
		}


		/// <summary>
		/// Returns the loaded document so the caller does not have to fetch it a second time.
		/// </summary>
		private DocInfo ValidateDoc(int docID)
		{
			DocInfo doc = GetDocumentWithDefaultItem(docID);
			
			if(doc == null)
				throw new InvalidItemException("The specified document does not exist.");

			return doc;
		}

		private FolderInfo ValidateFolder(int folderID)
		{
			FolderInfo folder = GetFolder(folderID);
 
			if(folder == null)
				throw new InvalidItemException("The specified folder does not exist.");

			return folder;
		}

		/// <summary>
		/// First counts locked items of documents directly in the folder. It then calls itself with
		/// the first column of each row from GetFolderDocs, parsed as an int, as the next folder
		/// id. int.Parse throws FormatException if that column is not an integer.
		/// </summary>
		private void ValidateFolderLocks(int AFolderID)
		{
			string query = "SELECT COUNT(DOC.DOC_ID) FROM DOCITEM, DOC WHERE DOC.DOC_ID = DOCITEM.DOC_ID AND DOC.FOLDER = " + AFolderID;
			int count;

			if( (count = ExecuteQuery(query + " AND DOCITEM.LOCKEDBY IS NOT NULL")) > 0)
				throw new ActionNotPossibleOnLockedFileException("This action is not possible, because there are locked documents in this folder.");

			DataSet ds = GetFolderDocs(AFolderID);
			foreach(DataTable dt in ds.Tables)
				foreach(DataRow dr in dt.Rows)
					ValidateFolderLocks(int.Parse(dr[0].ToString()));

		}

		/// <summary>
		/// Passes only if at least one item of the document is locked by the current user. With
		/// document 5 and user 3, Concat yields "... DOC.DOC_ID = 5 AND DOCITEM.LOCKEDBY = 3".
		/// </summary>
		private void ValidateAntiAction(int ADocID)
		{
			object[] s = new object[4];
			s[0] = "SELECT COUNT(DOCITEM.DOC_ID) FROM DOCITEM, DOC WHERE DOC.DOC_ID = DOCITEM.DOC_ID AND DOC.DOC_ID = ";
			s[1] = ADocID;
			s[2] = " AND DOCITEM.LOCKEDBY = ";
			s[3] = GetCurrentUserID();

			if(ExecuteQuery(String.Concat(s)) == 0)
				throw new ActionRequiresLockException("You didn\'t take a lock on the documents you want to release.");
		}

		/// <summary>
		/// Checks only the length. A null password throws NullReferenceException rather than the
		/// validation exception.
		/// </summary>
		private void ValidatePassword(string APassword)
		{
			if(APassword.Length < MIN_PASSWORD_LENGTH)
				throw new InvalidNewPasswordException("The new password must have at least 8 characters.");
		}

		/// <summary>
		/// Looks at subfolders and documents alike, so a folder and a document in the same parent
		/// cannot share a name.
		/// </summary>
		private void ValidateDupe(int folderId, string name)
		{
			if(GetSubFolder(folderId, name) != null)
				throw new ObjectAlreadyExistsException("The specified file or directory already exists.");

			if(GetDocument(folderId, name, false) != null)
				throw new ObjectAlreadyExistsException("The specified file or directory already exists.");
		}

		/// <summary>
		/// Requires that the document lies directly in AFolderID, not just somewhere below it.
		/// </summary>
		private void ValidateDocTree(int ADocID, int AFolderID)
		{
			if(GetDocumentWithDefaultItem(ADocID).ParentFolderID != AFolderID)
				throw new IllegalParamsException("The specified folder is invalid");
		}

		/// <summary>
		/// A MaxLanguageCount of -1 means no limit. Otherwise it counts DOC rows in the folder and
		/// adds one for a pending insert. With a limit of 3 and 3 rows, adding gives 4 &gt; 3 and
		/// throws, while checking without adding gives 3 and passes.
		/// </summary>
		private void ValidateLanguageLimit(int folderID, bool addedNewLanguage)
		{	
			if(license.MaxLanguageCount == -1)
				return;

			int n = ExecuteQuery("SELECT COUNT(DOC_ID) FROM DOC WHERE FOLDER = " + folderID);

			if(addedNewLanguage)
				n++;

			if(n > license.MaxLanguageCount)
				throw new LicenseException(licenseProblem);
		}

		/// <summary>
		/// Same pattern as the language check, but it counts FOLDER rows whose PARENT_ID is the
		/// given folder.
		/// </summary>
		private void ValidateDocLimit(int folderID, bool addedNewDoc)
		{
			if(license.MaxDocCount == -1)
				return;

			int n = ExecuteQuery("SELECT COUNT(FOLDER_ID) FROM FOLDER WHERE PARENT_ID = " + folderID);

			if(addedNewDoc)
				n++;

			if(n > license.MaxDocCount)
				throw new LicenseException(licenseProblem);
		}

		/// <summary>
		/// Websites are top-level folders, meaning rows with a NULL PARENT_ID.
		/// </summary>
		private void ValidateWebsiteLimit(bool addedNewWebsite)
		{	
			if(license.MaxWebsiteCount == -1)
				return;

			int n = ExecuteQuery("SELECT COUNT(FOLDER_ID) FROM FOLDER WHERE PARENT_ID IS NULL");

			if(addedNewWebsite)
				n++;

			if(n > license.MaxWebsiteCount)
				throw new LicenseException(licenseProblem);
		}

		/// <summary>
		/// A non-empty license message stops deployment at once. Otherwise the three limit checks
		/// run with no pending insert. Each catch swallows any exception from its check, a database
		/// error included, and records it as that limit being exceeded, so all violations end up in
		/// one LicenseException.
		/// </summary>
		private void ValidateDeployment(int folderID)
		{
			if(license.LicenseMessage != "")
				throw new LicenseException("You cannot deploy, because: " + license.LicenseMessage);

			StringCollection sc = new StringCollection();

			try { ValidateLanguageLimit(folderID, false); }
			catch { sc.Add("Maximum number of allowed languages exceeded."); }

			try { ValidateDocLimit(folderID, false); }
			catch { sc.Add("Maximum number of allowed documents exceeded."); }

			try { ValidateWebsiteLimit(false); }
			catch { sc.Add("Maximum number of allowed websites exceeded."); }

			if(sc.Count > 0)
			{
				string e = "You cannot deploy, because one or more terms of the license are violated:\n\n";

				foreach(string s in sc)
					e += s + "\n";

				throw new LicenseException(e);
			}
		}

		/// <summary>
		/// -2 holds only until a constructor runs. Both constructors set -1 when there is no
		/// session, and an unknown session also gives -1, because ExecuteQuery returns -1 when no
		/// row is found.
		/// </summary>
		private int m_userID = -2;
		private string m_sessionID = "";
		internal DBContext context = null;

		
		/// <summary>
		/// The non-empty branch queries the database from the constructor, so the connection
		/// settings must be in place before the object is built.
		/// </summary>
		internal WDMBase(string ASessionID)
		{
			if(ASessionID != "")
				m_userID = ExecuteQuery("SELECT USER_ID FROM COOKIE WHERE SESSIONID = \'" + QuoteSQL(ASessionID) + "\'");
			else
				m_userID = -1;

			m_sessionID = ASessionID;
		}

		/// <summary>
		/// Doubles single quotes for use inside an SQL literal, so O'Brien becomes O''Brien. Null
		/// is returned unchanged.
		/// </summary>
		private static string QuoteSQL(string AValue)
		{
			return AValue == null ? AValue : AValue.Replace("\'", "\'\'");
		}


		/// <summary>
		/// Sets both the static path read by the license-date methods and the ADOPlus connection
		/// string.
		/// </summary>
		internal void SetDBPath(string aDBPath)
		{
			sDBPath = aDBPath;
			ADOPlus.DBConnection.ConnectionString = aDBPath;
		}

		internal WDMBase()
		{
			m_sessionID = "";
            m_userID = -1;

		}

		/// <summary>
		/// Commits only after the command succeeds. Any failure rolls back and rethrows the
		/// original exception, and the connection is closed either way.
		/// </summary>
		internal void ExecuteNonQuery(string AQuery)
		{
			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(
						AQuery, dbConnection, 
						dbTransaction);

					dbCommand.ExecuteNonQuery();
					dbCommand.Dispose();
					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(dbConnection);
			}
		}

		internal void ExecuteNonQuery(string AQuery, int buffer)
		{
			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(
						AQuery, dbConnection, 
						dbTransaction);

					dbCommand.Parameters.Add("@AID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					dbCommand.Parameters[0].Value = buffer;

					dbCommand.ExecuteNonQuery();
					dbCommand.Dispose();
					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(dbConnection);
			}
		}

		internal void ExecuteNonQuery(string AQuery, DateTime buffer)
		{
			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(
						AQuery, dbConnection, 
						dbTransaction);

					dbCommand.Parameters.Add("@buffer", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);
					dbCommand.Parameters[0].Value = buffer;

					dbCommand.ExecuteNonQuery();
					dbCommand.Dispose();
					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(dbConnection);
			}
		}

		/// <summary>
		/// Runs on the caller's transaction and connection and does not commit or close them; the
		/// caller owns both. The result is -1 when there is no row or the first column is NULL.
		/// </summary>
		internal int ExecuteQuery(string AQuery, FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction)
		{
			int result = -1;
			FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(AQuery, dbTransaction.Connection, dbTransaction);
			FirebirdSql.Data.FirebirdClient.FbDataReader dbReader = dbCommand.ExecuteReader();
			
			try
			{
				if(dbReader.Read() && !dbReader.IsDBNull(0))
					result = dbReader.GetInt32(0);
			}
			finally
			{
				dbReader.Close();
				dbCommand.Dispose();
			}

			return result;
		}

		/// <summary>
		/// -1 covers both no row and a NULL value, so a caller cannot tell either from a real -1.
		/// COUNT queries always yield a row with a value of 0 or more.
		/// </summary>
		internal int ExecuteQuery(string AQuery)
		{
			int result = -1;
			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(AQuery, dbConnection, dbTransaction);
					FirebirdSql.Data.FirebirdClient.FbDataReader dbReader = dbCommand.ExecuteReader();

					try
					{
						if(dbReader.Read() && !dbReader.IsDBNull(0))
							result = dbReader.GetInt32(0);
					}
					finally
					{
						dbReader.Close();
						dbCommand.Dispose();
					}

					// Commits even though it only reads, so the transaction is finished before the
					// connection closes.
					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(dbConnection);
			}

			return result;
		}

		/// <summary>
		/// Returns "" when there are no rows. A NULL in the first column throws from GetString
		/// instead of returning "".
		/// </summary>
		internal string ExecuteQueryString(string AQuery, FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction)
		{
			string result = "";

			FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(AQuery, dbTransaction.Connection, dbTransaction);	
			FirebirdSql.Data.FirebirdClient.FbDataReader dbReader = dbCommand.ExecuteReader();

			try
			{
				if(dbReader.Read())
					result = dbReader.GetString(0);
			}
			finally
			{
				dbReader.Close();
				dbCommand.Dispose();
			}

			return result;
		}

		internal string ExecuteQueryString(string AQuery)
		{
			string result = "";

			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(AQuery, dbConnection, dbTransaction);	
					FirebirdSql.Data.FirebirdClient.FbDataReader dbReader = dbCommand.ExecuteReader();

					try
					{
						if(dbReader.Read())
							result = dbReader.GetString(0);
					}
					finally
					{
						dbReader.Close();
						dbCommand.Dispose();
					}

					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(dbConnection);
			}

			return result;
		}

		//returns a list of id/name pairs
		internal IdNameDS ExecuteQueryIdNameList(string AQuery)
		{
			// Column 0 must be an integer id and column 1 a string name. Each row read is appended
			// in reader order.
			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				IdNameDS dsList = new IdNameDS();
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(AQuery, dbConnection, dbTransaction);	
					FirebirdSql.Data.FirebirdClient.FbDataReader dbReader = dbCommand.ExecuteReader();

					try
					{
						while(dbReader.Read())
							dsList.List.AddListRow(dbReader.GetInt32(0), dbReader.GetString(1));
					}
					finally
					{
						dbReader.Close();
						dbCommand.Dispose();
					}

					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}

				return dsList;
			}
			finally
			{
				CloseConnection(dbConnection);
			}
		}

		/// <summary>
		/// Ids are read as 32-bit values and widened to long for the list row.
		/// </summary>
		internal IDDS ExecuteQueryIDList(string AQuery)
		{
			FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = OpenConnection();

			try
			{
				IDDS dsList = new IDDS();
				FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(AQuery, dbConnection, dbTransaction);	
					FirebirdSql.Data.FirebirdClient.FbDataReader dbReader = dbCommand.ExecuteReader();
					
					try
					{
						while(dbReader.Read())
							dsList.List.AddListRow((long)dbReader.GetInt32(0));
					}
					finally
					{
						dbReader.Close();
						dbCommand.Dispose();
					}

					dbTransaction.Commit();
				}
				catch
				{
					dbTransaction.Rollback();
					throw;
				}

				return dsList;
			}
			finally
			{
				CloseConnection(dbConnection);
			}
		}

		/// <summary>
		/// Counts the rows of any query by wrapping it as a derived table, so "SELECT ID FROM X"
		/// runs as "SELECT COUNT(*) FROM (SELECT ID FROM X)". It uses the caller's transaction and
		/// does not end it.
		/// </summary>
		internal static int ExecuteQueryStatic(string AQuery, FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction)
		{
			string prefix = "SELECT COUNT(*) FROM (";
			string suffix = ")";

			FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(prefix + AQuery + suffix, dbTransaction.Connection, dbTransaction);	
			FirebirdSql.Data.FirebirdClient.FbDataReader rs = dbCommand.ExecuteReader();
			int ret; 
			
			try
			{
				rs.Read();
				ret = rs.GetInt32(0);
			}
			finally
			{
				rs.Close();
				dbCommand.Dispose();
			}

			return ret;
		}

		internal static string GetAccessForUser(bool allow)
		{
			return allow ? "1" : "0";
		}

		/// <summary>
		/// Opens its own connection from sDBPath instead of going through OpenConnection. The
		/// transaction is rolled back in every case because it only reads. On any exception it
		/// returns false and date stays at DateTime.Today. MIN over an empty table gives one NULL
		/// row, so GetDateTime throws there and the result is false.
		/// </summary>
		internal static bool GetLicenseCreationDate(out DateTime date)
		{
			date = DateTime.Today;

			try
			{
				FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(sDBPath);
				dbConnection.Open();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT MIN(CREATED) FROM DEVELOPER", dbConnection, dbTransaction);	
					FirebirdSql.Data.FirebirdClient.FbDataReader reader = dbCommand.ExecuteReader();

					try
					{
						if(!reader.Read())
							return false;

						date = reader.GetDateTime(0);
					}
					finally
					{
						reader.Close();
						dbCommand.Dispose();
						dbTransaction.Rollback();
					}
				}
				finally
				{
					dbConnection.Close();
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// createdDate takes the earliest CREATED (column 0) and modifiedDate takes the latest
		/// MODIFIED (column 3). On failure both stay at DateTime.Today and the method returns
		/// false.
		/// </summary>
		internal static bool GetLicenseCreationDateModificationDate(out DateTime createdDate, out DateTime modifiedDate)
		{
			createdDate = DateTime.Today;
			modifiedDate = DateTime.Today;

			try
			{
				FirebirdSql.Data.FirebirdClient.FbConnection dbConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(sDBPath);
				dbConnection.Open();

				try
				{
					FirebirdSql.Data.FirebirdClient.FbTransaction dbTransaction = dbConnection.BeginTransaction();
					FirebirdSql.Data.FirebirdClient.FbCommand dbCommand = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT MIN(CREATED), MIN(MODIFIED), MAX(CREATED), MAX(MODIFIED) FROM DOCITEM", dbConnection, dbTransaction);	
					FirebirdSql.Data.FirebirdClient.FbDataReader reader = dbCommand.ExecuteReader();

					try
					{
						if(!reader.Read())
							return false;

						createdDate = reader.GetDateTime(0);
						modifiedDate = reader.GetDateTime(3);
					}
					finally
					{
						reader.Close();
						dbCommand.Dispose();
						dbTransaction.Rollback();
					}
				}
				finally
				{
					dbConnection.Close();
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
	}
}
