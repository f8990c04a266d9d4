/*
 * Reads and writes deploy targets, languages and documents in a Firebird database for this partial
 * class. Each method that opens its own connection follows one pattern: OpenConnection, a single
 * transaction, Commit on success, Rollback and rethrow on any exception, and CloseConnection in a
 * finally block. Readers map rows into info objects by column ordinal, so each SELECT's column
 * order must match the indexes read. DeleteDocs and DeleteDocChecked first run ValidateReferenced
 * and ValidateDocLock and own the transaction, while DeleteDoc(int, FbTransaction) does the
 * cascading deletes and index renumbering inside a transaction supplied by its caller.
 */
using System;
using System.Data;
using System.Data.Common;

using FirebirdSql.Data.FirebirdClient;

using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio.WebService
{
	internal partial class WDMBase
	{
        #region Deploy routines
        /// <summary>
        /// Loads the deploy row with the given ID and builds an FTP or local deploy description
        /// from it, depending on the type column. Returns null when no row matches or when the
        /// row's type is neither 1 nor 2.
        /// </summary>
        internal DeployInfo GetDeployInfo(int aDeployID)
        {
            DeployInfo di = null;

            FbConnection conn = OpenConnection();
            try
            {
                FbTransaction trans = conn.BeginTransaction();
                try
                {
                    FbCommand cmd = new FbCommand(
                        "SELECT DEPLOY_TYPE, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, DEPLOY_DEFAULT, DEPLOY_ID, OUTPUTTYPE, PROJECT_ID, " +
                        "EXTENSION FROM DEPLOY WHERE DEPLOY_ID = " + aDeployID.ToString() + " "
                        ,
                        conn, trans);

                    FbDataReader reader = cmd.ExecuteReader();

                    try
                    {
                        while (reader.Read())
                        {
                            // Column 0 chooses the subclass, and the meaning of FIELD1 to FIELD6
                            // (ordinals 2 to 7) depends on it; for any other type, continue skips
                            // the shared assignments below for that row.
                            switch (reader.GetInt32(0)) // Deploy type
                            {
                                case 2: // FTP
                                    DeployFTPInfo dftp = new DeployFTPInfo();
                                    dftp.Host = reader.GetString(2);
                                    // The port is stored as text, so "21" gives 21 while an empty
                                    // or non-numeric value throws FormatException, which rolls the
                                    // transaction back and propagates to the caller.
                                    dftp.Port = int.Parse(reader.GetString(3));
                                    dftp.Username = reader.GetString(4);
                                    // Column 5 is not read; the returned object always carries
                                    // this fixed text in place of the stored password.
                                    dftp.Password = "hidden";
                                    dftp.RemoteRoot = reader.GetString(6);
                                    // Passive mode is on only for an exact "Y"; "y" or a padded "Y
                                    // " gives false.
                                    dftp.Passive = reader.GetString(7) == "Y";
                                    di = dftp;
                                    break;
                                case 1: // Local
                                    DeployLocalInfo dlocal = new DeployLocalInfo();
                                    dlocal.Location = reader.GetString(2);
                                    di = dlocal;
                                    break;
                                default:
                                    continue;
                            }

                            di.ID = reader.GetInt32(10);
                            di.Name = reader.GetString(8);
                            // Trimmed so that a padded CHAR value such as "1 " still counts as the
                            // default deploy.
                            di.Default = reader.GetString(9).Trim() == "1";
                            di.StartUrl = reader.GetString(1);

                            // Values outside 0 to 4 match no case, so OutputType keeps whatever
                            // value the DeployInfo object started with.
                            switch (reader.GetInt32(11)) // Output type
                            {
                                case 0: // Static HTML
                                    di.OutputType = DeployOutputType.Static;
                                    break;
                                case 1: // ASP.NET DLL
                                    di.OutputType = DeployOutputType.DynamicDotNetIWP;
                                    break;
                                case 2: // ASP.NET ASPX
                                    di.OutputType = DeployOutputType.DynamicDotNetASPX;
                                    break;
                                case 3: // PHP
                                    di.OutputType = DeployOutputType.DynamicPHP;
                                    break;
                                case 4: // ASP
                                    di.OutputType = DeployOutputType.DynamicASP;
                                    break;
                            }

                            di.ProjectID = reader.GetInt32(12);
                            di.Extension = reader.GetString(13);
                        }
                    }
                    finally
                    {
                        reader.Close();
                        cmd.Dispose();
                    }

                    // The transaction only reads, but it is still committed so that it ends
                    // cleanly; any exception from reading, parsing or mapping goes to the catch
                    // below instead.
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
                CloseConnection(conn);
            }

            return di;
        }
        #endregion

        #region Language routines
        /// <summary>
        /// Looks up a language by its numeric ID with a parameterized query and returns null when
        /// no row matches.
        /// </summary>
        internal LanguageInfo GetLanguageInfo(int aLanguageID)
        {
            LanguageInfo li = null;

            FbConnection conn = OpenConnection();
            try
            {
                FbTransaction trans = conn.BeginTransaction();
                try
                {
                    FbCommand cmd = new FbCommand(
                        "SELECT LANGUAGE_ID, ENGLISH_NAME, NATIVE_NAME, ISOCODE FROM LANGUAGE WHERE LANGUAGE_ID = @ALANGUAGE_ID",
                        conn, trans);
                    cmd.Parameters.Add("@ALANGUAGE_ID", FbDbType.Integer).Value = aLanguageID;
                    FbDataReader reader = cmd.ExecuteReader();

                    try
                    {
                        while (reader.Read())
                        {
                            li = new LanguageInfo();
                            li.ID = reader.GetInt32(0);
                            li.EnglishName = reader.GetString(1);
                            li.NationalName = reader.GetString(2);
                            li.ISOCode = reader.GetString(3);
                        }
                    }
                    finally
                    {
                        reader.Close();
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
                CloseConnection(conn);
            }

            return li;
        }
		
		/// <summary>
		/// Case-insensitive lookup, because both the stored ISOCODE and the argument are
		/// uppercased, so "en" matches a stored "EN" or "En". If several rows match, the last one
		/// read is returned. A null isoCode throws at ToUpper inside the transaction block, so the
		/// transaction is rolled back and the exception is rethrown.
		/// </summary>
		internal LanguageInfo GetLanguageInfo(string isoCode)
		{
			LanguageInfo li = null;
			
			FbConnection conn = OpenConnection();
			try
			{
				FbTransaction trans = conn.BeginTransaction();
				try
				{
                    FbCommand cmd = new FbCommand(
                        "SELECT LANGUAGE_ID, ENGLISH_NAME, NATIVE_NAME, ISOCODE FROM LANGUAGE WHERE UPPER(ISOCODE) = @AISO_CODE",
                        conn, trans);
                    cmd.Parameters.Add("@AISO_CODE", FbDbType.VarChar).Value = isoCode.ToUpper();
                    FbDataReader reader = cmd.ExecuteReader();
					try
					{
						while(reader.Read())
						{
							li = new LanguageInfo();
							li.ID = reader.GetInt32(0);
							li.EnglishName = reader.GetString(1);
							li.NationalName = reader.GetString(2);
							li.ISOCode = reader.GetString(3);
						}
					}
					finally
					{
						reader.Close();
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
				CloseConnection(conn);
			}
			
			return li;
		}
		
		internal void SetLanguageInfo(LanguageInfo info)
		{
			FbConnection conn = OpenConnection();
			try
			{
				FbTransaction trans = conn.BeginTransaction();
				try
				{
					string cmd;
					
					// An ID of zero or less marks a new language and leads to an INSERT; any
					// positive ID updates the existing row with that ID.
					if (info.ID <= 0)
					{
						cmd = "INSERT INTO LANGUAGE (LANGUAGE_ID, ENGLISH_NAME, NATIVE_NAME, ISOCODE) VALUES (@ALANGUAGE_ID, @AENGLISH_NAME, @ANATIVE_NAME, @AISOCODE)";
						// The new ID comes from the GEN_LANGUAGE_ID generator in the same
						// transaction and is written back into info.ID before the INSERT runs, so
						// the caller sees it. It stays set even if the insert later fails and is
						// rolled back.
						info.ID = GetGeneratorValue("GEN_LANGUAGE_ID", trans);
					}
					else
					{
						cmd = "UPDATE LANGUAGE SET ENGLISH_NAME = @AENGLISH_NAME, NATIVE_NAME = @ANATIVE_NAME, ISOCODE = @AISOCODE WHERE LANGUAGE_ID = @ALANGUAGE_ID";
					}

					FbCommand command = new FbCommand(cmd, conn, trans);

                    // Both statements get the same four parameters; the UPDATE uses @ALANGUAGE_ID
                    // only in its WHERE clause.
                    command.Parameters.Add("@ALANGUAGE_ID", FbDbType.Integer).Value = info.ID;
                    command.Parameters.Add("@AENGLISH_NAME", FbDbType.VarChar).Value = info.EnglishName;
                    command.Parameters.Add("@ANATIVE_NAME", FbDbType.VarChar).Value = info.NationalName;
                    // The ISO code is always stored uppercase, which matches the uppercased
                    // comparison in GetLanguageInfo(string).
                    command.Parameters.Add("@AISOCODE", FbDbType.VarChar).Value = info.ISOCode.ToUpper();
                    command.ExecuteNonQuery();
                    command.Dispose();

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
                CloseConnection(conn);
            }
        }
        #endregion

        #region Doc routines
        internal void DeleteDoc(int aDocID)
        {
        }

        /// <summary>
        /// Deletes one document and the rows that point to it inside the caller's transaction,
        /// leaving commit or rollback to the caller. It runs no reference or lock checks of its
        /// own; DeleteDocs and DeleteDocChecked run them first.
        /// </summary>
        internal void DeleteDoc(int aDocID, FbTransaction aTransaction)
        {
            // remember now because we have to update indexes and reference one later
            DocInfo doc = GetDocumentWithDefaultItem(aDocID, aTransaction);

            // GetDocActions takes no transaction argument. Each action ID it returns (column 0) is
            // then deleted through DeleteDocAction inside the current transaction.
            IdNameDS list = GetDocActions(aDocID);

            foreach (DataRow r in list.List.Rows)
            {
                DeleteDocAction((int)r[0], aTransaction);
            }

            // Removes the deployment records for this document before its DOC row is deleted.
            const string deployedDocCmdText = "DELETE FROM DEPLOYEDDOC WHERE DOC_ID = @AID";
            FbCommand command = new FbCommand(deployedDocCmdText, aTransaction.Connection, aTransaction);
            command.Parameters.Add("@AID", FbDbType.Integer).Value = aDocID;
            command.ExecuteNonQuery();
            command.Dispose();

            // Fix all folders that use this doc as default
            string t = "UPDATE FOLDER SET DEFAULT_TEMPLATE = NULL, INHERITTEMPLATE = 'T' WHERE DEFAULT_TEMPLATE = @AID";
            // Affected folders fall back to inheriting their template ('T').
            command = new FbCommand(t, aTransaction.Connection, aTransaction);
            command.Parameters.Add("@AID", FbDbType.Integer).Value = aDocID;
            command.ExecuteNonQuery();
            command.Dispose();

            // Any failure while deleting the properties is reported as
            // ActionNotPossibleOnReferencedDocException naming the document, whatever the real
            // cause was; the original exception is not kept.
            try
            {
                string cppt = "DELETE FROM DOCPROPERTY WHERE DOC_ID = @AID";
                command = new FbCommand(cppt, aTransaction.Connection, aTransaction);
                command.Parameters.Add("@AID", FbDbType.Integer).Value = aDocID;
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch
            {
                throw new ActionNotPossibleOnReferencedDocException("This action is not possible, because there are other documents referencing this document ( " + doc.Name + " ).");
            }

            // Closes the gap left in the folder's ordering. For example, deleting the document at
            // index 3 from a folder with indexes 1 to 5 moves 4 and 5 down to 3 and 4. Documents
            // with an index of zero or less skip renumbering.
            if (doc.Index > 0)
            {
                // It's time for renumering now

                FbCommand cmd = new FbCommand(
                    "UPDATE DOC SET INDEXVALUE = INDEXVALUE - 1 WHERE FOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX",
                    aTransaction.Connection, aTransaction);

                cmd.Parameters.Add("@AFOLDERID", FbDbType.Integer).Value =
                    doc.ParentFolderID;

                cmd.Parameters.Add("@AINDEX", FbDbType.Integer).Value =
                    doc.Index;

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }

            // The DOC row itself goes last, after the actions, deployment records, folder defaults
            // and properties that refer to it.
            const string cmdText = "DELETE FROM DOC WHERE DOC_ID = @AID";
            command = new FbCommand(cmdText, aTransaction.Connection, aTransaction);
            command.Parameters.Add("@AID", FbDbType.Integer).Value = aDocID;
            command.ExecuteNonQuery();
            command.Dispose();
        }
        
        /// <summary>
        /// Every ID is validated before a connection is opened, so a failed check for any ID stops
        /// the whole call before anything is deleted. All deletions then share one transaction, so
        /// one failure rolls back every document in the batch. An empty array only opens and
        /// commits an empty transaction.
        /// </summary>
        internal void DeleteDocs(int[] aDocIDs)
        {
            // Check if it's ok to delete each doc
            foreach (int id in aDocIDs)
            {
                //check if we can remove this doc
                ValidateReferenced(id);

                //check if we can remove this doc's endpoints
                ValidateDocLock(id);
            }

            FbConnection conn = OpenConnection();

            try
            {
                FbTransaction trans = conn.BeginTransaction();

                try
                {
                    foreach (int id in aDocIDs)
                    {
                        DeleteDoc(id, trans);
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
                CloseConnection(conn);
            }
        }

        /// <summary>
        /// Single-document form of DeleteDocs, with the same validation first and the same commit
        /// or rollback around DeleteDoc.
        /// </summary>
        internal void DeleteDocChecked(int aDocID)
        {
            //check if we can remove this doc
            ValidateReferenced(aDocID);

            //check if we can remove this doc's endpoints
            ValidateDocLock(aDocID);

            FbConnection conn = OpenConnection();

            try
            {
                FbTransaction trans = conn.BeginTransaction();

                try
                {
                    DeleteDoc(aDocID, trans);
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
                CloseConnection(conn);
            }
        }

        /// <summary>
        /// Finds the documents that have an item depending on aDocID, joining DOC to DOCITEM and
        /// DOCITEM to DEPENDS and filtering on DEPENDS_ON_DOC_ID. DISTINCT keeps a document with
        /// several dependent items to one row.
        /// </summary>
        internal IdNameDS GetDependentDocs(int aDocID)
        {
            IdNameDS idName = ExecuteQueryIdNameList("SELECT DISTINCT DOC.DOC_ID, DOC.NAME " +
                                                "FROM DOC, DOCITEM, DEPENDS " +
                                                "WHERE " +
                                                " DOC.DOC_ID = DOCITEM.DOC_ID " +
                                                "AND DEPENDS.DOCITEM_ID = DOCITEM.DOCITEM_ID " +
                                                "AND DEPENDS.DEPENDS_ON_DOC_ID = " + aDocID);

            // We have to update fileNames, so we can't use Globals for that...
            foreach (DataRow row in idName.List.Rows)
            {
                int id = int.Parse(row[0].ToString());
                // Column 1 is overwritten with the value of GetStartPAge for static deploy and raw
                // output, so the returned second column holds that value instead of the stored
                // NAME.
                row[1] = GetStartPAge(id, DeployOutputType.Static, OutputType.Raw);
            }

            return idName;
        }

        /// <summary>
        /// Works in the opposite direction to GetDependentDocs: it returns the documents that the
        /// items of aDocID depend on, each listed once.
        /// </summary>
        internal IdNameDS GetReferencedDocs(int aDocID)
        {
            string dexp = "SELECT DISTINCT DOC.DOC_ID, DOC.NAME " +
                          "FROM DOC, DOCITEM, DEPENDS " +
                          "WHERE " +
                          "DOC.DOC_ID = DEPENDS.DEPENDS_ON_DOC_ID " +
                          "AND DOCITEM.DOC_ID = " + aDocID + " " +
                          "AND DEPENDS.DOCITEM_ID = DOCITEM.DOCITEM_ID";

            IdNameDS idName = ExecuteQueryIdNameList(dexp);

            // We have to update fileNames, so we can't use Globals for that...
            foreach (DataRow row in idName.List.Rows)
            {
                int id = int.Parse(row[0].ToString());
                // Same replacement of column 1 as in GetDependentDocs, so both lists present
                // documents in the same form.
                row[1] = GetStartPAge(id, DeployOutputType.Static, OutputType.Raw);
            }

            return idName;
        }
        #endregion
    }
}
