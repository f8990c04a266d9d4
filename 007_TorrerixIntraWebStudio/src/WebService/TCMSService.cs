using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.Firebird;

namespace Torrerix.IntraWeb.Studio.WebService
{
    partial class TCMSService
    {
        internal void SetProjectCurrentSkin(int AProjectID, int ASkinID)
        {
            string LSQL = "SELECT CURRENTSKIN FROM PROJECT WHERE PROJECT_ID = " + AProjectID.ToString();

            while (true)
            {
                // Locate the current skin if one is set
                int LID = GetScalarInt(LSQL);
                if (LID == -1) { break; }

                // Relink the main document to the new skin
                DocInfo LRoot =(DocInfo)GetPathInfo(LID, @"main", false);
                DocInfo LRootInfo = GetPathInfo(ASkinID, @"main", false);
                if (LRoot != null && LRootInfo != null)
                {
                    SetDocParentTemplateID(AProjectID, LRoot.ID, LRootInfo.ID, true);
                }

            IdNameDS LDocIDs = GetDocs(@"SELECT DOC_ID ID, HTMLPATH NAME FROM DOC WHERE PROJECT_ID = " + LID.ToString() + " AND DOCUMENT_TYPE = 4");

            foreach (IdNameDS.ListRow LDocID in LDocIDs.List)
            {
                DocInfo LDocInfo = GetPathInfo(ASkinID, LDocID.Name, false);
                if (LDocInfo == null)
                {
                    LDocInfo = LRootInfo;
                }
                SetDocParentTemplateID(AProjectID, LDocID.ID, LDocInfo.ID, true);
            }

            break;
            }

            string LUpdateSQL = "UPDATE PROJECT SET CURRENTSKIN = " + ASkinID.ToString() + " WHERE PROJECT_ID = " + AProjectID.ToString();

            ExecuteSQL(LUpdateSQL);
        }

        internal void SetDocInputFiles(int ADocID, string AFiles)
        {
            FbConnection LConn = GetConnection();
            try
            {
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
                ReleaseConnection(LConn);
            }
        }

        internal void SetDocIncludeRSSFeed(int ADocID, bool AIncludeInRSSFeed)
        {
            FbConnection LConn = GetConnection();
            try
            {
                FbTransaction LTrans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE DOC SET INCLUDEINRSSFEED = @AINCLUDE WHERE DOC_ID = @AID";

                	FbCommand LCommand = new FbCommand(LSQL, LConn, LTrans);
                	LCommand.Parameters.Add("@AID", FbDbType.Integer);
                	LCommand.Parameters.Add("@AINCLUDE", FbDbType.VarChar);

                    if (AIncludeInRSSFeed)
                    {
                        LCommand.Parameters[1].Value = 1;
                    }
                    else
                    {
                        LCommand.Parameters[1].Value = System.DBNull.Value;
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
                ReleaseConnection(LConn);
            }
        }

        internal void SetFolderExcludeFromIterator(int AFolderID, bool AExcludeFromIterator)
        {
            FbConnection LConn = GetConnection();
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
                        LCommand.Parameters[1].Value = 1;
                    }
                    else
                    {
                        LCommand.Parameters[1].Value = System.DBNull.Value;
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
                ReleaseConnection(LConn);
            }
        }

        internal void SetDocSummary(int ADocID, string ASummary)
        {
            FbConnection LConn = GetConnection();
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

                    InvalidateDoc(ADocID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                ReleaseConnection(LConn);
            }
        }

        internal void SetDocTitle(int ADocID, string ATitle)
        {
            FbConnection LConn = GetConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    string LSQL = "UPDATE DOCITEM SET DISPLAYNAME = @ATITLE WHERE DOCITEM_ID = @AID";

                    FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                    LCommand.Parameters.Add("@AID", FbDbType.Integer);
                    LCommand.Parameters.Add("@ATITLE", FbDbType.VarChar);

                    LCommand.Parameters[0].Value = ADocID;
                    LCommand.Parameters[1].Value = ATitle;

                    LCommand.ExecuteNonQuery();
                    LCommand.Dispose();

                    trans.Commit();

                    InvalidateDoc(ADocID);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                ReleaseConnection(LConn);
            }
        }

