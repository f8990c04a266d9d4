/*
 * Removes, moves and renames folders and counts documents in the FOLDER table through Firebird
 * commands, treating a folder and its subfolders as one tree that is walked recursively. Delete
 * and move run their main SQL inside one transaction on a connection from OpenConnection, which is
 * rolled back on any exception and always returned through CloseConnection. Folders carry a
 * sibling position (INDEXVALUE) under their PARENTFOLDER, and removing a folder from a parent
 * shifts the later siblings down by one so positions stay contiguous. Successful moves and renames
 * end with InvalidateCache.
 */
using System;
namespace Torrerix.IntraWeb.Studio.WebService
{
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using Torrerix.IntraWeb.Studio.com.torrerix.apps;
    internal partial class WDMBase
    {
        /// <summary>
        /// Sums the documents in this folder and every nested subfolder by recursing on the id in
        /// column 0 of each subfolder row. For example, a folder with 2 documents and one subfolder
        /// holding 3 returns 5. An id that is not an integer makes int.Parse throw.
        /// </summary>
        internal int CountDocumentsInTree(int folderId)
        {
            int count = 0;
            foreach (DataTable table in this.GetSubfolders(folderId).Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    count += this.CountDocumentsInTree(int.Parse(row[0].ToString()));
                }
            }
            foreach (DataTable table in this.GetFolderDocs(folderId).Tables)
            {
                count += table.Rows.Count;
            }
            return count;
        }
        /// <summary>
        /// Children go first: documents, then each subfolder tree, then the folder's own command.
        /// Every DeleteDoc call and command uses the caller's transaction, so a failure at any
        /// depth can be rolled back with the rest.
        /// </summary>
        internal void DeleteFolderTree(int folderId, FbTransaction transaction)
        {
            // Read before anything is removed, so ParentFolderID and Index are still available for
            // the sibling shift at the end.
            FolderInfo folder = this.GetFolder(folderId);
            foreach (DataTable table in this.GetFolderDocs(folderId).Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    this.DeleteDoc(int.Parse(row[0].ToString()), transaction);
                }
            }
            foreach (DataTable table in this.GetSubfolders(folderId).Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    this.DeleteFolderTree(int.Parse(row[0].ToString()), transaction);
                }
            }
            // Built from deleteSql with folderId as its single integer parameter.
            string deleteSql = string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 149436336));
            FbCommand deleteCommand = new FbCommand(deleteSql, transaction.Connection, transaction);
            deleteCommand.Parameters.Add(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 1672061353)), FbDbType.Integer);
            deleteCommand.Parameters[0].Value = folderId;
            deleteCommand.ExecuteNonQuery();
            deleteCommand.Dispose();
            // Siblings after the removed position move up one. For example, removing index 3 from
            // siblings 1..5 turns 4 and 5 into 3 and 4. Folders with Index 0 or less skip this
            // step.
            if (folder.Index > 0)
            {
                string sql = "UPDATE FOLDER SET INDEXVALUE = INDEXVALUE - 1 WHERE PARENTFOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                FbCommand command = new FbCommand(sql, transaction.Connection, transaction);
                command.Parameters.Add(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 1653579654)), FbDbType.Integer);
                command.Parameters.Add("@AINDEX", FbDbType.Integer);
                command.Parameters[0].Value = folder.ParentFolderID;
                command.Parameters[1].Value = folder.Index;
                command.ExecuteNonQuery();
                command.Dispose();
            }
        }
        /// <summary>
        /// The lock check runs before a connection is opened, so a locked folder throws without
        /// touching the database.
        /// </summary>
        internal void DbDeleteFolder(int folderId)
        {
            this.ValidateFolderLocks(folderId);
            FbConnection connection = this.OpenConnection();
            try
            {
                FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    // The whole tree is removed under this one transaction, so it is committed or
                    // rolled back as a unit.
                    this.DeleteFolderTree(folderId, transaction);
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
                this.CloseConnection(connection);
            }
        }
        /// <summary>
        /// Sets PROJECT on this folder, then recurses into each subfolder from
        /// GetSubfolders(...).List. It finishes with a second statement ending in WHERE FOLDER =
        /// folderId. Ids are concatenated into the SQL text as integers.
        /// </summary>
        private void UpdateProject(int folderId, int projectId)
        {
            this.ExecuteNonQuery(string.Concat(new object[]{
                "UPDATE FOLDER SET PROJECT = ",
                projectId,
                " WHERE FOLDER_ID = ",
                folderId
            }));
            foreach (DataRow row in this.GetSubfolders(folderId).List.Rows)
            {
                this.UpdateProject(int.Parse(row[0].ToString()), projectId);
            }
            this.ExecuteNonQuery(string.Concat(new object[]{
                string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 2027682431)),
                projectId,
                " WHERE FOLDER = ",
                folderId
            }));
        }
        /// <summary>
        /// Rejects a move onto itself and a name that already matches a subfolder or document in
        /// the target; either clash throws ObjectAlreadyExistsException. Both folders' PROJECT
        /// values are read before the transaction starts.
        /// </summary>
        internal void DbMoveFolder(int folderId, int targetFolderId)
        {
            this.ValidateFolderLocks(folderId);
            if (folderId == targetFolderId)
            {
                throw new Exception(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 1150560481)));
            }
            if (this.GetSubFolder(targetFolderId, this.GetFolder(folderId).Name) != null)
            {
                throw new ObjectAlreadyExistsException("A file or folder with that name already exists.");
            }
            if (this.GetDocument(targetFolderId, this.GetFolder(folderId).Name, false) != null)
            {
                throw new ObjectAlreadyExistsException("A file or folder with that name already exists.");
            }
            int sourceProject = this.ExecuteQuery("SELECT PROJECT FROM FOLDER WHERE FOLDER_ID = " + folderId.ToString());
            int targetProject = this.ExecuteQuery("SELECT PROJECT FROM FOLDER WHERE FOLDER_ID = " + targetFolderId.ToString());
            FbConnection connection = this.OpenConnection();
            try
            {
                FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    // Target is read to learn whether it keeps manual positions. Source is read to
                    // get its old parent and index before the update changes them.
                    FolderInfo target = this.GetFolder(targetFolderId);
                    FolderInfo source = this.GetFolder(folderId);
                    string sql = "UPDATE FOLDER SET PARENTFOLDER=@APARENT, INDEXVALUE = @AINDEX WHERE FOLDER_ID=@AID";
                    FbCommand command = new FbCommand(sql, connection, transaction);
                    command.Parameters.Add(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 1150708745)), FbDbType.Integer);
                    command.Parameters.Add(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 2068419041)), FbDbType.Integer);
                    command.Parameters.Add("@AINDEX", FbDbType.Integer);
                    command.Parameters[0].Value = targetFolderId;
                    command.Parameters[1].Value = folderId;
                    // A target ordered by name gets no new position. Otherwise the folder is
                    // placed at GetNextFolderIndex of the target.
                    if (!target.OrderSubfoldersByName)
                    {
                        command.Parameters[2].Value = this.GetNextFolderIndex(targetFolderId);
                    }
                    command.ExecuteNonQuery();
                    command.Dispose();
                    // Closes the gap left under the old parent, in the same way as
                    // DeleteFolderTree. It runs only when the target uses manual positions and the
                    // source had a positive index.
                    if (!target.OrderSubfoldersByName && source.Index > 0)
                    {
                        sql = "UPDATE FOLDER SET INDEXVALUE = INDEXVALUE - 1 WHERE PARENTFOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                        command = new FbCommand(sql, connection, transaction);
                        command.Parameters.Add(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 1389898806)), FbDbType.Integer);
                        command.Parameters.Add("@AINDEX", FbDbType.Integer);
                        command.Parameters[0].Value = source.ParentFolderID;
                        command.Parameters[1].Value = source.Index;
                        command.ExecuteNonQuery();
                        command.Dispose();
                    }
                    transaction.Commit();
                    // Runs after Commit, so the project change goes through ExecuteNonQuery and
                    // not through this transaction. It only happens when the two folders belonged
                    // to different projects.
                    if (sourceProject != targetProject)
                    {
                        this.UpdateProject(folderId, targetProject);
                    }
                    this.InvalidateCache();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }
        /// <summary>
        /// Folder data, the lock check and ValidateText all come before the connection opens, so
        /// invalid input throws before any database work.
        /// </summary>
        internal void DbRenameFolder(int folderId, string newName)
        {
            FolderInfo folder = this.GetFolder(folderId);
            this.ValidateFolderLocks(folderId);
            this.ValidateText(newName, true);
            // The comparison ignores case, so renaming "Docs" to "DOCS" skips the duplicate check
            // against the parent's other entries.
            if (folder.Name.ToUpper() != newName.ToUpper())
            {
                this.ValidateDupe(folder.ParentFolderID, newName);
            }
            FbConnection connection = this.OpenConnection();
            try
            {
                FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    // Doubling single quotes keeps the name inside a SQL string literal. For
                    // example, it's becomes it''s.
                    string sql = string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 2078201690)) + newName.Replace("'", "''") + string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 668461672)) + folderId.ToString();
                    FbCommand command = new FbCommand(sql, connection, transaction);
                    command.ExecuteNonQuery();
                    command.Dispose();
                    transaction.Commit();
                    this.InvalidateCache();
                    this.InvalidateCache();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                this.CloseConnection(connection);
            }
        }
        /// <summary>
        /// Runs one statement built by appending deployId, in its own transaction that is committed
        /// or rolled back.
        /// </summary>
        internal void DeleteDeploy(int deployId)
        {
            FbConnection connection = this.OpenConnection();
            try
            {
                FbTransaction transaction = connection.BeginTransaction();
                try
                {
                    string sql = string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", base=17", 1494801020)) + deployId.ToString();
                    FbCommand command = new FbCommand(sql, connection, transaction);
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
                this.CloseConnection(connection);
            }
        }
        /// <summary>
        /// Appends folderId to the query text and returns the single string result from
        /// ExecuteQueryString.
        /// </summary>
        internal string ky(int folderId)
        {
            return this.ExecuteQueryString(string.Intern(c57a6315d050c928.dd0a22b50fc46e2f(", Base64+", 52140784)) + folderId.ToString());
        }
    }
}
