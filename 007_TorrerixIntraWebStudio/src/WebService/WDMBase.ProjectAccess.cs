/*
 * Project lookups for WDMBase. It resolves project properties and field references found in
 * document text, and runs Firebird reads and writes. Each database method opens its own connection
 * and transaction. On success it disposes the command and commits; on any exception it rolls back
 * and rethrows; in every case it closes the connection in a finally block. The writers io, ip and
 * SetSyncState do nothing unless GetAdminLevel() returns exactly 1, and they return silently
 * otherwise. The list methods pass SQL through ExecuteQueryIdNameList, with any id placed between
 * two fixed string pieces as its decimal text.
 */
namespace Torrerix.IntraWeb.Studio.WebService
{
    internal partial class WDMBase
    {
        /// <summary>
        /// Resolves the document with GetDocumentWithDefaultItem and asks GetIndex for the
        /// property. A null result counts as undefined, which logs a warning and returns an empty
        /// string, so the caller inserts nothing instead of failing.
        /// </summary>
        internal string GetProjectProperty(int projectId, int docId, string propertyName)
        {
            DocInfo doc = GetDocumentWithDefaultItem(docId);

            string result = GetIndex(projectId, doc, propertyName);

            if (result != null)
            {
                return result;
            }

            // The warning is only recorded when a deploy error list exists. With no active list,
            // an undefined property just yields the empty string.
            if (currentDeploy.DeployedErrors != null)
            {
                // Appends happen under the collection's SyncRoot so that concurrent writers to the
                // same deploy error list do not interleave. The message is prefixed with the
                // current folder and file, and the property name is upper-cased.
                lock (currentDeploy.DeployedErrors.SyncRoot)
                {
                    currentDeploy.DeployedErrors.Add(currentDeploy.DeployStatus.CurrentFolder + currentDeploy.DeployStatus.CurrentFile + ": Warning: Undefined property: " + propertyName.ToUpper());
                }
            }

            return "";
        }

        /// <summary>
        /// Consumes text through successive SplitFirst calls on the ref argument: the first piece
        /// becomes kind, the next is parsed as the numeric id, and a further piece is discarded.
        /// Whatever remains is the field or property name. Kind is matched case-insensitively
        /// through ToUpper, and an unknown kind yields an empty string.
        /// </summary>
        internal string ExpandFieldReference(DocInfo doc, string text, bool reportErrors)
        {
            string kind = SplitFirst(ref text, com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 32809647));

            int id;

