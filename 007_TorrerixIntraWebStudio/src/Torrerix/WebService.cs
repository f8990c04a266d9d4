/*
 * Handles stored documents in a Firebird database for the WDMBase class. It lists and deletes
 * dependency links between documents, moves and renames documents within folders, sets and clears
 * document locks, and rewrites or strips embedded markers in parameter strings. Most database
 * methods open a connection and begin a transaction, then run parameterized commands and commit.
 * On any exception they roll back and rethrow, and a finally block always closes the connection.
 * The move, rename and dependency-delete paths call ValidateDocLock before touching data, and move
 * and rename call InvalidateCache only after a successful commit.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Web;
using ICSharpCode.SharpZipLib;
using System.Web.Services;
using Solbevio.Sockets;
using System.Runtime.Remoting.Messaging;
using A=Torrerix.IntraWeb.Studio.com.torrerix.apps;
using System.Security.Cryptography;
using Torrerix.IntraWeb.Studio.DBCheck;
using FirebirdSql.Data.FirebirdClient;
namespace Torrerix
{
  namespace IntraWeb
  {
    namespace Studio
    {
      namespace WebService
      {
        partial class WDMBase
        {

          #region Dependencies

          /// <summary>
          /// Selects the distinct documents the given item depends on (rows whose
          /// DEPENDS.DOCITEM_ID equals doc_id). It then overwrites each row's name column with the
          /// start page from GetStartPAge for ASP deploy output in raw form, so callers receive
          /// page addresses rather than stored names.
          /// </summary>
          internal IdNameDS GetDependenciesList(int doc_id)
          {
            string sql = "SELECT DISTINCT DOC.DOC_ID, DOC.NAME " +
              "FROM DOC, DEPENDS WHERE DOC.DOC_ID = DEPENDS.DEPENDS_ON_DOC_ID " +
              "AND DEPENDS.DOCITEM_ID = " + doc_id;
            IdNameDS ds = ExecuteQueryIdNameList(sql);
            foreach(DataRow dr in ds.List.Rows)
            {
              // Column 0 is DOC.DOC_ID from the SELECT. Going through ToString lets int.Parse
              // accept whatever numeric type the provider returns.
              int did = int.Parse(dr[0].ToString());
              dr[1] = GetStartPAge(did, DeployOutputType.Asp, OutputType.Raw);
            }
            return ds;
          }

          /// <summary>
          /// Removes dependency rows in both directions: rows where the doc is the dependent item,
          /// and rows where another item depends on it. It uses the caller's transaction and
          /// neither commits nor rolls back, so the caller decides whether both deletes persist.
          /// </summary>
          internal void DeleteDependenciesForDoc(int doc_id, FbTransaction t)
          {
            string sql = "DELETE FROM DEPENDS WHERE DOCITEM_ID = @ADOCITEMID";
            FbCommand cmd = new FbCommand(sql, t.Connection, t);
            cmd.Parameters.Add(A.c57a6315d050c928.dd0a22b50fc46e2f("", 524375526), FbDbType.Integer).Value = doc_id;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            sql = "DELETE FROM DEPENDS WHERE DEPENDS_ON_DOC_ID = @ADOCITEMID";
            cmd = new FbCommand(sql, t.Connection, t);
            cmd.Parameters.Add(A.c57a6315d050c928.dd0a22b50fc46e2f("", 785257739), FbDbType.Integer).Value = doc_id;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
          }

          /// <summary>
          /// Checks the lock first, then wraps both deletes in one transaction so that either both
          /// directions are removed or neither is.
          /// </summary>
          internal void DeleteDependenciesForDoc(int doc_id)
          {
            ValidateDocLock(doc_id);
            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                DeleteDependenciesForDoc(doc_id, t);
                t.Commit();
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

          #endregion

          #region Doc

          /// <summary>
          /// Returns one past the highest INDEXVALUE among docs in the folder. An empty folder
          /// makes MAX return NULL, which the IsDBNull check turns into 1. For example, indexes 1,
          /// 2 and 5 give 6. The query runs on its own connection, so it does not see uncommitted
          /// changes from a caller's transaction.
          /// </summary>
          private int GetNextDocIndex(int folder_id)
          {
            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                int result = 0;
                FbCommand cmd = new FbCommand("SELECT MAX(INDEXVALUE) FROM DOC WHERE FOLDER = @AFOLDER", 
                  conn, t);
                cmd.Parameters.Add("@AFOLDER", FbDbType.Integer).Value = folder_id;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read() && (!dr.IsDBNull(0)))
                  result = dr.GetInt32(0);
                dr.Close();
                cmd.Dispose();
                return result + 1;
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

          /// <summary>
          /// Same computation as GetNextDocIndex, but over child folders of parent_folder. A parent
          /// with no children yields 1.
          /// </summary>
          private int GetNextFolderIndex(int parent_folder)
          {
            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                int result = 0;
                string sql = "SELECT MAX(INDEXVALUE) FROM FOLDER WHERE PARENTFOLDER = @APARENT";
                FbCommand cmd = new FbCommand(sql, conn, t);
                cmd.Parameters.Add("@APARENT", FbDbType.Integer).Value = parent_folder;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                  if (!dr.IsDBNull(0))
                    result = dr.GetInt32(0);
                }
                dr.Close();
                cmd.Dispose();
                return result + 1;
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

          /// <summary>
          /// Each MoveDoc call commits on its own, so if one id fails, the moves before it stay in
          /// place and the ids after it are not attempted.
          /// </summary>
          internal void MoveDocs(int[] doc_ids, int folder_id)
          {
            foreach(int doc_id in doc_ids)
              MoveDoc(doc_id, folder_id);
          }

          /// <summary>
          /// Runs the same per-document loop as MoveDocs, with the same partial-completion
          /// behaviour on failure.
          /// </summary>
          internal void MoveItems(int[] doc_ids, int folder_id)
          {
            foreach(int doc in doc_ids)
              MoveDoc(doc, folder_id);
          }

          /// <summary>
          /// Checks the lock and that the target folder has no item with the doc's name before any
          /// write. It then reassigns the folder and, for a manually ordered target, appends the
          /// doc at the end. Finally it closes the gap left in a manually ordered source folder.
          /// For example, if the source holds indexes 1 to 4 and the doc at 2 leaves, the docs at 3
          /// and 4 become 2 and 3.
          /// </summary>
          internal void MoveDoc(int doc_id, int folder_id)
          {
            ValidateDocLock(doc_id);

            DocInfo doc = GetDocumentWithDefaultItem(doc_id);
            FolderInfo folder = GetFolder(folder_id);
            FolderInfo parent = GetFolder(doc.ParentFolderID);
            ValidateDupe(folder_id, doc.Name);

            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                //Update the doc
                string sql = "UPDATE DOC SET FOLDER = @APARENT, INDEXVALUE = @AINDEX "
                  + "WHERE DOC_ID = @AID";
                FbCommand cmd = new FbCommand(sql, conn, t);
                cmd.Parameters.Add("@APARENT", FbDbType.Integer).Value = folder_id;
                cmd.Parameters.Add(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1708520761), FbDbType.Integer).Value = doc_id;
                // @AINDEX is the third parameter added, which is why Parameters[2] addresses it.
                // It only gets a value when the target folder is not ordered by name.
                cmd.Parameters.Add("@AINDEX", FbDbType.Integer);
                if (!folder.OrderFilesByName)
                  cmd.Parameters[2].Value = GetNextDocIndex(folder_id);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                //Update the source folder
                if (!parent.OrderFilesByName)
                {
                  int old_index = doc.Index;
                  // An old index of 0 or less means the doc held no position, so nothing in the
                  // source folder is shifted.
                  if (old_index > 0)
                  {
                    sql = "UPDATE DOC SET INDEXVALUE = INDEXVALUE - 1 WHERE "
                      + "FOLDER = @AFOLDERID AND INDEXVALUE > @AINDEX";
                    cmd = new FbCommand(sql, conn, t);
                    cmd.Parameters.Add("@AFOLDERID", FbDbType.Integer).Value = parent.ID;
                    // Uses the index read before the move, because the doc's own row has already
                    // been moved out of this folder by the first update.
                    cmd.Parameters.Add("@AINDEX", FbDbType.Integer).Value = doc.Index;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                  }
                }
                t.Commit();
                InvalidateCache();
                InvalidateCache();
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

          /// <summary>
          /// Loads the doc and validates the new name before checking the lock. The duplicate check
          /// is skipped when the new name differs only in letter case, which allows renames that
          /// change case alone.
          /// </summary>
          internal void RenameItem(int doc_id, string aNewName)
          {
            DocInfo doc = GetDocumentWithDefaultItem(doc_id);
            ValidateText(aNewName, true);
            ValidateDocLock(doc_id);
            if (doc.Name.ToUpper() != aNewName.ToUpper())
              ValidateDupe(doc.ParentFolderID, aNewName);
            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                //Update the docs name
                string sql = "UPDATE DOC SET NAME = @ANAME " + "WHERE DOC_ID = @ADOCID";
                FbCommand cmd = new FbCommand(sql, conn, t);
                cmd.Parameters.Add("@ANAME", FbDbType.VarChar).Value = aNewName;
                cmd.Parameters.Add("@ADOCID", FbDbType.Integer).Value = doc_id;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                t.Commit();
                InvalidateCache();
                InvalidateCache();
                // Runs after the rename has committed, as a separate call. A doc renamed to
                // "index" or "default" in any letter case is taken out of the RSS feed.
                if (aNewName.ToLower() == "index" || aNewName.ToLower() == "default")
                  SetDocIncludeRSSFeed(doc_id, false);
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

#endregion

#region Lock and Unlock

          /// <summary>
          /// Delegates to SetDocLockStatus. LockDoc and UnlockDoc each pass their own fixed
          /// identifier string and differ only in that value.
          /// </summary>
          internal void LockDoc(int doc_id)
          {
            SetDocLockStatus("{8E29F162-DD71-468d-8F9F-B1A99CC01C64}", doc_id);
          }

          internal void UnlockDoc(int doc_id)
          {
            SetDocLockStatus("{655C6C0D-C4D9-4b2f-ABFB-1F0F6171BB88}", doc_id);
          }

          /// <summary>
          /// Runs one update with the doc id and the current user id and commits it. It returns
          /// true only when exactly one row changed, so zero affected rows means the lock was not
          /// obtained.
          /// </summary>
          internal bool LockDocIfAvailable(int doc_id)
          {
            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                string sql = A.c57a6315d050c928.dd0a22b50fc46e2f("", 209791306);
                FbCommand cmd = new FbCommand(sql, conn, t);
                cmd.Parameters.Add(string.Intern("@AID"), FbDbType.Integer).Value = doc_id;
                cmd.Parameters.Add("@ALOCKEDBY", FbDbType.Integer).Value = GetCurrentUserID();
                int result = cmd.ExecuteNonQuery();
                cmd.Dispose();
                t.Commit();
                return result == 1;
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

          /// <summary>
          /// Clears LOCKEDBY on the DOCITEM row no matter which user holds it, and skips
          /// ValidateDocLock.
          /// </summary>
          internal void UnlockDocForce(int doc_id)
          {
            FbConnection conn = OpenConnection();
            try
            {
              FbTransaction t = conn.BeginTransaction();
              try
              {
                string sql = "UPDATE DOCITEM SET LOCKEDBY = NULL " + "WHERE DOCITEM_ID = @AID";
                FbCommand cmd = new FbCommand(sql, conn, t);
                cmd.Parameters.Add("@AID", FbDbType.Integer).Value = doc_id;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                t.Commit();
              }
              catch
              {
                t.Rollback();
                throw;
              }
            }
            finally
            {
              CloseConnection(conn);
            }
          }

#endregion

#region Misc Generate URL function parameters

          /// <summary>
          /// For each "&lt;?" marker not followed by "=", uppercases the name part, leaving
          /// characters inside double quotes unchanged. The name runs from after "&lt;?" up to a
          /// searched separator, or to "?&gt;" when no separator comes first. The trimmed remainder
          /// is then spliced back. For example, with no separator, &lt;?abc"x"?&gt; becomes
          /// &lt;?ABC"x"?&gt;, because the quote toggling keeps x as written.
          /// </summary>
          internal string SpecialParamFix(string aValue)
          {
            int p = 0;
            int l = aValue.IndexOf("<?", p);
            while (l != -1)
            {
              l = l + 2;
              int end = aValue.IndexOf("?>", l);
              // Markers of the "<?=" form are left untouched. The scan continues from just after
              // the "<?".
              if (aValue.Substring(l, 1) == "=")
              {
                p = l;
                l = aValue.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 934984385), p);
                continue;
              }
              if (end == -1)
              {
                // The error context starts at the "<?" and is capped at 16 characters. If fewer
                // remain, the error shows the rest of the text.
                int len = aValue.Length - (l - 2);
                if (len > 16)
                  len = 16;
                throw new Exception("An error occurred when parsing a variable, near: " 
                  + aValue.Substring(l - 2, len));
              }
              int sep = aValue.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1950546771), l);
              if ((sep > end) || (sep == -1))
                sep = end;
              string name = aValue.Substring(l, sep - l);
              string rest = aValue.Substring(sep, end - sep);
              bool quoted = false;
              string _aValue = "";
              for (int i = 0; i < name.Length; i++)
              {
                char c = name[i];
                // The quote character itself is appended too. Uppercasing leaves it unchanged, so
                // only the characters between quotes keep their case.
                if (c == '"')
                  quoted = !quoted;
                if (quoted)
                  _aValue += c;
                else
                  _aValue += c.ToString().ToUpper();
              }
              // Rebuilds the text from the prefix, the adjusted name, the trimmed remainder and
              // everything from "?>" onward. Trimming can shorten the text, so the next search
              // starts from l rather than the old end position.
              aValue = aValue.Substring(0, l) + _aValue + rest.Trim() + aValue.Substring(end);
              p = l;
              l = aValue.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1473861157), p);
            }
            return aValue;
          }

          /// <summary>
          /// Finds positions in an uppercased copy so that the match ignores case. It then cuts the
          /// original string, so the returned value keeps its case. If either the opening or
          /// closing marker combined with aDelim is missing, the whole input is returned unchanged.
          /// </summary>
          internal string SetParam(string aValue, string aDelim)
          {
            string upper = aValue.ToUpper();
            int p = upper.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1755327967) + aDelim, 0);
            if (p == -1)
              return aValue;
            // Steps forward one character at a time until it reaches the searched character, then
            // skips past it. The value starts immediately after that character.
            while (upper.Substring(p, 1) != A.c57a6315d050c928.dd0a22b50fc46e2f("", 1462451328))
              p++;
            p++;
            int s = upper.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 726958145) + aDelim, p);
            if (s==-1) return aValue;
            return aValue.Substring(p, s - p);
          }

          /// <summary>
          /// Walks the markers and keeps those whose trimmed, uppercased content begins with
          /// "SESSION.", "URL." or either of two other searched prefixes. It deletes every other
          /// marker entirely, along with the two characters of its closing delimiter. Markers whose
          /// first content character matches the searched one are skipped.
          /// </summary>
          internal string StripSpecialParams(string aValue)
          {
            int p = 0;
            int l = aValue.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1407147693), p);
            while (l != -1)
            {
              l = l + 2;
              if (aValue.Substring(l, 1) != A.c57a6315d050c928.dd0a22b50fc46e2f("", 865542392))
              {
                int end = aValue.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 2125424519), l);
                string str = aValue.Substring(l, end - l).Trim().ToUpper();
                if (str.StartsWith(A.c57a6315d050c928.dd0a22b50fc46e2f("", 351492914))
                  || str.StartsWith(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1317050838))
                  || str.StartsWith("SESSION.") || str.StartsWith("URL."))
                  p = end;
                else
                {
                  // Cuts from the marker start to two characters past the closing delimiter's
                  // position. The text to the right then shifts left.
                  aValue = aValue.Substring(0, l - 2) + aValue.Substring(end + 2);
                  // Resets the search to where the removed marker began, because the following
                  // text now starts there and may hold another marker.
                  p = l - 2;
                }
              }
              else
                p = l;
              l = aValue.IndexOf(A.c57a6315d050c928.dd0a22b50fc46e2f("", 1018956791), p);
            }
            return aValue;
          }

#endregion

        }
      }
    }
  }
}
