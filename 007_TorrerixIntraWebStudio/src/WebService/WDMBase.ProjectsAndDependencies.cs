/*
 * Runs Firebird operations for projects and users and finds what a document depends on. AddProject
 * validates its input and the website limit, then takes generator IDs and runs three commands in
 * one transaction that commits only if all of them succeed. The GetDocDependences overloads
 * collect document IDs referenced in a page's HTML, then add its template and the CSS of each
 * template up the chain. The byte overloads and GetPageDependences convert or load the data and
 * hand it to the string version. UpdateUser and GetProjectInfo choose the row ID from the
 * developer count before writing or reading.
 */
using System;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio.WebService
{
    internal partial class WDMBase
    {
        internal ProjectInfo AddProject(string Name, string ShortName, int DefaultLanguage)
        {
            // The validation and limit checks run before a connection opens, so a rejected call
            // writes nothing.
            this.ValidateText(Name, true);
            this.ValidateText(ShortName, false);
            this.ValidateWebsiteLimit(true);
            ProjectInfo item = new ProjectInfo();
            item.Name = Name;
            item.ShortName = ShortName;
            item.DefaultLanguage = DefaultLanguage;
            item.IsMultiLanguage = false;
            FbConnection fbCon = this.OpenConnection();
            try
            {
                FbTransaction tr = fbCon.BeginTransaction();
                try
                {
                    //agora cria o folder principal do projeto
                    item.RootFolderID = GetGeneratorValue("", tr);
                    item.ID = GetGeneratorValue("", tr);
                    // The root folder has a NULL parent, both ordering flags set to 'T', and a
                    // name made from the project name, so "Intranet" becomes "Intranet_ROOT_".
                    string sInsert = "INSERT INTO FOLDER(FOLDER_ID, NAME, PARENTFOLDER, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, PROJECT, DEFAULTLANGUAGE) VALUES (@AID, @ANAME, NULL,'T','T', @APROJECT, @ADEFAULTLANGUAGE)";
                    FbCommand cmd = new FbCommand(sInsert, fbCon, tr);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("@ANAME", FbDbType.VarChar);
                    cmd.Parameters.Add("@APROJECT", FbDbType.Integer);
                    cmd.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
                    cmd.Parameters[0].Value = item.RootFolderID;
                    cmd.Parameters[1].Value = Name + "_ROOT_";
                    cmd.Parameters[2].Value = item.ID;
                    cmd.Parameters[3].Value = DefaultLanguage;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // Stores the new root folder ID on the project row with item.ID.
                    sInsert = "UPDATE PROJECT SET ROOTFOLDER = @AROOTFOLDER WHERE PROJECT_ID = @AID";
                    cmd = new FbCommand(sInsert, fbCon, tr);
                    cmd.Parameters.Add("@AID", FbDbType.Integer);
                    cmd.Parameters.Add("", FbDbType.VarChar);
                    cmd.Parameters.Add("@AROOTFOLDER", FbDbType.Integer);
                    cmd.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
                    cmd.Parameters.Add("", FbDbType.VarChar);
                    cmd.Parameters[0].Value = item.ID;
                    cmd.Parameters[1].Value = item.Name;
                    cmd.Parameters[2].Value = item.RootFolderID;
                    cmd.Parameters[3].Value = DefaultLanguage;
                    cmd.Parameters[4].Value = item.ShortName;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    sInsert = "";
                    cmd = new FbCommand(sInsert, fbCon, tr);
                    cmd.Parameters.Add("", FbDbType.Integer);
                    cmd.Parameters.Add("", FbDbType.Integer);
                    cmd.Parameters.Add("", FbDbType.Integer);
                    // A third generator value is drawn and bound together with the project ID and
                    // default language.
                    cmd.Parameters[0].Value = GetGeneratorValue("", tr);
                    cmd.Parameters[1].Value = item.ID;
                    cmd.Parameters[2].Value = item.DefaultLanguage;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // The returned item carries both generated IDs only after a successful commit.
                    tr.Commit();
                    return item;
                }
                catch
                {
                    // Any failure undoes all three commands and rethrows; the finally block closes
                    // the connection in every case.
                    tr.Rollback();
                    throw;
                }
            }
            finally
            {
                this.CloseConnection(fbCon);
            }
        }

        internal string GetThumbOfDoc(int docID)
        {
            // The key is built from the document ID, so document 42 is looked up as "THUMB_42".
            return GetThumbFileName("THUMB_" + docID.ToString());
        }

        internal IDDS GetDocDependences(DocInfo doc, string sHTML)
        {
            // Keeps the tag check, since onlyLinkHTMLEditor defaults to false.
            return GetDocDependences(doc, sHTML, false);
        }

        /// <summary>
        /// Builds the result in two scans of the HTML and a template walk. Each match is added as
        /// it is found, with no de-duplication here.
        /// </summary>
        internal IDDS GetDocDependences(DocInfo doc, string sHTML, bool onlyLinkHTMLEditor)
        {
            int start = 0;
            int pos = sHTML.IndexOf("<!--{IWX", start);
            IDDS dds = new IDDS();
            while (pos != -1)
            {
                // Only a marker with a quote at offset 9 is treated as a reference; its first 10
                // characters go to GetClearID, and only positive results are kept.
                if (sHTML.Substring(pos + 9, 1) == "\"")
                {
                    int posTag = sHTML.LastIndexOf("", pos);
                    string sTag = sHTML.Substring(posTag + 1);
                    sTag = sTag.Substring(0, sTag.IndexOf(""));
                    // When onlyLinkHTMLEditor is true the tag-name test is skipped, so every such
                    // marker counts.
                    if (onlyLinkHTMLEditor || sTag.ToUpper() == "" || sTag.ToUpper() == "LINK")
                    {
                        string sClearID = sHTML.Substring(pos, 10);
                        int clearID = GetClearID(sClearID);
                        if (clearID > 0)
                        {
                            dds.List.AddListRow(clearID);
                        }
                    }
                    start = pos + 10;
                }
                else
                {
                    start = pos + 2;
                }
                pos = sHTML.IndexOf("", start);
            }

            start = 0;
            // Second scan: the digits between "{%URL.DOC." (10 characters) and the next closing
            // brace and quote are taken as an ID, so {%URL.DOC.57}" yields 57.
            pos = sHTML.IndexOf("{%URL.DOC.", start);
            while (pos != -1)
            {
                int posFinal = sHTML.IndexOf("}\"", pos);
                try
                {
                    int posImg = sHTML.LastIndexOf("<img", pos);
                    string sTag = sHTML.Substring(posImg + 1);
                    sTag = sTag.Substring(0, sTag.IndexOf(""));
                    if (onlyLinkHTMLEditor || sTag.ToUpper() == "" || sTag.ToUpper() == "LINK")
                    {
                        // With no closing brace and quote after the match, posFinal is -1 and
                        // Substring throws; the outer catch skips that match and moves on.
                        string sLinkDoc = sHTML.Substring(pos + 10, posFinal - pos - 10);
                        try
                        {
                            // Text that is not a number is ignored, as are IDs of zero or less.
                            int id = int.Parse(sLinkDoc);
                            if (id > 0)
                            {
                                dds.List.AddListRow(id);
                            }
                        }
                        catch
                        {
                        }
                    }
                    start = pos + 10;
                }
                catch
                {
                    start = pos + 10;
                }
                pos = sHTML.IndexOf("{%URL.DOC.", start);
            }

            // The page's own template is a dependency; further templates up the chain are only
            // walked for their CSS.
            if (doc.Template > 0)
            {
                dds.List.AddListRow(doc.Template);
            }
            DocInfo current = doc;
            // Starting the visited list with the page's own ID stops cycles: if page 10 uses
            // template 20 and template 20 uses 10, the walk stops after reading template 20's CSS.
            System.Collections.ArrayList visited = new System.Collections.ArrayList(new int[] { doc.ID });
            while (true)
            {
                if (current.CSS > 0)
                {
                    dds.List.AddListRow(current.CSS);
                }
                if (current.Template <= 0 || visited.Contains(current.Template))
                {
                    break;
                }
                visited.Add(current.Template);
                current = this.GetDocumentWithDefaultItem(current.Template);
            }
            return dds;
        }

        internal IDDS GetDocDependences(DocInfo doc, byte[] bHTML)
        {
            return GetDocDependences(doc, ByteArrayToString(bHTML), false);
        }

        internal IDDS GetDocDependences(DocInfo doc, byte[] bHTML, bool onlyLinkHTMLEditor)
        {
            return GetDocDependences(doc, ByteArrayToString(bHTML), onlyLinkHTMLEditor);
        }

        internal IDDS GetPageDependences(int docID)
        {
            // docID is used as an item ID: GetDocItem resolves it to its owning document, and the
            // HTML is read with the same value, just as ExpandDocTags passes item.ID.
            DocInfo doc = this.GetDocumentWithDefaultItem(this.GetDocItem(docID).Doc_ID);
            byte[] bHTML = this.GetDocumentPriorData(docID);
            return GetDocDependences(doc, bHTML);
        }

        internal bool UpdateUser(string UserName, string Name, string Desc, string UserPass, string EMail, string IsDBAdmin, int iDOfUserAutor)
        {
            int ID = -1;
            bool IsNew = false;
            FbConnection fbCon = this.OpenConnection();
            try
            {
                FbTransaction tr = fbCon.BeginTransaction();
                try
                {
                    // The target user depends on the developer count and iDOfUserAutor.
                    if (GetDeveloperCount() == 1)
                    {
                        // With exactly one developer, a positive value picks that user, -100
                        // creates a new one from the generator, and -1 picks the last developer.
                        // Any other value leaves ID at -1, so the UPDATE targets USER_ID -1.
                        if (iDOfUserAutor > 0)
                        {
                            ID = iDOfUserAutor;
                        }
                        else if (iDOfUserAutor == -100)
                        {
                            ID = GetGeneratorValue("", tr);
                            IsNew = true;
                        }
                        else if (iDOfUserAutor == -1)
                        {
                            ID = GetLastDeveloperID();
                        }
                    }
                    else
                    {
                        ID = GetLastDeveloperID();
                    }

                    string sc;

                    if (IsNew)
                    {
                        // User fields are bound as parameters, while only the integer ID is put
                        // into the SQL text. Firebird turns the 'now' literal into the current
                        // timestamp.
                        sc = "INSERT INTO USER_(USER_ID,USERNAME,NAME,DESCRIPTION,USERPASS,EMAIL,ISDBADMIN,IMGPATH,CLEAREDIT,PROJECT,LASTUPDATE) VALUES (" + ID.ToString() + ",@USERNAME,@NAME,@DESCRIPTION,@USERPASS,@EMAIL,@ISDBADMIN,NULL,'T',NULL,'now')";
                    }
                    else
                    {
                        sc = "UPDATE USER_ SET USERNAME=@USERNAME,NAME=@NAME,DESCRIPTION=@DESCRIPTION,USERPASS=@USERPASS,EMAIL=@EMAIL,ISDBADMIN=@ISDBADMIN, CLEAREDIT='T', LASTUPDATE='now' WHERE USER_ID=" + ID;
                    }

                    FbCommand cmd = new FbCommand(sc, fbCon, tr);
                    cmd.Parameters.Add("@USERNAME", FbDbType.VarChar);
                    cmd.Parameters.Add("@NAME", FbDbType.VarChar);
                    cmd.Parameters.Add("@DESCRIPTION", FbDbType.VarChar);
                    cmd.Parameters.Add("@USERPASS", FbDbType.VarChar);
                    cmd.Parameters.Add("@EMAIL", FbDbType.VarChar);
                    cmd.Parameters.Add("@ISDBADMIN", FbDbType.Char);
                    cmd.Parameters[0].Value = UserName;
                    cmd.Parameters[1].Value = Name;
                    cmd.Parameters[2].Value = Desc;
                    cmd.Parameters[3].Value = UserPass;
                    cmd.Parameters[4].Value = EMail;
                    cmd.Parameters[5].Value = IsDBAdmin;

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    tr.Commit();

                    // Returns true only after a commit; failures are rethrown after rollback, so
                    // false is never returned.
                    return true;
                }
                catch (Exception)
                {
                    tr.Rollback();
                    throw;
                }
            }
            finally
            {
                this.CloseConnection(fbCon);
            }
        }

        internal void GetProjectInfo(ref string Name, ref string ShortName, ref string RootPath, ref string RootURL, ref string Field5, ref string Field6, int projectID)
        {
            int id;
            FbConnection conn = this.OpenConnection();
            try
            {
                FbTransaction tr = conn.BeginTransaction();
                try
                {
                    // The requested ID is used only when it is not -1 and there is exactly one
                    // developer; otherwise the last developer's ID is used.
                    if (projectID != -1)
                    {
                        if (GetDeveloperCount() == 1)
                        {
                            id = projectID;
                        }
                        else
                        {
                            id = this.GetLastDeveloperID();
                        }
                    }
                    else
                    {
                        id = this.GetLastDeveloperID();
                    }
                    string sSQL = "SELECT PROJECT.NAME, PROJECT.SHORTNAME, PROJECT.ROOTPATH, PROJECT.ROOTURL FROM PROJECT WHERE PROJECT_ID = " + id;
                    FbCommand cmd = new FbCommand(sSQL, conn, tr);
                    FbDataReader data = cmd.ExecuteReader();
                    try
                    {
                        // When no row matches, the ref arguments keep the values the caller passed
                        // in.
                        while (data.Read())
                        {
                            Name = data.GetString(0);
                            ShortName = data.GetString(1);
                            RootPath = data.GetString(2);
                            RootURL = data.GetString(3);
                            Field5 = data.GetString(4);
                            string s = data.GetString(5);
                            Field6 = s;
                        }
                    }
                    finally
                    {
                        // The reader is closed and the command disposed even if reading fails,
                        // before the rollback in the outer catch runs.
                        data.Close();
                        cmd.Dispose();
                    }
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
            finally
            {
                this.CloseConnection(conn);
            }
        }
    }
}