            try
            {
                // int.Parse throws on a non-numeric or empty piece, which sends control to the
                // catch. In that case the following split is skipped, so text still holds whatever
                // that split would have removed.
                id = int.Parse(SplitFirst(ref text, com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1610124367), false));
                SplitFirst(ref text, com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 533590281));
            }
            catch
            {
                // With reportErrors set, a bad id does not fall back to a default; instead an
                // error string built from the kind and the remaining text is returned as the
                // expansion.
                if (reportErrors)
                {
                    string[] parts = new string[]
                    {
                        com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1445390754),
                        kind,
                        com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1679420574),
                        text,
                        com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2051127860)
                    };

                    return string.Concat(parts);
                }

                // Without error reporting, a missing id defaults to the current document's own
                // context. For example, kind "folder" with an unparseable id becomes
                // doc.ParentFolderID, and the lookup continues with GetFolderField on that folder.
                switch (kind.ToUpper())
                {
                    case "DOC":
                        id = doc.ID;
                        break;
                    case "FOLDER":
                        id = doc.ParentFolderID;
                        break;
                    case "PROJECT":
                        id = doc.ProjectID;
                        break;
                    default:
                        return "";
                }
            }

            switch (kind.ToUpper())
            {
                case "DOC":
                    return GetDocField(id, text);
                case "FOLDER":
                    return GetFolderField(id, text);
                case "PROJECT":
                    // Project references go through GetProjectProperty with doc.ID as the document
                    // context. An undefined project property is therefore logged as a deploy
                    // warning and expands to an empty string.
                    return GetProjectProperty(id, doc.ID, text);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Binds userId and projectId, in that order, as the two integer parameters. Returns true
        /// only when the first row exists and its first column, read as a string, equals a fixed
        /// value. No row yields false.
        /// </summary>
        internal bool IsProjectAdmin(int projectId, int userId)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    string sql = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 244201707);
                    FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 756574020), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 814998907), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters[0].Value = userId;
                    command.Parameters[1].Value = projectId;
                    FirebirdSql.Data.FirebirdClient.FbDataReader reader = command.ExecuteReader();
                    bool result = false;

                    if (reader.Read())
                    {
                        result = reader.GetString(0) == com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 317901882);
                    }

                    command.Dispose();
                    transaction.Commit();
                    return result;
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// Same transaction pattern as IsProjectAdmin, with ownerId bound first and itemId second.
        /// Returns true when the first column of the first row is a count greater than zero, and
        /// false when no row comes back.
        /// </summary>
        internal bool f5c4e83ba49b2420(int itemId, int ownerId)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    string sql = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1786771816);
                    FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 176102691), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1590443135), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters[0].Value = ownerId;
                    command.Parameters[1].Value = itemId;

                    FirebirdSql.Data.FirebirdClient.FbDataReader reader = command.ExecuteReader();
                    try
                    {
                        if (reader.Read())
                        {
                            return reader.GetInt32(0) > 0;
                        }
                        return false;
                    }
                    finally
                    {
                        command.Dispose();
                        transaction.Commit();
                    }
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// Runs a single non-query with ownerId and itemId. Callers below admin level 1 get no
        /// error and no change, so a silent return cannot be told apart from success.
        /// </summary>
        internal void io(int itemId, int ownerId)
        {
            if (GetAdminLevel() != 1)
            {
                return;
            }

            FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    string sql = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1365943847);
                    FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1408777412), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 795021147), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters[0].Value = ownerId;
                    command.Parameters[1].Value = itemId;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// Takes three integer parameters: a new value from GetGeneratorValue, then ownerId, then
        /// itemId.
        /// </summary>
        internal void ip(int itemId, int ownerId)
        {
            if (GetAdminLevel() != 1)
            {
                return;
            }

            FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    string sql = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 647024806);
                    FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 262238439), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2286439), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1621111760), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    // The generator value is fetched through the same transaction before the
                    // statement executes, so both run inside one unit of work on this connection.
                    command.Parameters[0].Value = GetGeneratorValue(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 494793557), transaction);
                    command.Parameters[1].Value = ownerId;
                    command.Parameters[2].Value = itemId;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// The Char parameter defaults to one fixed value and is replaced by another only when
        /// outOfSync is true. It is bound before userId and docItemId. As with io and ip, the
        /// method returns silently unless the admin level is exactly 1.
        /// </summary>
        internal void SetSyncState(int docItemId, int userId, bool outOfSync)
        {
            string value = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 527178627);

            if (GetAdminLevel() != 1)
            {
                return;
            }

            FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection();
            try
            {
                FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    string sql = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 596634792);
                    FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 575471796), FirebirdSql.Data.FirebirdClient.FbDbType.Char);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1521337633), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
                    command.Parameters.Add(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1453733403), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);

                    if (outOfSync)
                    {
                        value = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1833232599);
                    }

                    command.Parameters[0].Value = value;
                    command.Parameters[1].Value = userId;
                    command.Parameters[2].Value = docItemId;
                    command.ExecuteNonQuery();
                    command.Dispose();
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                CloseConnection(connection);
            }
        }

        /// <summary>
        /// Mode 1 selects one query and every other mode selects the other. In both cases id is
        /// inserted into the SQL text as its decimal string, between two fixed pieces.
        /// </summary>
        internal IdNameDS ir(int mode, int id)
        {
            if (mode == 1)
            {
                return ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 930887852) + id.ToString() + com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1399351807));
            }

            return ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1309374769) + id.ToString() + com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1546588872));
        }

        /// <summary>
        /// Lists entries for the user returned by GetCurrentUserID. Mode 3 resolves to mode 0 for
        /// callers with an admin level above zero and to mode 1 otherwise. Mode 0 returns null for
        /// non-admins. Mode 1 and any remaining mode run different user-scoped queries. For
        /// example, mode 3 at admin level 0 becomes mode 1 and runs the user-scoped query. Mode 2
        /// falls through to the final query.
        /// </summary>
        internal IdNameDS aa897320a8ef3102(int mode)
        {
            int id = GetCurrentUserID();

            if (mode == 3)
            {
                if (GetAdminLevel() > 0)
                {
                    mode = 0;
                }
                else
                {
                    mode = 1;
                }
            }

            if (mode == 0)
            {
                if (GetAdminLevel() <= 0)
                {
                    return null;
                }

                return ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 194124638));
            }

            if (mode == 1)
            {
                return ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1175577497) + id.ToString() + com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 517761862));
            }

            return ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 494408288) + id.ToString() + com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1002723799));
        }

        /// <summary>
        /// Loads the whole list and compares column 1 of each row with the name after both are
        /// trimmed and upper-cased. For example, " alpha " matches a stored "ALPHA". The scan is
        /// linear and stops at the first match. A null name throws at Trim.
        /// </summary>
        internal bool ProjectNameExists(string name)
        {
            name = name.Trim().ToUpper();

            IdNameDS list = ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 319968876));

            foreach (System.Data.DataRow row in list.List.Rows)
            {
                if (row[1].ToString().Trim().ToUpper() == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same case- and whitespace-insensitive linear match as ProjectNameExists, run against a
        /// different list query.
        /// </summary>
        internal bool ShortNameExists(string name)
        {
            name = name.Trim().ToUpper();

            string sql = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1892029295);

            IdNameDS list = ExecuteQueryIdNameList(sql);

            foreach (System.Data.DataRow row in list.List.Rows)
            {
                if (row[1].ToString().Trim().ToUpper() == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the list only for callers with an admin level above zero and null for everyone
        /// else, so callers must handle null.
        /// </summary>
        internal IdNameDS iu()
        {
            if (GetAdminLevel() > 0)
            {
                return ExecuteQueryIdNameList(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1625681322));
            }

            return null;
        }
    }
}
