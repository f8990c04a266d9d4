/*
 * Reads and writes developers, their project memberships and documents in a Firebird database, as
 * part of a partial class. The developer and project methods each open a connection through
 * OpenConnection, begin a transaction, commit on success, roll back and rethrow on any failure,
 * and close the connection in a finally block. GetDeveloperInfo builds a DeveloperInfo and fills
 * its two project lists through GetProjects. SaveDeveloper writes such a record back and then
 * hands its project lists to SaveProjectDevelopers, which replaces the stored membership rows. The
 * document methods chain helpers of the class to remove documents or folders and to copy a
 * document with its default item and several columns.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using FirebirdSql.Data.FirebirdClient; // Firebird dataprovider
using ICSharpCode.SharpZipLib.Zip; // SharpZipLib
using ICSharpCode.SharpZipLib.Checksum;

using Torrerix.IntraWeb.Studio;

namespace Torrerix.IntraWeb.Studio.WebService
{
	internal partial class WDMBase
	{
        /// <summary>
        /// Returns the IDs of projects the developer created or whose checkuser column equals the
        /// developer, filtered by the creator's stored password. With user true, only rows whose
        /// password trims to "&lt;!--nopass--&gt;" are kept; with user false, only the others. IDs
        /// come back in descending order, and no match gives an empty array.
        /// </summary>
        internal int[] GetProjects(int developerID, bool user)
        {
            ArrayList result = new ArrayList();

            FbConnection con = this.OpenConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    // Both placeholders get the same developerID, so one query covers both created
                    // and checkuser-linked projects; the join supplies the creator's PASSWORD used
                    // by the filter below.
                    string sql = "SELECT p.PROJECT_ID, d.PASSWORD FROM PROJECT p INNER JOIN DEVELOPER d on d.DEVELOPER_ID = p.CREATEDBY WHERE p.CREATEDBY = ? or checkuser = ? ORDER BY p.PROJECT_ID DESC";
                    FbCommand cmd = new FbCommand(sql, con, trans);

                    FbParameterCollection p = cmd.Parameters;

                    // The SQL uses positional "?" markers, so the order of these Add calls must
                    // match the order of the markers.
                    p.Add("@ID", FbDbType.Integer);
                    cmd.Parameters[0].Value = developerID;
                    p.Add("@ID2", FbDbType.Integer);
                    cmd.Parameters[1].Value = developerID;

                    FbDataReader r = cmd.ExecuteReader();
				    
                    try
                    {
                        while(r.Read())
                        {
                            if (user)
                            {
                                // The value is trimmed before comparing, so a padded column value
                                // still matches the marker.
                                if (r.GetString(1).Trim() == "<!--nopass-->")
                                {
                                    result.Add(r.GetInt32(0));
                                }
                            }
                            else
                            {
                                if (r.GetString(1).Trim() != "<!--nopass-->")
                                {
                                    result.Add(r.GetInt32(0));
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The reader is closed and the command disposed on both the success and
                        // failure paths, before the commit or rollback runs.
                        r.Close();
                        cmd.Dispose();
                    }

                    trans.Commit();
                }
                catch
                {
                    // Any failure, including one while reading, rolls back and rethrows the
                    // original exception; the outer finally still closes the connection.
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }

			// The ArrayList holds boxed ints; ToArray(typeof(int)) returns them as an int[].
			return (int[])result.ToArray(typeof(int));
		}
        
        /// <summary>
        /// Replaces all PROJECT_DEVELOPERS rows for id in one transaction. Every entry of users
        /// becomes a row with ISMANAGER 'F', and every entry of devs a row with 'T'. A null array
        /// adds nothing for its group, and a duplicate entry gets its own row. Example: id 4, users
        /// {1,2}, devs {3} leaves three rows.
        /// </summary>
        internal void SaveProjectDevelopers(int id, int[] users, int[] devs)
        {
            FbConnection con = this.OpenConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    // first delete the existing
                    string sql2 = "delete from PROJECT_DEVELOPERS where PROJECT_ID = " + id.ToString();
                    // The delete runs before the inserts, so rows left from an earlier save are
                    // never kept alongside the new ones.
                    FbCommand cmd2 = new FbCommand(sql2, con, trans);
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();

                    // insert users
                    if (users != null)
                    {
                        for (int i = 0; i < users.Length; i++)
                        {
                            int userid = users[i];
                            // Firebird converts the literal 'now' to the current moment when it is
                            // cast to a date or time type.
                            string sql = "insert into PROJECT_DEVELOPERS ( PROJECT_ID, DEVELOPER_ID, ISMANAGER, DT_CREATE) values ( " + id.ToString() + ", " + userid.ToString() + ",'F','now')";
                            FbCommand cmd = new FbCommand(sql, con, trans);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }

                    // insert repository managers
                    if (devs != null)
                    {
                        for (int i = 0; i < devs.Length; i++)
                        {
                            int userid = devs[i];
                            string sql = "insert into PROJECT_DEVELOPERS ( PROJECT_ID, DEVELOPER_ID, ISMANAGER, DT_CREATE ) values ( " + id.ToString() + ", " + userid.ToString() + ",'T','now')";
                            FbCommand cmd = new FbCommand(sql, con, trans);
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }

                    trans.Commit();
                }
                catch
                {
                    // The delete and the inserts share one transaction, so a failed insert also
                    // undoes the delete and keeps the previous rows.
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// Loads one developer and both project lists, or returns null if no row has the resolved
        /// ID.
        /// </summary>
        internal DeveloperInfo GetDeveloperInfo(int developerID)
        {
            DeveloperInfo di = null;
            
            // the -1 id means the data in the database is old
            //it can be that the db is corrupt... so we should look for the id real or use the last id
            if (developerID == -1 || this.GetDeveloperCount() != 1)
            {
                // Example: with 3 developers and an ID of 5, the ID is replaced by
                // GetLastDeveloperID's result. The passed ID is kept only when exactly one
                // developer exists and the ID is not -1.
                developerID = this.GetLastDeveloperID();
            }

            FbConnection con = this.OpenConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    string sql = "SELECT DEVELOPER_ID, NAME, DESCRIPTION, USERNAME, PASSWORD, EMAIL, ISADMIN " +
                        "FROM DEVELOPER WHERE DEVELOPER_ID = ?";

                    FbCommand cmd = new FbCommand(sql, con, trans);

                    cmd.Parameters.Add("@ID", FbDbType.Integer);
                    cmd.Parameters[0].Value = developerID;

                    FbDataReader r = cmd.ExecuteReader();
				    
                    try
                    {
                        // If several rows matched, the fields of the last row read are kept.
                        while(r.Read())
                        {
                            di = new DeveloperInfo();
                            di.ID = r.GetInt32(0);
							di.Name = r.GetString(1);
							di.Description = r.GetString(2);
							di.Username = r.GetString(3);
							di.Password = r.GetString(4);
							di.Email = r.GetString(5);
                            
							di.IsRepositoryAdmin = (r.GetString(6).Trim()=="T");

                            di.CannotChangePassword = false;

                            // UserOfProjects takes the user-false set and ManagerOfProjects the
                            // user-true set. Each call runs its own OpenConnection and transaction
                            // cycle while this reader is still open.
                            di.UserOfProjects = GetProjects(developerID, false);

							di.ManagerOfProjects = GetProjects(developerID, true);
                        }
                    }
                    finally
                    {
                        r.Close();
                        cmd.Dispose();
                    }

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
                CloseConnection(con);
            }

            return di;
        }

        internal void SaveDeveloper(DeveloperInfo info)
        {
            // Runs before any connection is opened, so a rejected password means no database work.
            this.ValidatePassword(info.Password);
			
			// A negative ID marks a developer that has not been stored yet.
			bool insert = ( info.ID < 0 );
			
			bool saveDev = false;

            FbConnection con = this.OpenConnection();
            try
            {
                FbTransaction trans = con.BeginTransaction();

                try
                {
                    string sql;

                    int curDev = this.GetDeveloperCount();

                    if (curDev == 1)
                    {
                        // in the case there are no other developers, don't verify
                        // this is an exception that can occur if user didn't click in add
                        // but just changed the settings
						saveDev = true;

                        if (insert)
                        {
                            // With one developer and a negative ID, a placeholder row (text fields
                            // 'a', ISADMIN 'T') is inserted. The ID from ExecuteLastIDSql is
                            // stored into info, so the UPDATE below overwrites the placeholder.
                            info.ID = this.ExecuteLastIDSql("insert into DEVELOPER (NAME,DESCRIPTION,USERNAME,PASSWORD,EMAIL,ISADMIN) values ('a','a','a','a','a','T')", trans);
                        }
                    }
                    else 
					if (info.ID != this.GetLastDeveloperID())
					{
						// the user can only save yourself
						throw new Exception("");
					}
					
					// All three branches choose the same UPDATE; saveDev only decides whether
					// memberships are saved afterwards. Example: with 2 developers and an ID equal
					// to the last one, the row is updated and memberships are left alone. With 2
					// developers and a different ID, an Exception with an empty message is thrown,
					// rolled back and rethrown.
					if (!saveDev)
					{
						sql = "update DEVELOPER set NAME=@NAME,DESCRIPTION=@DESCRIPTION,USERNAME=@USERNAME,USERPASS=@USERPASS,EMAIL=@EMAIL,ISDBADMIN=@ISDBADMIN where DEVELOPER_ID=@ID";
					}
					else
					if (insert)
                    {
                        sql = "update DEVELOPER set NAME=@NAME,DESCRIPTION=@DESCRIPTION,USERNAME=@USERNAME,USERPASS=@USERPASS,EMAIL=@EMAIL,ISDBADMIN=@ISDBADMIN where DEVELOPER_ID=@ID";
                    }
					else
					{
						sql = "update DEVELOPER set NAME=@NAME,DESCRIPTION=@DESCRIPTION,USERNAME=@USERNAME,USERPASS=@USERPASS,EMAIL=@EMAIL,ISDBADMIN=@ISDBADMIN where DEVELOPER_ID=@ID";
					}

					FbCommand cmd = new FbCommand(sql, con, trans);

					// Values are assigned by index below, so indexes 0 to 6 must stay in the order
					// of these Add calls.
					cmd.Parameters.Add("@ID", FbDbType.Integer);
					cmd.Parameters.Add("@NAME", FbDbType.VarChar);
					cmd.Parameters.Add("@USERNAME", FbDbType.VarChar);
					cmd.Parameters.Add("@USERPASS", FbDbType.VarChar);
					cmd.Parameters.Add("@EMAIL", FbDbType.VarChar);
					cmd.Parameters.Add("@DESCRIPTION", FbDbType.VarChar);
					cmd.Parameters.Add("@ISDBADMIN", FbDbType.Char);

					cmd.Parameters[0].Value = info.ID;
					cmd.Parameters[1].Value = info.Name;
					cmd.Parameters[2].Value = info.Username;
					cmd.Parameters[3].Value = info.Password;
					cmd.Parameters[4].Value = info.Email;
					cmd.Parameters[5].Value = info.Description;
					// The flag is stored as the single character "T" or "F".
					cmd.Parameters[6].Value = (info.IsRepositoryAdmin ? "T": "F");

					cmd.ExecuteNonQuery();
					
					cmd.Dispose();
					
					if (saveDev)
					{
						int devid = info.ID;

                        // info.ID becomes SaveProjectDevelopers' id argument. That method begins
                        // and commits its own transaction before this one commits.
                        this.SaveProjectDevelopers(devid, info.UserOfProjects, info.ManagerOfProjects);
					}

                    trans.Commit();
                }
                catch(Exception)
                {
                    trans.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(con);
            }
        }

        /// <summary>
        /// This method and CreateKey only delegate to LicenseKey.
        /// </summary>
        internal RegistrationInfo ValidateKey(string key)
        {
            return LicenseKey.ValidateKey(key);
        }

        internal string CreateKey()
        {
            return LicenseKey.CreateKey();
        }

        internal void ValidateVersion()
        {
        }

        internal void RemoveDocument(int docId)
        {
            // Referenced documents are handled before DeleteDocChecked removes the document
            // itself.
            RemoveUnusedReferencedDocuments(docId);
            DeleteDocChecked(docId);
        }

        internal void RemoveFolder(int folderId)
        {
            // The folder's node goes first, then the documents directly in it, then its
            // subfolders.
            RemoveNode(folderId);
            RemoveDocsInFolder(folderId);
            RemoveFoldersInFolder(folderId);
        }

		/// <summary>
		/// Copies a document into folderID. An empty newName gives "Copy of &lt;name&gt;" when
		/// copying inside the original's folder, and the original name otherwise. A non-empty
		/// newName is used as given.
		/// </summary>
		internal DocInfo CopyDocument(int originalDocId, int folderID, string newName)
		{
			DocInfo dOrig = GetDocumentWithDefaultItem(originalDocId);

			if (newName == "")
			{
				if (dOrig.ParentFolderID == folderID)
				{
					newName = "Copy of " + dOrig.Name;

                    // clean duplicated names
                    int nextItem = 2;
                    // Example: with "Copy of Report" and "Copy (2) of Report" already present, the
                    // loop ends at "Copy (3) of Report".
                    while (this.GetDocument(folderID, newName, false) != null)
                    {
                        newName = "Copy (" + nextItem + ") of " + dOrig.Name;
                        nextItem++;
                    }
				}
				else
				{
					newName = dOrig.Name;
				}
			}

            // Checks generated and caller-supplied names alike.
            ValidateDupe(folderID, newName);

			// create doc with same name
			DocInfo result = AddDoc(folderID, dOrig.ProjectID, newName, dOrig.DocumentType);

			// The original default item's text is read as HTML output and stored raw in the new
			// default item; only the default item's text is copied.
			UpdateDocumentText(result.DefaultDocItemID, GetData(dOrig.DefaultDocItemID, dOrig.ProjectID, OutputType.HTML), OutputType.Raw);
            
            // The remaining fields are copied one column at a time by subselects keyed on the
            // original document and default item IDs.
            ExecuteNonQuery("UPDATE DOC SET DESCRIPTION = (SELECT DESCRIPTION FROM DOC WHERE DOC_ID = " + dOrig.ID + ") WHERE DOC_ID = " + result.ID);

            // docitem title
			ExecuteNonQuery("UPDATE DOCITEM SET TITLE = (SELECT TITLE FROM DOCITEM WHERE DOCITEM_ID = " + dOrig.DefaultDocItemID + ") WHERE DOCITEM_ID = " + result.DefaultDocItemID);
			ExecuteNonQuery("UPDATE DOCITEM SET SUMMARY = (SELECT SUMMARY FROM DOCITEM WHERE DOCITEM_ID = " + dOrig.DefaultDocItemID + ") WHERE DOCITEM_ID = " + result.DefaultDocItemID);
			ExecuteNonQuery("UPDATE DOC SET INCLUDEINRSSFEED = (SELECT INCLUDEINRSSFEED FROM DOC WHERE DOC_ID = " + dOrig.ID + ") WHERE DOC_ID = " + result.ID);
			ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY = (SELECT ALWAYSDEPLOY FROM DOC WHERE DOC_ID = " + dOrig.ID + ") WHERE DOC_ID = " + result.ID);
			ExecuteNonQuery("UPDATE DOC SET TEMPLATE_ID = (SELECT TEMPLATE_ID FROM DOC WHERE DOC_ID = " + dOrig.ID + ") WHERE DOC_ID = " + result.ID);

			// result is the object AddDoc returned and is not reloaded after the UPDATE statements
			// above.
			return result;
        }
    }
}
