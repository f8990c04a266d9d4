/*
 * Reads and updates document, folder and project settings in a Firebird database, as part of a
 * partial class. Almost every setter opens a connection, begins a transaction, runs one
 * parameterised command and commits, and on any exception rolls back and rethrows; the connection
 * is closed in a finally block. Setters that change a document item's title, name or summary, or a
 * document's template or stylesheet, call InvalidateCache after committing. The template and
 * stylesheet setters then call DbDeleteDeployInOtherDocuments for the changed document.
 * SetProjectCurrentSkin builds on SetDocTemplateID to relink documents to the new skin's documents
 * before it records the new skin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.WebService
{
    partial class WDMBase
    {
        /// <summary>
        /// Switches a project to another skin. If a current skin is set, its documents are relinked
        /// to the new skin's documents, and in every case the project row then gets the new skin
        /// ID.
        /// </summary>
        internal void SetProjectCurrentSkin(int AProjectID, int ASkinID)
        {
            // The ID is an int that is concatenated into the SQL, so only digits reach the query
            // text.
            string LSQL = "SELECT CURRENTSKIN FROM PROJECT WHERE PROJECT_ID = " + AProjectID.ToString();

            // Runs at most once: the breaks only serve to skip the relinking step when there is no
            // current skin, so the UPDATE after the loop still runs in that case.
            while (true)
            {
                // Locate the current skin if one is set
                int LID = ExecuteQuery(LSQL);
                // -1 is the result that this method treats as "no current skin recorded", and it
                // skips all relinking.
                if (LID == -1) { break; }

                // Relink the main document to the new skin
                DocInfo LRoot =GetDocument(LID, @"main", false);
                DocInfo LRootInfo = GetDocument(ASkinID, @"main", false);
                if (LRoot != null && LRootInfo != null)
                {
                    SetDocTemplateID(LRoot.ID, LRootInfo.ID);
                }

            // Selects the type 4 documents and returns each HTMLPATH in the Name column, so the
            // path can serve as the key for matching documents across skins.
            IdNameDS LDocIDs = ExecuteQueryIdNameList(@"SELECT DOC_ID ID, HTMLPATH NAME FROM DOC WHERE PROJECT_ID = " + LID.ToString() + " AND DOCUMENT_TYPE = 4");

            foreach (IdNameDS.ListRow LDocID in LDocIDs.List)
            {
                // Matching is by path. For example, a document with path "news" is linked to the
                // new skin's "news" document, and if the new skin has no such path it falls back
                // to the new skin's main document.
                DocInfo LDocInfo = GetDocument(ASkinID, LDocID.Name, false);
                if (LDocInfo == null)
                {
                    LDocInfo = LRootInfo;
                }
                // Each relink goes through SetDocTemplateID, so it gets that method's recursion
                // check, cache invalidation and deploy cleanup, each in its own transaction.
                SetDocTemplateID(LDocID.ID, LDocInfo.ID);
            }

            break;
            }

            string LUpdateSQL = "UPDATE PROJECT SET CURRENTSKIN = " + ASkinID.ToString() + " WHERE PROJECT_ID = " + AProjectID.ToString();

            ExecuteNonQuery(LUpdateSQL);
        }

        /// <summary>
        /// Removes every DOCINPUTFILE row for the document inside one transaction.
        /// </summary>
        internal void SetDocInputFiles(int ADocID, string AFiles)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                // Begins the same pattern used by the setters below. Commit only happens after the
                // command succeeds; any exception triggers Rollback and is rethrown unchanged, and
                // the outer finally still closes the connection.
                FbTransaction LTrans = LConn.BeginTransaction();
                try
                {

                    string LSQL = "DELETE FROM DOCINPUTFILE WHERE DOC_ID = " + ADocID.ToString();

                	FbCommand LCommand = new FbCommand(LSQL, LConn, LTrans);
                	LCommand.Parameters.Add("@ADOC_ID", FbDbType.VarChar);
                    LCommand.Parameters[0].Value = AFiles;
                	LCommand.ExecuteNonQuery();
                	LCommand.Dispose();

                    LTrans.Commit();
                }
                catch
                {
                    LTrans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Stores the flag as the text "T" or "F" in DOC.INCLUDEINRSSFEED.
        /// </summary>
        internal void SetDocIncludeRSSFeed(int ADocID, bool AIncludeInRSSFeed)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction LTrans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE DOC SET INCLUDEINRSSFEED = @AINCLUDE WHERE DOC_ID = @AID";

                	FbCommand LCommand = new FbCommand(LSQL, LConn, LTrans);
                	// Parameters are indexed by the order they are added, not by their order in
                	// the SQL: index 0 is @AID and index 1 is @AINCLUDE.
                	LCommand.Parameters.Add("@AID", FbDbType.Integer);
                	LCommand.Parameters.Add("@AINCLUDE", FbDbType.VarChar);

                    if (AIncludeInRSSFeed)
                    {
                        LCommand.Parameters[1].Value = "T";
                    }
                    else
                    {
                        LCommand.Parameters[1].Value = "F";
                    }
                    LCommand.Parameters[0].Value = ADocID;
                    int LRecordsAffected = LCommand.ExecuteNonQuery();
                	LCommand.Dispose();

                    LTrans.Commit();
                }
                catch
                {
                    LTrans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Same "T"/"F" encoding as the RSS flag, applied to FOLDER.EXCLUDEFROMITERATOR for one
        /// folder.
        /// </summary>
        internal void SetFolderExcludeFromIterator(int AFolderID, bool AExcludeFromIterator)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE FOLDER SET EXCLUDEFROMITERATOR = @AEXCLUDE WHERE FOLDER_ID = @AID";

                    FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters.Add("@AEXCLUDE", FbDbType.VarChar);

                    if (AExcludeFromIterator)
                    {
                        LCommand.Parameters[1].Value = "T";
                    }
                    else
                    {
                        LCommand.Parameters[1].Value = "F";
                    }

                    LCommand.Parameters[0].Value = AFolderID;

                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// The row is matched on DOCITEM_ID, so the ID passed in must identify a DOCITEM row. If no
        /// row matches, nothing is updated and no error is raised.
        /// </summary>
        internal void SetDocSummary(int ADocID, string ASummary)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE DOCITEM SET SUMMARY = @ASUMMARY WHERE DOCITEM_ID = @AID";

                    FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters.Add("@ASUMMARY", FbDbType.VarChar);

                    LCommand.Parameters[0].Value = ADocID;
                    LCommand.Parameters[1].Value = ASummary;

                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    trans.Commit();

                    // Runs only after a successful commit. If the command or the commit throws,
                    // the catch rolls back and the cache is left untouched.
                    InvalidateCache();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Same shape as SetDocSummary, writing DOCITEM.TITLE for the row whose DOCITEM_ID is the
        /// given ID.
        /// </summary>
        internal void SetDocTitle(int ADocID, string ATitle)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE DOCITEM SET TITLE = @ATITLE WHERE DOCITEM_ID = @AID";

                    FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters.Add("@ATITLE", FbDbType.VarChar);

                    LCommand.Parameters[0].Value = ADocID;
                    LCommand.Parameters[1].Value = ATitle;

                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    trans.Commit();

                    InvalidateCache();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Same shape as SetDocSummary, writing DOCITEM.NAME for the row whose DOCITEM_ID is the
        /// given ID.
        /// </summary>
        internal void SetDocName(int ADocID, string ADocName)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE DOCITEM SET NAME = @ANAME WHERE DOCITEM_ID = @AID";
                    FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters.Add("@ANAME", FbDbType.VarChar);
                    LCommand.Parameters[0].Value = ADocID;
                    LCommand.Parameters[1].Value = ADocName;
                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    trans.Commit();

                    InvalidateCache();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Resolves a folder's effective template by walking up the parent chain. For example,
        /// folder 12 has DefaultTemplate -1 and parent 4; folder 4 has DefaultTemplate 30, so 30 is
        /// returned. If the walk reaches a folder whose ParentFolderID is 0 or less while still at
        /// -1, the result is -1.
        /// </summary>
        internal int GetFolderInheritedTemplate(int AFolderID)
        {
            FolderInfo LFolderInfo = GetFolder(AFolderID);
            int LTemplateID = LFolderInfo.DefaultTemplate;
            const int TEMPLATE_INHERIT = -1;

            // Any value other than -1 is returned as is, including 0, so only -1 means "inherit
            // from parent".
            if (LTemplateID != TEMPLATE_INHERIT)
            {
                return LFolderInfo.DefaultTemplate;
            }

            // Each level recurses with one GetFolder call, so the cost grows with folder depth.
            if (LFolderInfo.ParentFolderID > 0)
            {
                return GetFolderInheritedTemplate(LFolderInfo.ParentFolderID);
            }

            return -1;
        }

        /// <summary>
        /// Despite the name, this writes to the FOLDER row whose FOLDER_ID is AID. Both 0 and -1
        /// mean inherit: DEFAULT_TEMPLATE becomes NULL and INHERITTEMPLATE "T". Any other value is
        /// stored with INHERITTEMPLATE "F", e.g. ATemplate 30 gives DEFAULT_TEMPLATE 30.
        /// </summary>
        internal void SetDocDefaultTemplate(int AID, int ATemplate)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE FOLDER SET DEFAULT_TEMPLATE = @ATEMPLATE, INHERITTEMPLATE = @AINHERIT WHERE FOLDER_ID = @AID";


                    FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters.Add("@ATEMPLATE", FbDbType.Integer);
                    LCommand.Parameters.Add("@AINHERIT", FbDbType.Char);
                    LCommand.Parameters[0].Value = AID;
                    if (ATemplate == 0)
                    {
                        LCommand.Parameters[1].Value = System.DBNull.Value;
                        LCommand.Parameters[2].Value = "T";
                    }
                    else if (ATemplate == -1)
                    {
                        LCommand.Parameters[1].Value = System.DBNull.Value;
                        LCommand.Parameters[2].Value = "T";
                    }
                    else
                    {
                        LCommand.Parameters[1].Value = ATemplate;
                        LCommand.Parameters[2].Value = "F";
                    }
                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    trans.Commit();
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Points a document at a template, or clears it when ATemplateID is 0 or less. After the
        /// change it invalidates the cache and calls DbDeleteDeployInOtherDocuments for the
        /// document.
        /// </summary>
        internal void SetDocTemplateID(int ADocID, int ATemplateID)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    // Only positive IDs are treated as real templates; every other value takes the
                    // branch that sets TEMPLATE_ID to NULL.
                    if (ATemplateID > 0)
                    {
                        //
                        // Ensure no recursive templates are present
                        //

                        DocInfo LDocInfo = GetDocumentWithDefaultItem(ADocID);
                        // The cycle check only runs when the document being changed is itself a
                        // template; ordinary documents can be pointed at any template without it.
                        if (LDocInfo.DocumentType == DocumentType.Template)
                        {
                            // The simplest cycle, a template that uses itself, is rejected before
                            // any lookup of the target.
                            if (ADocID == ATemplateID)
                            {
                                throw new Exception("Recursive templates detected");
                            }

                            DocInfo LTemplateInfo = GetDocumentWithDefaultItem(ATemplateID);

                            // Follows the target's chain of templates upward. For example, setting
                            // template 5 to use 7, where 7 uses 9 and 9 uses 5, reaches 5 on the
                            // second step and throws. The walk stops when a template has no
                            // parent, i.e. Template is 0 or less.
                            while (LTemplateInfo.Template > 0)
                            {
                                if (LTemplateInfo.Template == ADocID)
                                {
                                    throw new Exception("Recursive templates detected");
                                }
                                LTemplateInfo = GetDocumentWithDefaultItem(LTemplateInfo.Template);
                            }
                        }

                        string LSQL = "UPDATE DOC SET TEMPLATE_ID = @ATEMPLATE WHERE DOC_ID = @AID";
                        FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                        LCommand.Parameters.Add("@AID", FbDbType.Integer);
                        LCommand.Parameters.Add("@ATEMPLATE", FbDbType.Integer);
                        LCommand.Parameters[0].Value = ADocID;
                        LCommand.Parameters[1].Value = ATemplateID;
                        LCommand.ExecuteNonQuery();
                        LCommand.Dispose();

                        // The exceptions above are thrown before any UPDATE runs, so a rejected
                        // change leaves TEMPLATE_ID unchanged.
                        trans.Commit();
                    }
                    else
                    {
                        string LSQL = "UPDATE DOC SET TEMPLATE_ID = NULL WHERE DOC_ID = @AID";
                        FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                        LCommand.Parameters.Add("@AID", FbDbType.Integer);
                        LCommand.Parameters[0].Value = ADocID;
                        LCommand.ExecuteNonQuery();
                        LCommand.Dispose();

                        trans.Commit();
                    }

                    // Done after either branch has committed, so later reads see the new template.
                    InvalidateCache();

                    // The document is read again after the cache is invalidated, and the ID it
                    // returns is what DbDeleteDeployInOtherDocuments is given.
                    DocInfo LChangedInfo = GetDocumentWithDefaultItem(ADocID);
                    DbDeleteDeployInOtherDocuments(LChangedInfo.ID);
                    DbDeleteDeployInOtherDocuments(LChangedInfo.ID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Same shape as SetDocTemplateID without the cycle check: a positive AStyleSheetID is
        /// written to DOC.STYLESHEET, and anything else sets it to NULL.
        /// </summary>
        internal void SetDocStylesheetID(int ADocID, int AStyleSheetID)
        {
            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    if (AStyleSheetID > 0)
                    {
                        string LSQL = "UPDATE DOC SET STYLESHEET = @ACSS WHERE DOC_ID = @AID";
                        FbCommand LCommand = new FbCommand(LSQL, LConn, trans);

                        LCommand.Parameters.Add("@AID", FbDbType.Integer);
                        LCommand.Parameters.Add("@ACSS", FbDbType.Integer);
                        LCommand.Parameters[0].Value = ADocID;
                        LCommand.Parameters[1].Value = AStyleSheetID;
                        LCommand.ExecuteNonQuery();
                        LCommand.Dispose();

                        trans.Commit();
                    }
                    else
                    {
                        string LSQL = "UPDATE DOC SET STYLESHEET = NULL WHERE DOC_ID = @AID";
                        FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                        LCommand.Parameters.Add("@AID", FbDbType.Integer);
                        LCommand.Parameters[0].Value = ADocID;
                        LCommand.ExecuteNonQuery();
                        LCommand.Dispose();

                        trans.Commit();
                    }

                    // As with templates, the cache is invalidated before the document is read
                    // back, and the ID of that read drives DbDeleteDeployInOtherDocuments.
                    InvalidateCache();

                    DocInfo LDocInfo = GetDocumentWithDefaultItem(ADocID);
                    DbDeleteDeployInOtherDocuments(LDocInfo.ID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }
        }

        /// <summary>
        /// Looks a project up by ACTUAL_NAME. It returns -1 when no row matches; if several rows
        /// match, the reader loop keeps overwriting the result, so the last row read wins.
        /// </summary>
        internal int GetProjectIDFromName(string AProjectName)
        {
            int LProjectID = -1;

            FbConnection LConn = OpenConnection();
            try
            {
                FbTransaction LTrans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "SELECT PROJECT_ID FROM PROJECT WHERE ACTUAL_NAME = @APROJECTNAME";
                    FbCommand LCommand = new FbCommand(LSQL, LConn, LTrans);
                    LCommand.Parameters.Add("@APROJECTNAME", FbDbType.VarChar);
                    LCommand.Parameters[0].Value = AProjectName;
                    FbDataReader LReader = LCommand.ExecuteReader();
                    try
                    {
                        // Each row replaces LProjectID, which is why the result depends on row
                        // order when names repeat.
                        while (LReader.Read())
                        {
                            LProjectID = LReader.GetInt32(0);
                        }
                    }
                    finally
                    {
                        LReader.Close();
                        LCommand.Dispose();
                    }

                    // The query only reads, but it still runs inside a transaction that is
                    // committed once the reader is closed.
                    LTrans.Commit();
                }
                catch
                {
                    LTrans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(LConn);
            }

            return LProjectID;
        }
    }
}
