/*
 * Opens Firebird connections to the database at sDBPath and, on the first successful open per
 * instance, reads the version and build from SYSTEMINFO to decide whether to upgrade the schema
 * and clean up deployment data. The databaseChecked field is shared state: it is set before any
 * upgrade work, so the nested OpenConnection calls made by FixFolderProjects and the skins fix
 * return plain connections. An upgrade goes through a backup, DBChecker.Execute, then data fixes
 * chosen by the version read before upgrading. RepairDatabase reuses FixFolderProjects, then
 * realigns documents, renumbers INDEXVALUE and relinks texts in one transaction. Connections
 * returned here belong to the caller and are meant to be released with CloseConnection.
 * SmartReplace is a separate static helper that rewrites the text between two delimiters.
 */
using System;
using System.Text;

namespace Torrerix.IntraWeb.Studio.WebService
{
    internal partial class WDMBase
    {
        /// <summary>
        /// Returns an open connection that the caller must close. On the first call per instance it
        /// may also back up the database, upgrade it and reopen before returning.
        /// </summary>
        internal FirebirdSql.Data.FirebirdClient.FbConnection OpenConnection()
        {
            FirebirdSql.Data.FirebirdClient.FbConnection c;


            // Abre conexão
            try
            {
                c = new FirebirdSql.Data.FirebirdClient.FbConnection(sDBPath);
                c.Open();
            }
            catch (Exception e)
            {
                // Any failure while creating or opening the connection reaches callers as
                // DBConnectionException, carrying only the message of the original exception.
                throw new DBConnectionException(e.Message);
            }

            if (!databaseChecked)
            {
                // The flag is set before the check runs, so the OpenConnection calls nested inside
                // the upgrade below skip this block and do not recurse.
                databaseChecked = true;

                // Verifica versão do BD
                int DBVersion;
                // Atualizar means the schema is older than DBChecker.ExpectedDBVersion.
                // AtualizarBuild means deployment data must be cleared because of a schema upgrade
                // or a changed build string.
                bool Atualizar;
                bool AtualizarBuild;

                Atualizar = false;
                AtualizarBuild = false;
                // These defaults mean that an empty SYSTEMINFO table leaves both flags false, so
                // neither the upgrade nor the clean-up runs.
                DBVersion = 0;

                FirebirdSql.Data.FirebirdClient.FbTransaction ta = c.BeginTransaction();
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmSystemInfo = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM SYSTEMINFO", c, ta);
                    FirebirdSql.Data.FirebirdClient.FbDataReader rd = cmSystemInfo.ExecuteReader();
                    try
                    {
                        if (rd.Read())
                        {
                            // The second column of the first SYSTEMINFO row holds the schema
                            // version. A lower value than expected turns on both flags, so an
                            // upgrade always implies the build clean-up.
                            DBVersion = rd.GetInt32(1);
                            Atualizar = AtualizarBuild = DBVersion < global::Torrerix.IntraWeb.Studio.DBCheck.DBChecker.ExpectedDBVersion;

                            if (!AtualizarBuild)
                            {
                                // Verifica BUILD do sistema.
                                string BuildVersion = "";
                                if (!rd.IsDBNull(2))
                                    BuildVersion = rd.GetString(2);
                                // A NULL build column is read as "", and any mismatch with
                                // GetVersionString triggers the clean-up even when the schema
                                // version is current.
                                AtualizarBuild = this.GetVersionString() != BuildVersion;
                            }
                        }
                    }
                    finally
                    {
                        rd.Close();
                        cmSystemInfo.Dispose();
                    }

                    // The transaction is used only for reading. On an error it is rolled back and
                    // the exception propagates out of OpenConnection.
                    ta.Commit();
                }
                catch
                {
                    ta.Rollback();
                    throw;
                }

                if (Atualizar)
                {
                    // Fecha conexão
                    c.Close();

                    // Cria Backup Automático
                    c = null;

                    try
                    {
                        // Backup errors are swallowed, so the upgrade continues even when no
                        // backup could be made.
                        global::Torrerix.IntraWeb.Studio.DBCheck.DBChecker.CreateBackup(sDBPath);
                    }
                    catch
                    {
                    }

                    // Abre conexão
                    c = new FirebirdSql.Data.FirebirdClient.FbConnection(sDBPath);
                    // A fresh connection is opened after the backup because the previous one was
                    // closed before the backup ran.
                    c.Open();

                    try
                    {
                        // Executa alterações do BD
                        if (new global::Torrerix.IntraWeb.Studio.DBCheck.DBChecker().Execute(c))
                        {
                            // Faz as correções necessárias após a aplicação das alterações no BD

                            if (this.ExecuteQuery("SELECT COUNT(*) FROM DEVELOPER") == 0)
                            {
                                // If the upgrade leaves the DEVELOPER table empty, one row is
                                // seeded with an id from the GDEVELOPER_ID generator, with
                                // ISDBADMIN and ISACTIVE set to 'F'.
                                this.ExecuteNonQuery("INSERT INTO DEVELOPER (DEVELOPER_ID,NAME,DESCRIPTION,USERNAME,USERPASS,EMAIL,ISDBADMIN,ISACTIVE)VALUES(GEN_ID(GDEVELOPER_ID,1),'Admin','','Admin','Admin','Admin','F','F')");
                            }

                            // Every threshold is tested against the version read before the
                            // upgrade. A database at version 40 therefore gets the fixes for
                            // versions below 42 and below 43, but not those below 33 and below 27.
                            if (DBVersion < 33)
                            {
                                // Runs before the language and skins fixes. Those fixes join
                                // FOLDER and DOC to PROJECT through the project columns that this
                                // call corrects.
                                this.FixFolderProjects();
                            }

                            if (DBVersion < 42)
                            {
                                // Copies each project's default language into its folders and
                                // documents through a correlated subquery. A row whose project id
                                // matches no PROJECT row gets NULL.
                                this.ExecuteNonQuery("UPDATE FOLDER SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = FOLDER.PROJECT)");
                                this.ExecuteNonQuery("UPDATE DOC SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = DOC.PROJECT)");
                            }

                            if (DBVersion < 43)
                            {
                                // Atribui diretório den skins que porventura estejam na pasta raiz inadequadamente
                                FirebirdSql.Data.FirebirdClient.FbConnection cnDummy = this.OpenConnection();
                                try
                                {
                                    FirebirdSql.Data.FirebirdClient.FbTransaction taSkins = cnDummy.BeginTransaction();
                                    try
                                    {
                                        // First pass: a root-level folder named '$SKINS', compared
                                        // case-insensitively, becomes the skins folder of every
                                        // project that has none yet. Column 0 is the folder id and
                                        // column 1 the project id.
                                        FirebirdSql.Data.FirebirdClient.FbCommand cmSkins = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT FOLDER_ID, PROJECT, PARENTFOLDER FROM FOLDER, PROJECT WHERE FOLDER.PROJECT = PROJECT.PROJECT_ID AND PROJECT.ROOTFOLDER = FOLDER.PARENTFOLDER AND PROJECT.SKINSFOLDER IS NULL AND UPPER(FOLDER.NAME) = '$SKINS'", cnDummy, taSkins);
                                        FirebirdSql.Data.FirebirdClient.FbDataReader rd = cmSkins.ExecuteReader();
                                        try
                                        {
                                            while (rd.Read())
                                            {
                                                int rdSkinsFolder = rd.GetInt32(0);
                                                int rdProject = rd.GetInt32(1);
                                                this.ExecuteNonQuery("UPDATE PROJECT SET SKINSFOLDER = " + rdSkinsFolder + " WHERE PROJECT_ID = " + rdProject);
                                            }
                                        }
                                        finally
                                        {
                                            rd.Close();
                                            cmSkins.Dispose();
                                        }

                                        // Second pass, using the same rule for a root-level folder
                                        // named 'SKINS'.
                                        cmSkins = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT FOLDER_ID, PROJECT, PARENTFOLDER FROM FOLDER, PROJECT WHERE FOLDER.PROJECT = PROJECT.PROJECT_ID AND PROJECT.ROOTFOLDER = FOLDER.PARENTFOLDER AND PROJECT.SKINSFOLDER IS NULL AND UPPER(FOLDER.NAME) = 'SKINS'", cnDummy, taSkins);
                                        rd = cmSkins.ExecuteReader();
                                        try
                                        {
                                            while (rd.Read())
                                            {
                                                int rdSkinsFolder = rd.GetInt32(0);
                                                int rdProject = rd.GetInt32(1);
                                                this.ExecuteNonQuery("UPDATE PROJECT SET SKINSFOLDER = " + rdSkinsFolder + " WHERE PROJECT_ID = " + rdProject);
                                            }
                                        }
                                        finally
                                        {
                                            rd.Close();
                                            cmSkins.Dispose();
                                        }

                                        taSkins.Commit();
                                    }
                                    catch
                                    {
                                        taSkins.Rollback();
                                        throw;
                                    }
                                }
                                finally
                                {
                                    this.CloseConnection(cnDummy);
                                }

                                // Salvará o campo DEFAULTLANGUAGE em FOLDER e DOC
                                this.ExecuteNonQuery("UPDATE FOLDER SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = FOLDER.PROJECT)");
                                // The default language is copied again after the skins fix, so
                                // databases below version 43 get this step even when they were
                                // already at 42.
                                this.ExecuteNonQuery("UPDATE DOC SET DEFAULTLANGUAGE = (SELECT PROJECT.DEFAULTLANGUAGE FROM PROJECT WHERE PROJECT.PROJECT_ID = DOC.PROJECT)");
                            }

                            if (DBVersion < 27)
                            {
                                // Runs after all other fixes, so the cache is invalidated once the
                                // data changes are in place.
                                this.InvalidateCache();
                            }
                        }
                    }
                    catch
                    {
                        // Clearing the flag makes the next OpenConnection call retry the whole
                        // check and upgrade instead of returning an unchecked database.
                        databaseChecked = false;

                        throw;
                    }

                    // Fecha conexão
                    if (c != null)
                        c.Close();

                    c = null;

                    // Abre conexão
                    c = new FirebirdSql.Data.FirebirdClient.FbConnection(sDBPath);
                    // The caller receives a new connection opened after the upgrade rather than
                    // the one DBChecker worked on.
                    c.Open();
                }

                // Reached either after an upgrade or when only the build string differs. The build
                // string is written back at the end, so the next instance's first call finds a
                // match and skips this step.
                if (AtualizarBuild)
                {
                    // Executa script de clean-up
                    this.ExecuteNonQuery("DELETE FROM DEPLOYEDDOC");
                    // Deployment records are cleared (deployed documents and support file lists),
                    // so deployment data built before the change is not kept.
                    this.ExecuteNonQuery("UPDATE DEPLOY SET DEPLOYSUPPORTFILES=NULL");

                    this.ExecuteNonQuery("update SystemInfo set BUILDVERSION = '" + this.GetVersionString() + "' where SYSTEMINFO_ID = 1");
                }
            }