        internal void SetDocName(int ADocID, string ADocName)
        {
            FbConnection LConn = GetConnection();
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

                    InvalidateDocPaths(ADocID, true);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                ReleaseConnection(LConn);
            }
        }

        internal int GetFolderInheritedTemplate(int AFolderID)
        {
            FolderInfo LFolderInfo = GetFolderInfo(AFolderID);
            int LTemplateID = LFolderInfo.DefaultTemplate;
            const int TEMPLATE_INHERIT = -1;

            if (LTemplateID != TEMPLATE_INHERIT)
            {
                return LFolderInfo.DefaultTemplate;
            }

            if (LFolderInfo.ParentFolderID > 0)
            {
                return GetFolderInheritedTemplate(LFolderInfo.ParentFolderID);
            }

            return -1;
        }

        internal void SetDocDefaultTemplate(int AID, int ATemplate)
        {
            FbConnection LConn = GetConnection();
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
                        LCommand.Parameters[2].Value = 1;
                    }
                    else if (ATemplate == -1)
                    {
                        LCommand.Parameters[1].Value = System.DBNull.Value;
                        LCommand.Parameters[2].Value = 1;
                    }
                    else
                    {
                        LCommand.Parameters[1].Value = ATemplate;
                        LCommand.Parameters[2].Value = System.DBNull.Value;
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
                ReleaseConnection(LConn);
            }
        }

        internal void SetDocTemplateID(int ADocID, int ATemplateID)
        {
            FbConnection LConn = GetConnection();
            try
            {
                FbTransaction trans = LConn.BeginTransaction();
                try
                {
                    if (ATemplateID > 0)
                    {
                        //
                        // Ensure no recursive templates are present
                        //

                        DocInfo LDocInfo = (DocInfo)GetItemInfo(ADocID);
                        if (LDocInfo.DocumentType == DocumentType.Template)
                        {
                            if (ADocID == ATemplateID)
                            {
                                throw new Exception("Recursive templates detected");
                            }

                            DocInfo LTemplateInfo = (DocInfo)GetItemInfo(ATemplateID);

                            while (LTemplateInfo.Template > 0)
                            {
                                if (LTemplateInfo.Template == ADocID)
                                {
                                    throw new Exception("Recursive templates detected");
                                }
                                LTemplateInfo = (DocInfo)GetItemInfo(LTemplateInfo.Template);
                            }
                        }

                        string LSQL = "UPDATE DOC SET TEMPLATE = @ATEMPLATE WHERE DOC_ID = @AID";
                        FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                        LCommand.Parameters.Add("@AID", FbDbType.Integer);
                        LCommand.Parameters.Add("@ATEMPLATE", FbDbType.Integer);
                        LCommand.Parameters[0].Value = ADocID;
                        LCommand.Parameters[1].Value = ATemplateID;
                        LCommand.ExecuteNonQuery();
                        LCommand.Dispose();

                        trans.Commit();
                    }
                    else
                    {
                        string LSQL = "UPDATE DOC SET TEMPLATE = NULL WHERE DOC_ID = @AID";
                        FbCommand LCommand = new FbCommand(LSQL, LConn, trans);
                        LCommand.Parameters.Add("@AID", FbDbType.Integer);
                        LCommand.Parameters[0].Value = ADocID;
                        LCommand.ExecuteNonQuery();
                        LCommand.Dispose();

                        trans.Commit();
                    }

                    InvalidateStore(ADocID);

                    DocInfo LChangedInfo = (DocInfo)GetItemInfo(ADocID);
                    UpdateTemplateStyleSheet(LChangedInfo);
                    UpdateTemplateDocs(LChangedInfo);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                ReleaseConnection(LConn);
            }
        }

        internal void SetDocStylesheetID(int ADocID, int AStyleSheetID)
        {
            FbConnection LConn = GetConnection();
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

                    InvalidateStore(ADocID);

                    DocInfo LDocInfo = (DocInfo)GetItemInfo(ADocID);
                    UpdateTemplateStyleSheet(LDocInfo);
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                ReleaseConnection(LConn);
            }
        }

        internal int GetProjectIDFromName(string AProjectName)
        {
            int LProjectID = -1;

            FbConnection LConn = GetConnection();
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
                ReleaseConnection(LConn);
            }

            return LProjectID;
        }
    }
}
