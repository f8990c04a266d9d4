/*
 * Reads folder and document records from a Firebird database and turns them into FolderInfo and
 * DocInfo objects, and fetches id/name lookup lists through ExecuteQueryIdNameList. Each
 * single-record getter opens a connection with OpenConnection and runs a parameterized SELECT
 * inside its own transaction. It commits on success, rolls back and rethrows on any exception, and
 * closes the connection in a finally block. Rows are mapped by CreateFolderData or CreateRealData,
 * which read columns by ordinal position, so every SELECT feeding them must keep the same column
 * order. One GetDocumentWithDefaultItem overload runs on a caller's transaction so it can share
 * the caller's connection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;



using Torrerix.IntraWeb.Studio.DB.Logic;
using ICSharpCode.SharpZipLib.Zip;

using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.WebService
{
	//
	// This class contains the actual implementation of common procedures
	// that both the .NET and the COM classes need to run.
	//
	internal partial class WDMBase
	{
		#region General Methods

		internal IdNameDS GetProjectLanguages(int projectID)
		{
			// The integer id is appended to the SQL text as its decimal string, and rows come back
			// ordered by project and then language.
			return ExecuteQueryIdNameList("SELECT PROJECTHASLANG.PROJECT_ID, PROJECTHASLANG.LANGUAGE_ID, LANGUAGE.ISOCODE FROM LANGUAGE, PROJECTHASLANG WHERE PROJECTHASLANG.LANGUAGE_ID = LANGUAGE.LANGUAGE_ID AND PROJECTHASLANG.PROJECT_ID=" + projectID.ToString() + " ORDER BY PROJECT_ID, LANGUAGE_ID");
		}

		internal IdNameDS GetFolderDocuments(int folderID)
		{
			return ExecuteQueryIdNameList("SELECT FOLDERHASDOC.FOLDER_ID, DOC.DOC_ID, DOC.NAME FROM DOC, FOLDERHASDOC WHERE FOLDERHASDOC.DOC_ID = DOC.DOC_ID AND FOLDERHASDOC.FOLDER_ID = " + folderID + " ORDER BY FOLDER_ID, DOC_ID" );
		}

        internal IdNameDS GetLanguages(int docID)
        {
            return ExecuteQueryIdNameList("SELECT LANGUAGE.LANGUAGE_ID, LANGUAGE.ISOCODE FROM LANGUAGE, PROJECTHASLANG WHERE PROJECTHASLANG.LANGUAGE_ID = LANGUAGE.LANGUAGE_ID AND PROJECTHASLANG.PROJECT_ID = " + docID + " ORDER BY LANGUAGE_ID");
        }

		internal IdNameDS GetUserDefinedValueDefinitions()
		{
			// SELECT * returns columns in table-definition order, so what ExecuteQueryIdNameList
			// receives depends on how UDVALUEDEF is declared.
			return ExecuteQueryIdNameList( "SELECT * FROM UDVALUEDEF ORDER BY UDVALUEDEF_ID" );
		}
		#endregion

		#region Folder Containers

		/// <summary>
		/// Returns the FolderInfo object of a folder known by its id.
		/// </summary>
		/// <param name="folderID">The id of the folder whose data will be returned.</param>
		/// <returns>A FolderInfo object with the data belonging to the folder, or null if it couldn't be found.</returns>
		internal virtual FolderInfo GetFolder(int folderID)
		{
			FolderInfo result = null;
			FbConnection DBConn = OpenConnection();
			try
			{
				FbTransaction DBTran = DBConn.BeginTransaction();
				try
				{
					String strFolder = "SELECT FOLDER_ID, NAME, PARENTFOLDER, ISHIDDEN, TITLE, DEFAULT_TEMPLATE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, INDEXVALUE, INHERITTEMPLATE, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE FROM FOLDER WHERE FOLDER_ID = @AID";

					// The single parameter is bound by position, so index 0 is the @AID
					// placeholder.
					using (FbCommand cmdFolder = new FbCommand(strFolder, DBConn, DBTran))
					{
						cmdFolder.Parameters.Add("@AID", FbDbType.Integer);
						cmdFolder.Parameters[0].Value = folderID;
						using (FbDataReader drFolder = cmdFolder.ExecuteReader())
						{
							// If several rows matched, each would overwrite result and the last
							// one read would be returned; no row leaves result null.
							while (drFolder.Read())
							{
								result = CreateFolderData(drFolder);
							}
						}
					}
					DBTran.Commit();
				}
				catch
				{
					// Rolling back before rethrowing ends the transaction before the finally block
					// closes the connection, and the caller still sees the original exception.
					DBTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(DBConn);
			}
			return result;
		}

        /// <summary>
        /// Returns the FolderInfo object of a folder known by its parent folder id and its name.
        /// </summary>
        /// <param name="projectID">The id of the parent folder.</param>
        /// <param name="folderName">The name of the folder, compared case-insensitively.</param>
        /// <returns>A FolderInfo object with the data belonging to the folder, or null if it couldn't be found.</returns>
        internal virtual FolderInfo GetSubFolder(int projectID, string folderName)
        {
            FolderInfo result = null;
            FbConnection DBConn = OpenConnection();
            try
            {
                FbTransaction DBTran = DBConn.BeginTransaction();
                try
                {
                    // Applying UPPER to both the column and the parameter makes the name match
                    // case-insensitive, so "Images" finds a folder stored as "IMAGES".
                    String strFolder = "SELECT FOLDER_ID, NAME, PARENTFOLDER, ISHIDDEN, TITLE, DEFAULT_TEMPLATE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, RSSDEPLOY, RSSNUMBEROFDOCSTOSHOW, RSSDESCRIPTION, INDEXVALUE, INHERITTEMPLATE, EXCLUDEFROMITERATOR, DEFAULTLANGUAGE FROM FOLDER WHERE PARENTFOLDER = @APARENTFOLDERID AND UPPER(NAME) = UPPER(@ANAME)";

                    using (FbCommand cmdFolder = new FbCommand(strFolder, DBConn, DBTran))
                    {
                        cmdFolder.Parameters.Add("@APARENTFOLDERID", FbDbType.Integer);
                        cmdFolder.Parameters.Add("@ANAME", FbDbType.VarChar);
                        // The projectID argument is bound as the PARENTFOLDER value, so it must
                        // hold a folder id.
                        cmdFolder.Parameters[0].Value = projectID;
                        cmdFolder.Parameters[1].Value = folderName;
                        using (FbDataReader drFolder = cmdFolder.ExecuteReader())
                        {
                            // As in GetFolder, the last matching row wins when more than one
                            // folder has the same name under this parent.
                            while (drFolder.Read())
                            {
                                result = CreateFolderData(drFolder);
                            }
                        }
                    }
                    DBTran.Commit();
                }
                catch
                {
                    DBTran.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(DBConn);
            }
            return result;
		}

		#endregion
	
		#region Document Containers

		/// <summary>
		/// Returns the DocInfo object of a document known by its folder and its name.
		/// </summary>
		/// <param name="folderID">The id of the folder holding the document.</param>
		/// <param name="docName">The name of the document.</param>
		/// <param name="fullName">When true the name must match exactly, otherwise it is compared case-insensitively.</param>
		/// <returns>A DocInfo object with the data belonging to the document, or null if it couldn't be found.</returns>
		internal virtual DocInfo GetDocument(int folderID, string docName, bool fullName)
		{
			DocInfo result = null;
			FbConnection DBConn = OpenConnection();
			try
			{
			FbTransaction DBTran = DBConn.BeginTransaction();
				try
				{
					String strDocument;
					// fullName chooses between an exact, case-sensitive name match and a
					// case-insensitive match using UPPER on both sides.
					if (fullName)
					{
						// Column 5 is a literal NULL, so CreateRealData leaves DefaultDocItemID
						// unset for documents loaded here.
						strDocument = "SELECT DOC_ID, NAME, FOLDER, UNIQUEREF, DOCUMENT_TYPE, NULL, DESCRIPTION, ISHIDDEN, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC WHERE FOLDER = @AFOLDERID AND NAME = @ANAME";
					}
					else
					{
						strDocument = "SELECT DOC_ID, NAME, FOLDER, UNIQUEREF, DOCUMENT_TYPE, NULL, DESCRIPTION, ISHIDDEN, TEMPLATE_ID, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC WHERE FOLDER = @AFOLDERID AND UPPER(NAME) = UPPER(@ANAME)";
                    }

					using (FbCommand cmdDocument = new FbCommand(strDocument, DBConn, DBTran))
					{
						cmdDocument.Parameters.Add("@AFOLDERID", FbDbType.Integer);
						cmdDocument.Parameters.Add("@ANAME", FbDbType.VarChar);
						cmdDocument.Parameters[0].Value = folderID;
						cmdDocument.Parameters[1].Value = docName;
						using(FbDataReader drDoc = cmdDocument.ExecuteReader())
						{
							// Only the first row is mapped, unlike the folder getters, which keep
							// the last.
							if( drDoc.Read() )
							{
								result = CreateRealData(drDoc); 
							}
						}
					}
					DBTran.Commit();
				}
				catch
				{
					DBTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection( DBConn );
			}
			return result;
		}

		/// <summary>
		/// Runs on the caller's transaction and connection and neither commits nor closes them; the
		/// caller owns both. The docItemID value is bound to DOC.DOC_ID, and the join keeps only
		/// the DOCITEM whose LANGUAGE equals the document's DEFAULTLANGUAGE, so a document with no
		/// item in its default language yields null.
		/// </summary>
		internal virtual DocInfo GetDocumentWithDefaultItem(int docItemID, FbTransaction DBTran)
		{
			DocInfo result = null;

			const String STR_DOCUMENT = "SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, DOC.DOCUMENT_TYPE, DOCITEM.DOCITEM_ID, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC, DOCITEM WHERE DOC.DOC_ID = @AID AND DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE";

			using (FbCommand cmdDocument = new FbCommand(STR_DOCUMENT, DBTran.Connection, DBTran))
			{
				cmdDocument.Parameters.Add("@AID", FbDbType.Integer);
				cmdDocument.Parameters[0].Value = docItemID;
				using(FbDataReader drDoc = cmdDocument.ExecuteReader())
				{
					if( drDoc.Read() )
					{
						result = CreateRealData(drDoc); 
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Wraps the transaction-taking overload with its own connection and transaction,
		/// committing after the lookup succeeds.
		/// </summary>
		internal virtual DocInfo GetDocumentWithDefaultItem(int docItemID)
		{
			DocInfo result = null;
			FbConnection DBConn = OpenConnection();
			try
			{
				FbTransaction DBTran = DBConn.BeginTransaction();
				try
				{
					result = GetDocumentWithDefaultItem( docItemID, DBTran );
					DBTran.Commit();
				}
				catch
				{
					DBTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection( DBConn );
			}
			return result;
		}

		internal virtual DocInfo GetDocumentWithDefaultItem(string path)
		{
			DocInfo result = null;
			FbConnection DBConn = OpenConnection();
			try
			{
				FbTransaction DBTran = DBConn.BeginTransaction();
				try
				{
					// The path argument is appended verbatim after AND, so it must be a complete
					// SQL boolean condition over the DOC and DOCITEM tables; no parameters are
					// bound for it.
					String STR_DOCUMENT = "SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, DOC.DOCUMENT_TYPE, DOCITEM.DOCITEM_ID, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC, DOCITEM WHERE DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE AND " + path;

					using (FbCommand cmdDocument = new FbCommand(STR_DOCUMENT, DBConn, DBTran))
					{
						using(FbDataReader drDoc = cmdDocument.ExecuteReader())
						{
							if( drDoc.Read() )
							{
								result = CreateRealData(drDoc); 
							}
						}
					}
					DBTran.Commit();
				}
				catch
				{
					DBTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection( DBConn );
			}
			return result;
		}

		internal virtual DocInfo GetDocument(int docID)
		{
			DocInfo result = null;
			FbConnection DBConn = OpenConnection();
			try
			{
				FbTransaction DBTran = DBConn.BeginTransaction();
				try
				{
					// Column 5 is NULL here as well, so no default item id is set on the result.
					const String STR_DOCUMENT = "SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, DOC.DOCUMENT_TYPE, NULL, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC WHERE DOC.DOC_ID = @AID";

					using (FbCommand cmdDocument = new FbCommand(STR_DOCUMENT, DBConn, DBTran))
					{
						cmdDocument.Parameters.Add("@AID", FbDbType.Integer);
						cmdDocument.Parameters[0].Value = docID;
						using(FbDataReader drDoc = cmdDocument.ExecuteReader())
						{
							if( drDoc.Read() )
							{
								result = CreateRealData(drDoc); 
							}
						}
					}
					DBTran.Commit();
				}
				catch
				{
					DBTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection( DBConn );
			}
			return result;
		}

		#endregion

		#region Data Creation methods
		/// <summary>
		/// Column ordinals follow the folder SELECT lists in GetFolder and GetSubFolder: 0
		/// FOLDER_ID, 5 DEFAULT_TEMPLATE, 11 INDEXVALUE, 12 INHERITTEMPLATE, 14 DEFAULTLANGUAGE.
		/// </summary>
		internal FolderInfo CreateFolderData(FbDataReader drFolder)
		{
            FolderInfo di = new FolderInfo();

			di.ID = drFolder.GetInt32(0);
			di.Name = drFolder.GetString(1);
			// A null PARENTFOLDER is mapped to -1.
			if (drFolder.IsDBNull(2))
				di.ParentFolderID = -1;
			else
				di.ParentFolderID = drFolder.GetInt32(2);

			di.IsHidden = drFolder.GetString(3) == "T";

			// Column 12 decides the template: null or any value other than "F" gives -1; only "F"
			// reads column 5, where null gives 0. For example, "T" gives -1, "F" with a null
			// template gives 0, and "F" with template 7 gives 7.
			if (drFolder.IsDBNull(12) || drFolder.GetString(12) != "F")
				di.DefaultTemplate = -1;
			else
				if (drFolder.IsDBNull(5))
					di.DefaultTemplate = 0;
				else
					di.DefaultTemplate = drFolder.GetInt32(5);

			di.Title = drFolder.GetString(4);
			di.HasSubFolders = true; // Setting to True regardless of whether there are subfolders or not (it's only used by the IntraWeb.Studio Tree)

			// Any stored value other than "F" turns these ordering flags on.
			di.OrderSubfoldersByName = drFolder.GetString(6) != "F";
			di.OrderFilesByName = drFolder.GetString(7) != "F";

			// A null INDEXVALUE is mapped to -1.
			if (drFolder.IsDBNull(11)) 
				di.Index = -1;
			else
				di.Index = drFolder.GetInt32(11);

			// A null EXCLUDEFROMITERATOR counts as false; otherwise only "T" counts as true.
			if (drFolder.IsDBNull(13))
				di.ExcludeFromIterators = false;
			else
				di.ExcludeFromIterators = drFolder.GetString(13) == "T";

			di.DeployAsRSS = drFolder.GetString(8) == "T";
			// When RSSNUMBEROFDOCSTOSHOW is null, the feed size defaults to 20.
			if (drFolder.IsDBNull(9))
				di.RSSNumberOfDocs = 20;
			else
				di.RSSNumberOfDocs = drFolder.GetInt32(9);
			di.RSSDescription = drFolder.GetString(10);

			di.DefaultLanguage = drFolder.GetInt32(14);

			return di;
		}

		/// <summary>
		/// Column 4 holds the numeric type code that selects the DocInfo subclass, and a null code
		/// gives DocOther; the document id in column 0 is passed to each constructor along with
		/// this instance.
		/// </summary>
		internal DocInfo CreateRealData(FbDataReader drDoc)
		{
			DocInfo di = null;

			if (drDoc.IsDBNull(4))
			{
				di = new DocOther(this, drDoc.GetInt32(0));
			}
			else
			{
				// Several codes share classes: Image is built as DocOther and Link as DocVariable.
				switch ((DBDocumentType)drDoc.GetInt32(4))
				{
					case DBDocumentType.Other:
						di = new DocOther(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.HTML:
						di = new DocHTML(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.Form:
						di = new DocForm(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.Image:
						di = new DocOther(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.Variable:
						di = new DocVariable(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.Template:
						di = new DocTemplate(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.Link:
						di = new DocVariable(this, drDoc.GetInt32(0));
						break;
					case DBDocumentType.Managed:
						di = new DocManaged(this, drDoc.GetInt32(0));
						break;
				}
				di.DocumentType = CodeToDocumentType(drDoc.GetInt32(4));
			}
    
			di.ID = drDoc.GetInt32(0);
			di.Name = drDoc.GetString(1);

			di.ParentFolderID = drDoc.GetInt32(2);
			di.UniqueRef = drDoc.GetString(3);

			// DocumentType is set from column 4 here for every row, with a null code becoming
			// Other.
			if (drDoc.IsDBNull(4))
				di.DocumentType = DocumentType.Other;
			else
				di.DocumentType = CodeToDocumentType(drDoc.GetInt32(4));
			// Column 5 is only non-null for the queries that join DOCITEM, where it carries the
			// default-language item id.
			if (!drDoc.IsDBNull(5))
				di.DefaultDocItemID = drDoc.GetInt32(5);
			if (!drDoc.IsDBNull(6))
			{
				di.ShortDescription = drDoc.GetString(6);
				// Descriptions longer than 50 characters are cut to their first 50, so an
				// 80-character description keeps characters 0 through 49.
				if (di.ShortDescription.Length > 50)
					di.ShortDescription = di.ShortDescription.Substring(0, 50);
			}

			di.IsHidden = drDoc.GetString(7) == "T";

			// A null TEMPLATE_ID becomes -1, and the same -1 convention is used for a missing
			// project, index and stylesheet below.
			if (drDoc.IsDBNull(8))
				di.Template = -1;
			else
				di.Template = drDoc.GetInt32(8); 

			if (!drDoc.IsDBNull(9))
				di.ProjectID = drDoc.GetInt32(9); 
			else
				di.ProjectID = -1;

			if (!drDoc.IsDBNull(10))            
				di.Index = drDoc.GetInt32(10);
			else
				di.Index = -1;

			// Every document loaded here is flagged for deployment regardless of its row data.
			di.ShouldBeDeployed = true;

			// Null or any value except "F" includes the document in the RSS feed.
			if (!drDoc.IsDBNull(11))
				di.IncludeInRSSFeed = drDoc.GetString(11) != "F";
			else
				di.IncludeInRSSFeed = true;

			if (!drDoc.IsDBNull(12))
				di.CSS = drDoc.GetInt32(12);
			else
				di.CSS = -1;

			di.DefaultLanguage = drDoc.GetInt32(13);

			return di;

		}
		#endregion
		}
}