            // Returns null only if an earlier step threw. Otherwise the connection is open and
            // owned by the caller.
            return c;
        }


        internal void PrepareMigration(bool iw, bool bp)
        {
        }


        public static string SmartReplace(string ASource, string AQuery, SourceFilter AReplaceFunction, bool ACaseSensitive, object AO)
        {
            int I = AQuery.IndexOf("*");

            string LLeftQuery = AQuery;

            string LUpperSource;

            LLeftQuery = LLeftQuery.Substring(0, I).ToUpper();
            string LRightQuery = AQuery.Substring(I + 1).ToUpper();

            LUpperSource = ASource.ToUpper();

            // Both delimiters and the source are upper-cased, so matching ignores case while the
            // replacement is built from the original ASource slices.
            I = LUpperSource.IndexOf(LLeftQuery);

            while (I > -1)
            {
                // The right delimiter is searched from the start of the left match. With query
                // "<*>" and source "a<b>c<d>e", the first match gives I=1 and J=3, so middle is
                // "b".
                int J = LUpperSource.IndexOf(LRightQuery, I);

                if (J > -1)
                {
                    string LSource = ASource.Substring(0, I + LLeftQuery.Length);
                    string LMiddle = ASource.Substring(I + LLeftQuery.Length, J - (I + LLeftQuery.Length));
                    string LRight = ASource.Substring(J);

                    // The delimiters stay in place and only the middle changes. If no right
                    // delimiter follows, the text is left as is and the search simply moves on.
                    ASource = LSource + AReplaceFunction(LMiddle, AO) + LRight;
                }

                // The upper-case copy is rebuilt because the replacement may change the string
                // length.
                LUpperSource = ASource.ToUpper();

                // The next search resumes one character after the previous left match. In the
                // example it finds "<" at 4 and processes "d", giving "a<B>c<D>e" for an
                // upper-casing function.
                I = LUpperSource.IndexOf(LLeftQuery, I + 1);
            }


            return ASource;
        }

