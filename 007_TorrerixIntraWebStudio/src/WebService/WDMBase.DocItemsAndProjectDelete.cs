/*
 * Writes document items and project data to a Firebird database through the partial WDMBase's
 * connection helpers. Each write opens a connection with OpenConnection, runs its statements in
 * one transaction that is committed on success or rolled back and rethrown on error, and releases
 * the connection with CloseConnection in a finally block. AddDocItem inserts an item row under a
 * generated id, then fills its content either from the document's default item or from a blank
 * HTML page. DeleteProject clears dependent rows in a fixed order before removing documents, then
 * deletes the project's root folder after the commit.
 */
using FirebirdSql.Data.FirebirdClient;



namespace Torrerix.IntraWeb.Studio.WebService {
	internal partial class WDMBase {
		/// <summary>
		/// Passes the statement text and the project id to ExecuteNonQuery; true selects read-only
		/// and false selects read-write.
		/// </summary>
		internal void SetSystemReadOnly ( int ProjectID, bool ReadOnly ) {
			if ( ReadOnly )
				this.ExecuteNonQuery ( "SET SYSTEM READ ONLY", ProjectID );
			else
				this.ExecuteNonQuery ( "SET SYSTEM READ WRITE", ProjectID );
		}
		/// <summary>
		/// Uses an empty title, so Page and ManagedDoc items fall back to the document's Name as
		/// their title.
		/// </summary>
		internal DocItemInfo AddDocItem ( int DocID, int TargetDoc, int LanguageID ) {
			return AddDocItem ( DocID, TargetDoc, LanguageID, "" );
		}
		/// <summary>
		/// Title rule: for Page and ManagedDoc documents, docitemtitle is stored unless it is
		/// empty, in which case the document's Name is used. Every other type stores an empty
		/// string, so a title passed for a Template is dropped.
		/// </summary>
		internal DocItemInfo AddDocItem ( int DocID, int TargetDoc, int LanguageID, string docitemtitle ) {
			FbConnection c1 = this.OpenConnection ();
			try {
				DocItemInfo Result = new DocItemInfo();
				Result.Doc_ID = DocID;
				Result.Language = LanguageID;
				{
					FbTransaction t = c1.BeginTransaction();
					try {
						// The id comes from the generator inside the same transaction as the
						// insert, so the returned item carries the id that was written.
						Result.ID = this.GetGeneratorValue ( "DOCITEM_ID_GEN", t );
						const string cmd = _cmd101;
						using ( FbCommand cm = new FbCommand ( cmd, c1, t ) ) {
							cm.Parameters.Add ( "AID", FbDbType.Integer );
							cm.Parameters.Add ( "ADOCID", FbDbType.Integer );
							cm.Parameters.Add ( "ALANGUAGE", FbDbType.Integer );
							cm.Parameters.Add ( "ATITLE", FbDbType.VarChar );
							cm.Parameters [ 0 ].Value = Result.ID;
							cm.Parameters [ 1 ].Value = Result.Doc_ID;
							cm.Parameters [ 2 ].Value = Result.Language;
							DocInfo info = this.GetDocument ( DocID );
							if ( info.DocumentType == DocumentType.Page || info.DocumentType == DocumentType.ManagedDoc ) {
								if ( docitemtitle != "" ) {
									cm.Parameters [ 3 ].Value = docitemtitle;
								} else {
									cm.Parameters [ 3 ].Value = info.Name;
								}
							} else {
								cm.Parameters [ 3 ].Value = "";
							}
							cm.ExecuteNonQuery ();
						}
						// The content steps below run after this commit and are not given this
						// transaction, so if they throw, the inserted row stays.
						t.Commit ();
					} catch {
						t.Rollback ();
						throw;
					}
				}
				// If the document's default item is a different item, the new item copies that
				// item's raw data as produced for TargetDoc. If the new item is itself the
				// default, for example the first item of a document, then Page, Template and
				// ManagedDoc documents get the empty HTML skeleton as unparsed text. Other
				// document types get no content.
				int DefaultDocItemID = this.GetDocumentWithDefaultItem ( DocID ).DefaultDocItemID;
				if ( DefaultDocItemID != Result.ID ) {
					UpdateDocumentText ( Result.ID, GetData ( DefaultDocItemID, TargetDoc, OutputType.Raw ), OutputType.Raw );
				} else {
					DocumentType docType = this.GetDocumentWithDefaultItem ( DocID ).DocumentType;
					if ( docType == DocumentType.Page
					|| this.GetDocumentWithDefaultItem ( DocID ).DocumentType == DocumentType.Template
					|| this.GetDocumentWithDefaultItem ( DocID ).DocumentType == DocumentType.ManagedDoc ) {
						byte [ ] bytes = StringToByteArray ( _data101 );
						UpdateDocumentText ( Result.ID, bytes, OutputType.Unparsed );
					}
				}
				// The item is read back so the caller sees the stored values, including the title
				// chosen above.
				return GetDocItem ( Result.ID );
			} finally {
				CloseConnection ( c1 );
			}
		}
		/// <summary>
		/// Sets TITLE on every item of DocID in one update. It differs from SetDocItemTitle only in
		/// passing true to ValidateText.
		/// </summary>
		internal void SetProjectStates ( int DocID, string Title ) {
			ValidateText ( Title, true );
			FbConnection c1 = this.OpenConnection ();
			try {
				{
					FbTransaction t = c1.BeginTransaction();
					try {
						string cmd2 = "UPDATE DOCITEM SET TITLE = @ATITLE WHERE DOC_ID = " + DocID.ToString ();
						using ( FbCommand cm = new FbCommand ( cmd2, c1, t ) ) {
							cm.Parameters.Add ( "ATITLE", FbDbType.VarChar );
							cm.Parameters [ 0 ].Value = Title;
							cm.ExecuteNonQuery ();
						}
						t.Commit ();
					} catch {
						t.Rollback ();
						throw;
					}
				}
			} finally {
				CloseConnection ( c1 );
			}
		}
		internal void SetDocItemTitle ( int DocID, string Title ) {
			ValidateText ( Title, false );
			FbConnection c1 = this.OpenConnection ();
			try {
				{
					FbTransaction t = c1.BeginTransaction();
					try {
						string cmd2 = "UPDATE DOCITEM SET TITLE = @ATITLE WHERE DOC_ID = " + DocID.ToString ();
						using ( FbCommand cm = new FbCommand ( cmd2, c1, t ) ) {
							cm.Parameters.Add ( "ATITLE", FbDbType.VarChar );
							cm.Parameters [ 0 ].Value = Title;
							cm.ExecuteNonQuery ();
						}
						t.Commit ();
					} catch {
						t.Rollback ();
						throw;
					}
				}
			} finally {
				CloseConnection ( c1 );
			}
		}
		/// <summary>
		/// Updates LANGUAGE on all items of the document at once, not on a single item.
		/// </summary>
		internal void SetLanguage ( int DocID, string lang ) {
			FbConnection c1 = this.OpenConnection ();
			try {
				{
					FbTransaction t = c1.BeginTransaction();
					try {
						string cmd2 = "UPDATE DOCITEM SET LANGUAGE = @ALANGUAGE WHERE DOC_ID = " + DocID.ToString ();
						using ( FbCommand cm = new FbCommand ( cmd2, c1, t ) ) {
							cm.Parameters.Add ( "ALANGUAGE", FbDbType.VarChar );
							cm.Parameters [ 0 ].Value = lang;
							cm.ExecuteNonQuery ();
						}
						t.Commit ();
					} catch {
						t.Rollback ();
						throw;
					}
				}
			} finally {
				CloseConnection ( c1 );
			}
		}
		internal int GetProjectRootFolderID ( int ProjectID ) {
			return GetProjectInfo ( ProjectID ).RootFolderID;
		}
		/// <summary>
		/// DocID is bound as the project id in every statement. The order matters: deployment
		/// links, dependency rows and template references are removed or nulled before items and
		/// documents are deleted, so no remaining row points at a deleted one.
		/// </summary>
		internal void DeleteProject ( int DocID ) {
			// The project info is read before anything is deleted, because its root folder id is
			// needed after the project's rows are gone.
			ProjectInfo info = GetProjectInfo ( DocID );
			FbConnection c1 = this.OpenConnection ();

			try {
				FbTransaction f2 = c1.BeginTransaction();
				try {
					string cmd1 = "";
					cmd1 = "DELETE FROM DEPLOYEDDOC WHERE DEPLOY_ID IN (SELECT DEPLOY_ID FROM DEPLOY WHERE PROJECT_ID = @APROJECT)";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						FbParameterCollection pmm = cm.Parameters;
						pmm.Add (   "APROJECT",   FbDbType.Integer );
						pmm [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = @APROJECT )";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "UPDATE DOC SET TEMPLATE_ID = NULL WHERE PROJECT_ID = @APROJECT";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "DELETE FROM DEPENDS WHERE DOCITEM_ID IN ( SELECT DOCITEM_ID FROM DOCITEM WHERE DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = @APROJECT ))";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "DELETE FROM DEPENDS WHERE DEPENDS_ON_DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = @APROJECT )";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					// Documents and folders anywhere in the database that use one of this
					// project's documents as a template are detached. Folders are switched back to
					// inheriting their template ('T').
					cmd1 = "UPDATE DOC SET TEMPLATE_ID = NULL WHERE TEMPLATE_ID IN (SELECT DOC_ID FROM DOC WHERE PROJECT = @APROJECT)";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						FbParameterCollection pmm = cm.Parameters;
						pmm.Add (   "APROJECT",   FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "UPDATE FOLDER SET DEFAULT_TEMPLATE = NULL, INHERITTEMPLATE = 'T' WHERE DEFAULT_TEMPLATE IN (SELECT DOC_ID FROM DOC WHERE PROJECT = @APROJECT)";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					// Items are deleted before their documents, because the item query selects
					// through DOC.
					cmd1 = "DELETE FROM DOCITEM WHERE DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = @APROJECT )";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "DELETE FROM DOC WHERE PROJECT = @APROJECT";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						cm.ExecuteNonQuery ();
					}
					cmd1 = "";
					using ( FbCommand cm = new FbCommand ( cmd1, c1, f2 ) ) {
						cm.Parameters.Add ( "APROJECT", FbDbType.Integer );
						cm.Parameters [ 0 ].Value = DocID;
						int i1 = cm.ExecuteNonQuery ();
					}
					f2.Commit ();
				} catch {
					f2.Rollback ();
					throw;
				}
				// The folder is deleted after the commit and outside the transaction. If this call
				// fails, the project's rows are already deleted.
				this.DbDeleteFolder( info.RootFolderID );
			} finally {
				CloseConnection ( c1 );
			}
		}
		/// <summary>
		/// Its parameter names match the four parameters AddDocItem adds, in the same order.
		/// </summary>
		const string _cmd101=@"INSERT INTO DOCITEM(DOCITEM_ID, DOC_ID, LANGUAGE, TITLE) VALUES (@AID, @ADOCID, @ALANGUAGE, @ATITLE)";
		/// <summary>
		/// Empty HTML page written as unparsed text into a new default item of a Page, Template or
		/// ManagedDoc document.
		/// </summary>
		const string _data101="<HTML>\n<HEAD>\n</HEAD>\n<BODY>\n</BODY>\n</HTML>";
	}
}
