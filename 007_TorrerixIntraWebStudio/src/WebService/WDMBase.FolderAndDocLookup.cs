/*
 * Folder and document lookups over the Firebird repository. They cover listing a folder's
 * contents, resolving relative paths, reading a document's per-language items, mapping document
 * types to stored codes, changing a document's type, and reading the default deploy target. Each
 * query method follows one pattern: open a connection with OpenConnection, run its statements in
 * one transaction, commit or roll back and rethrow, and close the connection with CloseConnection
 * in finally. ReadDocItem expects its columns at fixed positions, so every query that feeds it
 * selects the same column order.
 */
using System;
using System.Collections;
using Torrerix.IntraWeb.Studio.com.torrerix.apps;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.WebService
{
	internal partial class WDMBase
	{
		/// <summary>
		/// Runs three queries in one transaction: subfolders sorted case-insensitively by name,
		/// then documents, then the items of those documents. The result mixes all three kinds of
		/// object, in that order, so callers must check each element's type.
		/// </summary>
		internal object[] GetFolderContents(int context, int folderId)
		{
			ArrayList items = new ArrayList();
			FbConnection fbConnection = OpenConnection();
			try
			{
				FbTransaction fbTransaction = fbConnection.BeginTransaction();
				try
				{
					string cmdText = "SELECT FOLDER_ID, NAME, PARENTFOLDER, ISHIDDEN, TITLE, DEFAULT_TEMPLATE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, INDEXVALUE, INHERITTEMPLATE, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE FROM FOLDER WHERE PARENTFOLDER = @AID ORDER BY UPPER(NAME)";
					FbCommand fbCommand = new FbCommand(cmdText, fbConnection, fbTransaction);
					fbCommand.Parameters.Add("@AID", FbDbType.Integer);
					fbCommand.Parameters[0].Value = folderId;
					FbDataReader fbDataReader = fbCommand.ExecuteReader();
					try
					{
						while (fbDataReader.Read())
						{
							items.Add(CreateFolderData(fbDataReader));
						}
					}
					finally
					{
						fbDataReader.Close();
						fbCommand.Dispose();
					}
					// The join keeps a document only when it has an item in its own default
					// language; a document without one is not listed.
					cmdText = "SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, DOC.DOCUMENT_TYPE, DOCITEM.DOCITEM_ID, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC, DOCITEM WHERE DOC.FOLDER = @AID AND DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE ORDER BY UPPER(DOC.NAME)";
					fbCommand = new FbCommand(cmdText, fbConnection, fbTransaction);
					fbCommand.Parameters.Add("@AID", FbDbType.Integer);
					fbCommand.Parameters[0].Value = folderId;
					fbDataReader = fbCommand.ExecuteReader();
					try
					{
						while (fbDataReader.Read())
						{
							items.Add(CreateRealData(fbDataReader));
						}
					}
					finally
					{
						fbDataReader.Close();
						fbCommand.Dispose();
					}
					// Returns the items in every language, in no set order. The NULL third column
					// keeps the positions ReadDocItem reads.
					cmdText = "SELECT DOCITEM.DOCITEM_ID, DOCITEM.DOC_ID, NULL, DOCITEM.TITLE, DOCITEM.CREATED, DOCITEM.MODIFIED, DOCITEM.DATASIZE, DOCITEM.LOCKEDBY, DOCITEM.LANGUAGE, DOCITEM.ISINSYNC, DOCITEM.SUMMARY FROM DOCITEM,DOC WHERE DOCITEM.DOC_ID = DOC.DOC_ID AND DOC.FOLDER = @AID";
					fbCommand = new FbCommand(cmdText, fbConnection, fbTransaction);
					fbCommand.Parameters.Add("@AID", FbDbType.Integer);
					fbCommand.Parameters[0].Value = folderId;
					fbDataReader = fbCommand.ExecuteReader();
					try
					{
						while (fbDataReader.Read())
						{
							items.Add(ReadDocItem(fbDataReader));
						}
					}
					finally
					{
						fbDataReader.Close();
						fbCommand.Dispose();
					}
					fbTransaction.Commit();
				}
				catch
				{
					fbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(fbConnection);
			}
			// An empty folder gives null, not an empty array.
			if (items.Count > 0)
			{
				return (object[])items.ToArray(typeof(object));
			}
			return null;
		}

		/// <summary>
		/// Resolves a path relative to folder. Only "./" is consumed in the loop; every other step
		/// recurses or returns. An empty path returns folder itself, and a trailing "/" ends the
		/// recursion on the last folder. Example: "../a/b" strips "../" and moves to parent P,
		/// finds subfolder a of P, then returns subfolder b of a.
		/// </summary>
		internal FolderInfo FindFolder(int context, FolderInfo folder, string path)
		{
			while (!(path == ""))
			{
				if (path.StartsWith("./"))
				{
					path = path.Substring(2);
				}
				else if (path.StartsWith("../"))
				{
					path = path.Substring(3);
					// Going above the root gives null.
					FolderInfo parentFolder = GetFolder(folder.ParentFolderID);
					if (parentFolder == null)
					{
						return null;
					}
					return FindFolder(context, parentFolder, path);
				}
				else if (path.StartsWith("/"))
				{
					path = path.Substring(1);
					FolderInfo rootFolder = folder;
					// The root is the first ancestor whose ParentFolderID is 0 or less.
					while (rootFolder.ParentFolderID > 0)
					{
						rootFolder = GetFolder(rootFolder.ParentFolderID);
					}
					return FindFolder(context, rootFolder, path);
				}
				else
				{
					int num = path.IndexOf("/");
					if (num > -1)
					{
						string text = path.Substring(0, num);
						FolderInfo subFolder = GetSubFolder(folder.ID, text);
						if (subFolder != null)
						{
							path = path.Substring(num + 1);
							return FindFolder(context, subFolder, path);
						}
						return null;
					}
					return GetSubFolder(folder.ID, path);
				}
			}
			return folder;
		}

		/// <summary>
		/// Follows the same path rules as FindFolder, but the last segment names a document, looked
		/// up in the folder reached so far.
		/// </summary>
		internal DocInfo FindDocument(int context, FolderInfo folder, string path)
		{
			while (path.StartsWith("./"))
			{
				path = path.Substring(2);
			}
			if (path.StartsWith("../"))
			{
				path = path.Substring(3);
				FolderInfo parentFolder = GetFolder(folder.ParentFolderID);
				if (parentFolder == null)
				{
					return null;
				}
				return FindDocument(context, parentFolder, path);
			}
			if (path.StartsWith("/"))
			{
				path = path.Substring(1);
				FolderInfo rootFolder = folder;
				while (rootFolder.ParentFolderID > 0)
				{
					rootFolder = GetFolder(rootFolder.ParentFolderID);
				}
				return FindDocument(context, rootFolder, path);
			}
			int num = path.IndexOf("/");
			if (num > -1)
			{
				string text = path.Substring(0, num);
				FolderInfo subFolder = GetSubFolder(folder.ID, text);
				if (subFolder == null)
				{
					return null;
				}
				path = path.Substring(num + 1);
				return FindDocument(context, subFolder, path);
			}
			return GetDocument(folder.ID, path, false);
		}

		/// <summary>
		/// Fills a DocItemInfo from the current row. Column 2 is skipped, which is why callers
		/// select NULL there.
		/// </summary>
		internal DocItemInfo ReadDocItem(FbDataReader reader)
		{
			DocItemInfo docItemInfo = new DocItemInfo();
			docItemInfo.ID = reader.GetInt32(0);
			docItemInfo.Doc_ID = reader.GetInt32(1);
			docItemInfo.Title = reader.GetString(3);
			docItemInfo.Created = reader.GetDateTime(4);
			docItemInfo.Modified = reader.GetDateTime(5);
			docItemInfo.Size = reader.GetInt32(6);
			if (!reader.IsDBNull(7))
			{
				// A lock costs one extra query per row, which turns the developer ID into a user
				// name. An unlocked item gets "".
				docItemInfo.LockedBy = System.Convert.ToString(ExecuteScalar("SELECT USERNAME FROM DEVELOPER WHERE DEVELOPER_ID = @AID", "@AID", reader.GetInt32(7)));
			}
			else
			{
				docItemInfo.LockedBy = "";
			}
			docItemInfo.Language = reader.GetInt32(8);
			// A NULL sync flag counts as in sync. Only "F", after trimming and ignoring case,
			// means out of sync: "f " gives false, and "T" or "X" give true.
			if (!reader.IsDBNull(9))
			{
				docItemInfo.InSync = (reader.GetString(9).Trim().ToUpper() != "F");
			}
			else
			{
				docItemInfo.InSync = true;
			}
			docItemInfo.ShortDescription = reader.GetString(10);
			return docItemInfo;
		}

		/// <summary>
		/// Returns null when no item has that ID.
		/// </summary>
		internal virtual DocItemInfo GetDocItem(int docItemId)
		{
			DocItemInfo result = null;
			FbConnection fbConnection = OpenConnection();
			try
			{
				FbTransaction fbTransaction = fbConnection.BeginTransaction();
				try
				{
					string cmdText = "SELECT DOCITEM_ID, DOC_ID, NULL, TITLE, CREATED, MODIFIED, DATASIZE, LOCKEDBY, LANGUAGE, ISINSYNC, SUMMARY FROM DOCITEM WHERE DOCITEM_ID = @AID";
					FbCommand fbCommand = new FbCommand(cmdText, fbConnection, fbTransaction);
					fbCommand.Parameters.Add("@AID", FbDbType.Integer);
					fbCommand.Parameters[0].Value = docItemId;
					FbDataReader fbDataReader = fbCommand.ExecuteReader();
					try
					{
						while (fbDataReader.Read())
						{
							result = ReadDocItem(fbDataReader);
						}
					}
					finally
					{
						fbDataReader.Close();
						fbCommand.Dispose();
					}
					fbTransaction.Commit();
				}
				catch
				{
					fbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(fbConnection);
			}
			return result;
		}

		/// <summary>
		/// Returns null when the document has no item in that language.
		/// </summary>
		internal virtual DocItemInfo GetDocItemByLanguage(int docId, int languageId)
		{
			DocItemInfo result = null;
			FbConnection fbConnection = OpenConnection();
			try
			{
				FbTransaction fbTransaction = fbConnection.BeginTransaction();
				try
				{
					string cmdText = "SELECT DOCITEM_ID, DOC_ID, NULL, TITLE, CREATED, MODIFIED, DATASIZE, LOCKEDBY, LANGUAGE, ISINSYNC, SUMMARY FROM DOCITEM WHERE DOC_ID = @ADOCID AND LANGUAGE = @ALANGID";
					FbCommand fbCommand = new FbCommand(cmdText, fbConnection, fbTransaction);
					fbCommand.Parameters.Add("@ADOCID", FbDbType.Integer);
					fbCommand.Parameters.Add("@ALANGID", FbDbType.Integer);
					fbCommand.Parameters[0].Value = docId;
					fbCommand.Parameters[1].Value = languageId;
					FbDataReader fbDataReader = fbCommand.ExecuteReader();
					try
					{
						while (fbDataReader.Read())
						{
							result = ReadDocItem(fbDataReader);
						}
					}
					finally
					{
						fbDataReader.Close();
						fbCommand.Dispose();
					}
					fbTransaction.Commit();
				}
				catch
				{
					fbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(fbConnection);
			}
			return result;
		}

		/// <summary>
		/// Tries the requested language, then the fallback, then the document's default item.
		/// Example: document 12 has items only in language 1. The request (12, 3, 2) misses twice,
		/// then returns the item with the default item ID of document 12.
		/// </summary>
		internal DocItemInfo GetDocItemForLanguage(int docId, int languageId, int fallbackLanguageId)
		{
			DocItemInfo result = GetDocItemByLanguage(docId, languageId);
			if (result == null)
			{
				result = GetDocItemByLanguage(docId, fallbackLanguageId);
			}
			if (result == null)
			{
				DocInfo docInfo = GetDocumentWithDefaultItem(docId);
				result = GetDocItem(docInfo.DefaultDocItemID);
			}
			return result;
		}

		/// <summary>
		/// Gives the stored code for a type. A type not listed is stored as 0, like Other.
		/// </summary>
		private int DocumentTypeToCode(DocumentType documentType)
		{
			switch (documentType)
			{
				case DocumentType.Binary:
					return 3;
				case DocumentType.Template:
					return 4;
				case DocumentType.Variable:
					return 5;
				case DocumentType.ManagedDoc:
					return 6;
				case DocumentType.Other:
					return 0;
				case DocumentType.HTML:
					return 1;
				case DocumentType.IWForm:
					return 2;
				case DocumentType.TextVariable:
					return 7;
			}
			return 0;
		}

		/// <summary>
		/// Reads a stored code through DBDocumentType. Any code not listed becomes Other.
		/// </summary>
		private DocumentType CodeToDocumentType(int code)
		{
			switch ((DBDocumentType)code)
			{
				case DBDocumentType.Other:
					return DocumentType.Other;
				case DBDocumentType.HTML:
					return DocumentType.HTML;
				case DBDocumentType.Form:
					return DocumentType.IWForm;
				case DBDocumentType.Image:
					return DocumentType.Binary;
				case DBDocumentType.Template:
					return DocumentType.Template;
				case DBDocumentType.Variable:
					return DocumentType.Variable;
				case DBDocumentType.Managed:
					return DocumentType.ManagedDoc;
				case DBDocumentType.Link:
					return DocumentType.TextVariable;
				default:
					return DocumentType.Other;
			}
		}

		/// <summary>
		/// Checks the lock, then changes the type. Only HTML and ManagedDoc documents hold an
		/// INDEXVALUE, and only in folders not ordered by file name. Moving between those two types
		/// keeps the index unchanged.
		/// </summary>
		internal void SetDocumentType(int docId, DocumentType documentType)
		{
			ValidateDocLock(docId);
			DocInfo docInfo = GetDocumentWithDefaultItem(docId);
			bool removeIndex = false;
			bool assignIndex = false;
			FolderInfo folderInfo = GetFolder(docInfo.ParentFolderID);
			if (!folderInfo.OrderFilesByName)
			{
				assignIndex = documentType == DocumentType.ManagedDoc || documentType == DocumentType.HTML;
				removeIndex = docInfo.DocumentType == DocumentType.ManagedDoc || docInfo.DocumentType == DocumentType.HTML;
				if (assignIndex && removeIndex)
				{
					assignIndex = false;
					removeIndex = false;
				}
			}
			ExecuteNonQuery("UPDATE DOC SET DOCUMENT_TYPE=" + DocumentTypeToCode(documentType).ToString() + " WHERE DOC_ID=@AID", docId);
			switch (documentType)
			{
				case DocumentType.Template:
				case DocumentType.Variable:
				case DocumentType.TextVariable:
					// Template, Variable and TextVariable documents lose the titles of all their
					// items.
					ExecuteNonQuery("UPDATE DOCITEM SET TITLE = '' WHERE DOC_ID = " + docId.ToString());
					break;
			}
			if (removeIndex)
			{
				// Example: the document had index 3 in folder 7. Documents with index above 3 move
				// down by one to close the gap, then this document's index is cleared. Its own row
				// holds 3, not more, so the shift leaves it alone.
				ExecuteNonQuery("UPDATE DOC SET INDEXVALUE = INDEXVALUE - 1 WHERE FOLDER = " + docInfo.ParentFolderID.ToString() + " AND INDEXVALUE > " + docInfo.Index);
				ExecuteNonQuery("UPDATE DOC SET INDEXVALUE = NULL WHERE DOC_ID = " + docInfo.ID.ToString());
			}
			else if (assignIndex)
			{
				// A document that takes on HTML or ManagedDoc goes to the end of the folder's
				// order.
				ExecuteNonQuery("UPDATE DOC SET INDEXVALUE = " + GetNextDocIndex(docInfo.ParentFolderID) + " WHERE DOC_ID = " + docInfo.ID.ToString());
			}
			// Drops cached data after the writes.
			InvalidateCache();
		}

		/// <summary>
		/// Reads the project's deploy marked DEPLOY_DEFAULT '1'. Type 1 gives a local target and
		/// type 2 an FTP target. Any other type is skipped, which gives null. If several rows
		/// match, the last one read wins. The meaning of FIELD1 to FIELD6 depends on the type.
		/// </summary>
		internal virtual DeployInfo GetDefaultDeploy(int projectId)
		{
			DeployInfo deployInfo = null;
			FbConnection fbConnection = OpenConnection();
			DeployInfo result;
			try
			{
				FbTransaction fbTransaction = fbConnection.BeginTransaction();
				try
				{
					string cmdText = "SELECT DEPLOY_TYPE, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, DEPLOY_DEFAULT, DEPLOY_ID, OUTPUTTYPE, PROJECT_ID, EXTENSION FROM DEPLOY WHERE PROJECT_ID = @AID AND DEPLOY_DEFAULT = '1'";
					FbCommand fbCommand = new FbCommand(cmdText, fbConnection, fbTransaction);
					fbCommand.Parameters.Add("@AID", FbDbType.Integer);
					fbCommand.Parameters[0].Value = projectId;
					FbDataReader fbDataReader = fbCommand.ExecuteReader();
					try
					{
						while (fbDataReader.Read())
						{
							int deployType = fbDataReader.GetInt32(0);
							if (deployType == 1)
							{
								deployInfo = new DeployLocalInfo();
								DeployLocalInfo deployLocalInfo = (DeployLocalInfo)deployInfo;
								deployLocalInfo.ID = fbDataReader.GetInt32(10);
								deployLocalInfo.Name = fbDataReader.GetString(8);
								deployInfo.Default = (fbDataReader.GetString(9).Trim() == "1");
								deployInfo.StartUrl = fbDataReader.GetString(1);
								deployInfo.ProjectID = fbDataReader.GetInt32(12);
								deployInfo.Extension = fbDataReader.GetString(13);
								deployLocalInfo.Location = fbDataReader.GetString(2);
								// OUTPUTTYPE codes 0 to 4 map to the five output types. Any other
								// value leaves OutputType unset.
								switch (fbDataReader.GetInt32(11))
								{
								case 0:
									deployInfo.OutputType = DeployOutputType.Static;
									break;
								case 1:
									deployInfo.OutputType = DeployOutputType.DynamicDotNetIWP;
									break;
								case 2:
									deployInfo.OutputType = DeployOutputType.DynamicDotNetASPX;
									break;
								case 3:
									deployInfo.OutputType = DeployOutputType.DynamicPHP;
									break;
								case 4:
									deployInfo.OutputType = DeployOutputType.DynamicASP;
									break;
								}
							}
							else if (deployType == 2)
							{
								DeployFTPInfo deployFTPInfo = new DeployFTPInfo();
								deployFTPInfo.ID = fbDataReader.GetInt32(10);
								deployFTPInfo.Name = fbDataReader.GetString(8);
								deployFTPInfo.Default = (fbDataReader.GetString(9).Trim() == "1");
								deployFTPInfo.Host = fbDataReader.GetString(2);
								// The port is stored as text. int.Parse throws on a non-numeric
								// value, and the transaction rolls back.
								deployFTPInfo.Port = int.Parse(fbDataReader.GetString(3));
								deployFTPInfo.Username = fbDataReader.GetString(4);
								// The password stays empty here. The DeployEngine constructor
								// fetches it separately with DbGetDeployPassword.
								deployFTPInfo.Password = "";
								deployFTPInfo.RemoteRoot = fbDataReader.GetString(6);
								string text = fbDataReader.GetString(7);
								// Only an exact "Y" turns passive mode on.
								deployFTPInfo.Passive = (text == "Y");
								deployFTPInfo.StartUrl = fbDataReader.GetString(1);
								deployFTPInfo.ProjectID = fbDataReader.GetInt32(12);
								deployFTPInfo.Extension = fbDataReader.GetString(13);
								switch (fbDataReader.GetInt32(11))
								{
								case 0:
									deployFTPInfo.OutputType = DeployOutputType.Static;
									break;
								case 1:
									deployFTPInfo.OutputType = DeployOutputType.DynamicDotNetIWP;
									break;
								case 2:
									deployFTPInfo.OutputType = DeployOutputType.DynamicDotNetASPX;
									break;
								case 3:
									deployFTPInfo.OutputType = DeployOutputType.DynamicPHP;
									break;
								case 4:
									deployFTPInfo.OutputType = DeployOutputType.DynamicASP;
									break;
								}
								deployInfo = deployFTPInfo;
							}
						}
					}
					finally
					{
						fbDataReader.Close();
						fbCommand.Dispose();
					}
					fbTransaction.Commit();
					result = deployInfo;
				}
				catch
				{
					fbTransaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(fbConnection);
			}
			return result;
		}
	}
}