        /// <summary>
        /// Counterpart of OpenConnection. Any exception from Close, including the one raised for a
        /// null connection, is swallowed so that finally blocks can call this without masking an
        /// earlier error.
        /// </summary>
        internal void CloseConnection(FirebirdSql.Data.FirebirdClient.FbConnection connection)
        {
            try
            {
                // Fecha conexão
                connection.Close();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Faz a atribuição dos projetos das pastas corretamente em todas as pastas do sistema
        /// </summary>
        internal void FixFolderProjects()
        {
            // Opens its own connection and transaction for reading. The corrective updates go
            // through ExecuteNonQuery with the folder id supplied for @AID.
            FirebirdSql.Data.FirebirdClient.FbConnection cnDummy = this.OpenConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction ta = cnDummy.BeginTransaction();
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbCommand cmFolderProject = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT FOLDER_ID, PROJECT, PARENTFOLDER FROM FOLDER", cnDummy, ta);
                    FirebirdSql.Data.FirebirdClient.FbDataReader rd = cmFolderProject.ExecuteReader();
                    try
                    {
                        while (rd.Read())
                        {
                            int rdFolderId = rd.GetInt32(0);
                            // A NULL project is read as -1. Unless GetFolderProjectID also returns
                            // -1, the folder is rewritten with the project derived from its folder
                            // id.
                            int rdFolderProject = -1;
                            if (!rd.IsDBNull(1))
                                rdFolderProject = rd.GetInt32(1);
                            int rdParentFolderProject = this.GetFolderProjectID(rdFolderId);
                            if (rdFolderProject != rdParentFolderProject)
                            {
                                this.ExecuteNonQuery("UPDATE FOLDER SET PROJECT = " + rdParentFolderProject + " WHERE FOLDER_ID = @AID", rdFolderId);
                            }
                        }
                    }
                    finally
                    {
                        rd.Close();
                        cmFolderProject.Dispose();
                    }

                    // Commit or rollback covers the reading transaction. In both cases the
                    // connection is closed by CloseConnection in the outer finally.
                    ta.Commit();
                }
                catch
                {
                    ta.Rollback();
                    throw;
                }
            }
            finally
            {
                this.CloseConnection(cnDummy);
            }
        }


        /// <summary>
        /// Returns true when every repair step completes. Any exception is caught and turned into
        /// false, so callers cannot tell which step failed.
        /// </summary>
        internal bool RepairDatabase(bool cleanOrphans)
        {
            try
            {
                // The backup is attempted first. Failures are ignored so that a repair can run
                // even when no backup could be made.
                Torrerix.IntraWeb.Studio.DBCheck.DBChecker.CreateBackup(sDBPath);
            }
            catch
            {
                // Ignora erro na Criação do Backup
            }

            try
            {
                // Folder projects are corrected first because the document step below copies each
                // document's project from its folder via GetFolderProjectID.
                this.FixFolderProjects();

                FirebirdSql.Data.FirebirdClient.FbConnection cnDummy = this.OpenConnection();
                try
                {
                    FirebirdSql.Data.FirebirdClient.FbTransaction ta = cnDummy.BeginTransaction();
                    try
                    {
                        FirebirdSql.Data.FirebirdClient.FbCommand cmDocs = new FirebirdSql.Data.FirebirdClient.FbCommand(string.Intern("SELECT DOC_ID, PROJECT, FOLDER FROM DOC"), cnDummy, ta);
                        FirebirdSql.Data.FirebirdClient.FbDataReader rd = cmDocs.ExecuteReader();
                        try
                        {
                            while (rd.Read())
                            {
                                int rdDocId = rd.GetInt32(0);
                                // As for folders, a NULL document project is read as -1 and is
                                // rewritten with its folder's project.
                                int rdDocProject = -1;
                                if (!rd.IsDBNull(1))
                                    rdDocProject = rd.GetInt32(1);
                                int rdFolderProject = this.GetFolderProjectID(rd.GetInt32(2));
                                if (rdDocProject != rdFolderProject)
                                {
                                    this.ExecuteNonQuery(string.Intern("UPDATE DOC SET PROJECT = ") + rdFolderProject.ToString() + string.Intern(" WHERE DOC_ID = @AID"), rdDocId);
                                }
                            }
                        }
                        finally
                        {
                            rd.Close();
                            cmDocs.Dispose();
                        }

                        FirebirdSql.Data.FirebirdClient.FbCommand cmFolders = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT FOLDER_ID FROM FOLDER", cnDummy, ta);
                        rd = cmFolders.ExecuteReader();
                        try
                        {
                            while (rd.Read())
                            {
                                int rdFolderId = rd.GetInt32(0);
                                // Starts at 0, so a folder with no indexed documents (MAX is NULL)
                                // numbers its unindexed documents from 1.
                                int MaxIndex = 0;

                                FirebirdSql.Data.FirebirdClient.FbCommand cmIndexDocs = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT MAX(INDEXVALUE) FROM DOC WHERE FOLDER = " + rdFolderId, cnDummy, ta);
                                FirebirdSql.Data.FirebirdClient.FbDataReader rd2 = cmIndexDocs.ExecuteReader();
                                if (rd2.Read() && !rd2.IsDBNull(0))
                                    MaxIndex = rd2.GetInt32(0);
                                rd2.Close();
                                cmIndexDocs.Dispose();

                                // Only documents of DOCUMENT_TYPE 1 with a missing or non-positive
                                // INDEXVALUE are numbered, in name order ignoring case, after the
                                // current maximum. With a maximum of 3 and documents "beta" and
                                // "Alpha", Alpha gets 4 and beta gets 5.
                                cmIndexDocs = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT DOC_ID FROM DOC WHERE FOLDER = " + rdFolderId + " AND DOCUMENT_TYPE = 1 AND ( INDEXVALUE is NULL or INDEXVALUE < 1 ) order by upper(name)", cnDummy, ta);
                                rd2 = cmIndexDocs.ExecuteReader();
                                while (rd2.Read())
                                {
                                    MaxIndex++;
                                    this.ExecuteNonQuery("UPDATE DOC SET INDEXVALUE = " + MaxIndex + string.Intern(" WHERE DOC_ID = @AID"), rd2.GetInt32(0));
                                }
                                rd2.Close();
                                cmIndexDocs.Dispose();
                            }
                        }
                        finally
                        {
                            rd.Close();
                            cmFolders.Dispose();
                        }

                        // Second pass over all folders, using the same rule for child folders with
                        // PARENTFOLDER equal to the outer folder id. Child folders are numbered in
                        // name order after the largest existing INDEXVALUE among their siblings.
                        cmFolders = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT FOLDER_ID FROM FOLDER", cnDummy, ta);
                        rd = cmFolders.ExecuteReader();
                        try
                        {
                            while (rd.Read())
                            {
                                int rdFolderId = rd.GetInt32(0);
                                int MaxIndex = 0;

                                FirebirdSql.Data.FirebirdClient.FbCommand cmIndexFolders = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT MAX(INDEXVALUE) FROM FOLDER WHERE PARENTFOLDER = " + rdFolderId, cnDummy, ta);
                                FirebirdSql.Data.FirebirdClient.FbDataReader rd2 = cmIndexFolders.ExecuteReader();
                                if (rd2.Read() && !rd2.IsDBNull(0))
                                    MaxIndex = rd2.GetInt32(0);
                                rd2.Close();
                                cmIndexFolders.Dispose();

                                cmIndexFolders = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT FOLDER_ID FROM FOLDER WHERE PARENTFOLDER = " + rdFolderId + " AND ( INDEXVALUE is NULL or INDEXVALUE < 1 ) order by upper(name)", cnDummy, ta);
                                rd2 = cmIndexFolders.ExecuteReader();
                                while (rd2.Read())
                                {
                                    MaxIndex++;
                                    this.ExecuteNonQuery("UPDATE FOLDER SET INDEXVALUE = " + MaxIndex + " WHERE FOLDER_ID = @AID", rd2.GetInt32(0));
                                }
                                rd2.Close();
                                cmIndexFolders.Dispose();
                            }
                        }
                        finally
                        {
                            rd.Close();
                            cmFolders.Dispose();
                        }

                        // Refaz os vínculos dos documentos
                        FirebirdSql.Data.FirebirdClient.FbCommand cmIndexDoc = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT DOCITEM_ID, PROJECT, DOCUMENT_TYPE FROM DOC, DOCITEM WHERE DOC.DOC_ID = DOCITEM.DOC_ID", cnDummy, ta);
                        rd = cmIndexDoc.ExecuteReader();
                        try
                        {
                            while (rd.Read())
                            {
                                // Only DOCITEM rows of Static, Variable, Template and Snippet
                                // documents are relinked. Other types are skipped.
                                DocumentType dtType = this.CodeToDocumentType(rd.GetInt32(2));

                                if (dtType != DocumentType.Static &&
                                    dtType != DocumentType.Variable &&
                                    dtType != DocumentType.Template &&
                                    dtType != DocumentType.Snippet)
                                    continue;

                                int rdDocId = rd.GetInt32(0);
                                int rdProject = rd.GetInt32(1);

                                // Column 0 is the DOCITEM_ID. Its text is regenerated with GetData
                                // in Relink mode and written back through UpdateDocumentText for
                                // the same mode.
                                this.UpdateDocumentText(rdDocId, this.GetData(rdDocId, rdProject, OutputType.Relink), OutputType.Relink);
                            }
                        }
                        finally
                        {
                            rd.Close();
                            cmIndexDoc.Dispose();
                        }

                        // A failure anywhere in the document, index or relink steps rolls back
                        // this transaction and rethrows, which reaches the outer catch and returns
                        // false.
                        ta.Commit();
                    }
                    catch
                    {
                        ta.Rollback();
                        throw;
                    }
                }

                // Fecha a sessão
                finally
                {
                    this.CloseConnection(cnDummy);
                }

                if (cleanOrphans)
                {
                    // Runs only when cleanOrphans is true. Deployment records go first, then
                    // documents that have no DOCITEM in their project's default language, using
                    // the same subquery for both.
                    this.ExecuteNonQuery("delete from deployeddoc where doc_id not in ( select distinct doc_id from docitem, doc, project where doc.doc_id = docitem.doc_id and doc.project = project.PROJECT_ID and docitem.LANGUAGE = project.DEFAULTLANGUAGE  )");
                    this.ExecuteNonQuery("delete from doc         where doc_id not in ( select distinct doc_id from docitem, doc, project where doc.doc_id = docitem.doc_id and doc.project = project.PROJECT_ID and docitem.LANGUAGE = project.DEFAULTLANGUAGE  )");
                }

                // Correção do INDEXVALUE do Documento 
                this.ExecuteNonQuery(string.Intern("UPDATE doc SET INDEXVALUE = docitem_id from docitem where docitem.doc_id = doc.doc_id and DOCUMENT_TYPE < 6 and ( INDEXVALUE is NULL or INDEXVALUE < 1 );"));

                // Inherit Template nulo para false em pasta que possua Template por padrão.
                this.ExecuteNonQuery("UPDATE FOLDER SET INHERITTEMPLATE='F' WHERE DEFAULT_TEMPLATE IS NOT NULL");

                // Reached only after the optional orphan deletion and the two unconditional
                // updates above have also succeeded.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        internal int GetDBVersion()
        {
            return 1;
        }

        internal string GetStatusText()
        {
            // Returns the statusText field as it stands. Nothing in this part of the class assigns
            // it.
            return this.statusText;
        }

        internal void SetDBVersion(int version)
        {
        }

        internal void ResetState()
        {
        }

        internal bool HasDatabase()
        {
            return this.GetDBVersion() > 0;
        }

        internal int GetDBSchema()
        {
            return 1;
        }

        internal string GetBuildVersion(string key)
        {
            // Returns the same string that OpenConnection compares with, and stores into,
            // SYSTEMINFO.BUILDVERSION.
            return this.GetVersionString();
        }


        internal bool CheckDocument(int DBSchema)
        {
            int DBVersion = this.GetDBVersion();

            if (DBVersion == -1)
                return false;

            return (this.ExecuteQuery(string.Intern("SELECT SENHAPIAT FROM DOC WHERE DOC_ID = ") + DBSchema.ToString() + string.Intern(" AND ROWNUM <= ") + DBVersion.ToString()) == 1);
        }

        private string BuildSelectText(string TableName)
        {
            string Result = string.Intern("SELECT"),
                SQL = Result + string.Intern(" ");

            // Concatena dados
            SQL += string.Intern("TRIM( ");
            SQL += string.Intern("");
            SQL += string.Intern(" || ");
            SQL += string.Intern("");
            SQL += string.Intern(" || ");
            SQL += string.Intern("");
            SQL += string.Intern(" || ");
            SQL += string.Intern("");
            SQL += string.Intern(")");
            SQL += string.Intern(" SQLTEXT ");

            SQL += string.Intern(" FROM ") + TableName + string.Intern(" ORDER BY ");
            SQL += string.Intern("_ID");

            return SQL;
        }
    }
}
