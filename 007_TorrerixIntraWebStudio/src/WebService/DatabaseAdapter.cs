/*
 * Stores deployment targets and keeps the DEPLOYEDDOC records of a Firebird database in step with
 * changes to documents, folders and projects. DbSaveDeploy does its work in one transaction. It
 * takes a new ID from a generator or clears the old deployed rows, then inserts a DEPLOY row built
 * by string concatenation. After committing, it clears the deployed records across the project's
 * folder tree. Most other methods run a single statement through ExecuteNonQuery with one integer
 * parameter. The folder methods recurse through GetSubfolders.
 */
using System;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;
using System.Resources;


namespace Torrerix.IntraWeb.Studio.WebService 
{
  internal partial class WDMBase 
  {
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
    /// becomes O''Brien; null is returned as null, which concatenation turns into empty text.
    /// </summary>
    private static string EscapeDeployValue(string AValue)
    {
      if (AValue == null)
        return null;
      return AValue.Replace("'", "''");
    }

    /// <summary>
    /// An ID of zero or less means a new target; any other ID replaces the stored target's row and
    /// data within the same transaction.
    /// </summary>
    internal void DbSaveDeploy(DeployInfo ADeploy)
    {
      FbConnection AFBConnection = this.OpenConnection();
      try
      {
        FbTransaction AFBTransaction = AFBConnection.BeginTransaction();
        try
        {
          string QStr = "";
          // The generated ID is written back onto ADeploy, so the caller sees the new key after
          // the call.
          if (ADeploy.ID <= 0)
            ADeploy.ID = GetGeneratorValue("", AFBTransaction);
          else
          {
            // An empty FTP password is read as "unchanged": the stored one is fetched first so
            // replacing the row does not wipe it.
            DeployFTPInfo AFTPInfo = ADeploy as DeployFTPInfo;
            if (AFTPInfo != null && AFTPInfo.Password == "")
              AFTPInfo.Password = DbGetDeployPassword(ADeploy.ID);

            // Drops this target's deployed-document records, since they describe deployments made
            // under the settings being replaced.
            QStr = "DELETE FROM DEPLOYEDDOC WHERE DEPLOY_ID = @AID";
            FbCommand ADelCommand = new FbCommand(QStr, AFBConnection, AFBTransaction);
            ADelCommand.Parameters.Add("@AID", FbDbType.Integer);
            ADelCommand.Parameters[0].Value = ADeploy.ID;
            ADelCommand.ExecuteNonQuery();
            ADelCommand.Dispose();

            QStr = "";
            ADelCommand = new FbCommand(QStr, AFBConnection, AFBTransaction);
            ADelCommand.Parameters.Add("", FbDbType.Integer);
            ADelCommand.Parameters[0].Value = ADeploy.ID;
            ADelCommand.ExecuteNonQuery();
            ADelCommand.Dispose();
          }

          string ADefault = "";
          if (ADeploy.Default)
            ADefault = "";

          // The mapped text is concatenated unquoted just before the ",'" that opens the extension
          // literal; an output type not listed leaves it empty.
          string AOutputType = "";
          switch (ADeploy.OutputType)
          {
            case DeployOutputType.DynamicDotNetASPX:
              AOutputType = "";
              break;
            case DeployOutputType.DynamicASP:
              AOutputType = "";
              break;
            case DeployOutputType.DynamicPHP:
              AOutputType = "";
              break;
            case DeployOutputType.Static:
              AOutputType = "";
              break;
            case DeployOutputType.DynamicDotNetIWP:
              AOutputType = "";
              break;
          }

          // A null or empty extension gets a default from the output type and is written back to
          // ADeploy, e.g. DynamicPHP gives ".php" and DynamicASP gives ".asp".
          if (ADeploy.Extension == "" || ADeploy.Extension == null)
          {
            switch (ADeploy.OutputType)
            {
              case DeployOutputType.Static:
                ADeploy.Extension = "";
                break;
              case DeployOutputType.DynamicDotNetIWP:
                ADeploy.Extension = "";
                break;
              case DeployOutputType.DynamicDotNetASPX:
                ADeploy.Extension = "";
                break;
              case DeployOutputType.DynamicPHP:
                ADeploy.Extension = ".php";
                break;
              case DeployOutputType.DynamicASP:
                ADeploy.Extension = ".asp";
                break;
            }
          }

          // FTP and local targets fill the same DEPLOY column list from different members of their
          // own type.
          if (ADeploy is DeployFTPInfo)
          {
            DeployFTPInfo AFTP = (DeployFTPInfo)ADeploy;
            string APassive = "";
            if (AFTP.Passive)
              APassive = "";

            // String members pass through EscapeDeployValue, while numeric ones are appended with
            // ToString.
            QStr = "INSERT INTO DEPLOY(DEPLOY_ID, PROJECT_ID, DEPLOY_TYPE, DEPLOY_DEFAULT, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, OUTPUTTYPE, EXTENSION)  VALUES ("
              + AFTP.ID.ToString() + ""
              + AFTP.ProjectID.ToString() + ""
              + ADefault + ""
              + EscapeDeployValue(AFTP.StartUrl) + ""
              + EscapeDeployValue(AFTP.Host) + ""
              + AFTP.Port.ToString() + ""
              + EscapeDeployValue(AFTP.Username) + ""
              + EscapeDeployValue(AFTP.Password) + ""
              + EscapeDeployValue(AFTP.RemoteRoot) + ""
              + APassive + ""
              + EscapeDeployValue(AFTP.Name) + ""
              + AOutputType + ",'"
              + EscapeDeployValue(AFTP.Extension) + "')";
          }

          if (ADeploy is DeployLocalInfo)
          {
            DeployLocalInfo ALocal = (DeployLocalInfo)ADeploy;
            QStr = "INSERT INTO DEPLOY(DEPLOY_ID, PROJECT_ID, DEPLOY_TYPE, DEPLOY_DEFAULT, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, DESCRIPTION, OUTPUTTYPE, EXTENSION)  VALUES ("
              + ALocal.ID.ToString() + ""
              + ALocal.ProjectID.ToString() + ""
              + ADefault + ""
              + EscapeDeployValue(ALocal.StartUrl) + ""
              + EscapeDeployValue(ALocal.Location) + ""
              + EscapeDeployValue(ALocal.Name) + ""
              + AOutputType + ",'"
              + EscapeDeployValue(ALocal.Extension) + "')";
          }

          // The insert runs in the same transaction as the generator call and the deletes, so they
          // are committed together.
          FbCommand AFBCommand = new FbCommand(QStr, AFBConnection, AFBTransaction);
          AFBCommand.ExecuteNonQuery();
          AFBCommand.Dispose();

          AFBTransaction.Commit();
        }
        catch
        {
          // Any failure undoes every step, and the bare throw rethrows the original exception
          // unchanged.
          AFBTransaction.Rollback();
          throw;
        }
        // This runs after Commit, so if it fails the saved row stays and the exception still
        // reaches the caller, with the connection closed by the finally block.
        DbDeleteDeployInProject(ADeploy.ProjectID);
      }
      finally
      {
        CloseConnection(AFBConnection);
      }
    }

    /// <summary>
    /// Forcing the ID to -1 sends DbSaveDeploy down the new-record path even when the object
    /// carries an earlier ID.
    /// </summary>
    internal void DbAddDeploy(DeployInfo ADeploy)
    {
      ADeploy.ID = -1;
      DbSaveDeploy(ADeploy);
    }

    internal void DbDeleteDeploy(int ADeployID)
    {
      // Removes DEPLOYEDDOC rows whose DOC_ID equals the given value.
      ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID = @AID", ADeployID);
    }

    internal void DbDeleteDeployDependenceOn(int ADocID)
    {
      // Clears the deployed records of every document that has an item depending on the given
      // document.
      ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN ( SELECT DOC_ID FROM DOCITEM WHERE DOCITEM_ID IN ( SELECT DOCITEM_ID FROM DEPENDS WHERE DEPENDS_ON_DOC_ID = @AID ))", ADocID);
    }

    internal void DbDeleteDeployDocItem(int ADocItemID)
    {
      ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID  in ( SELECT DOC_ID FROM DOCITEM WHERE DOCITEM_ID = @AID)", ADocItemID);
    }

    /// <summary>
    /// The argument is used as a folder ID: documents with items depending on any document in this
    /// folder lose their deployed records, then each subfolder is handled the same way. The
    /// recursion is as deep as the folder tree, and each child ID is parsed from the first column
    /// of its row.
    /// </summary>
    internal void DbDeleteDeployInFolder(int ADocID)
    {
      ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN ( SELECT DOC_ID FROM DOCITEM WHERE DOCITEM_ID IN ( SELECT DOCITEM_ID FROM DEPENDS WHERE DEPENDS_ON_DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE FOLDER = @AID )))", 
        ADocID);
      IdNameDS ADS = GetSubfolders(ADocID);
      foreach (DataRow dr in ADS.List)
      {
        DbDeleteDeployInFolder(Int32.Parse(dr[0].ToString()));
      }
    }

    /// <summary>
    /// With AFilesOnly set, only documents of type 1 or 6 in each folder are cleared. The same flag
    /// passes down to every subfolder.
    /// </summary>
    internal void DbDeleteDeployInSubFolders(int AFolderID, bool AFilesOnly)
    {
      if (AFilesOnly)
        ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID in ( SELECT DOC_ID FROM DOC WHERE FOLDER = @AID AND (DOCUMENT_TYPE=1 OR DOCUMENT_TYPE=6 ) )", AFolderID);
      else
        ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID in ( SELECT DOC_ID FROM DOC WHERE FOLDER = @AID )", AFolderID);

      IdNameDS ADS = GetSubfolders(AFolderID);
      foreach (DataRow dr in ADS.List)
      {
        DbDeleteDeployInSubFolders(Int32.Parse(dr[0].ToString()), AFilesOnly);
      }
    }

    internal void DbDeleteDeployInProject(int AProjectID)
    {
      // Starts from the project's root folder and clears every document type, not only files.
      DbDeleteDeployInSubFolders(GetProjectInfo(AProjectID).RootFolderID, false);
    }

    internal void DbDeleteDeployInOtherDocuments(int ADocs)
    {
      // Clears the deployed records of all documents whose TEMPLATE_ID equals the given value.
      ExecuteNonQuery(@"DELETE FROM DEPLOYEDDOC WHERE DOC_ID in (SELECT DOC_ID FROM DOC WHERE TEMPLATE_ID = @AID)", ADocs);
    }

    /// <summary>
    /// Moves every deployed record of the target onto the given document. Both statements share one
    /// transaction, so they commit or roll back together.
    /// </summary>
    internal void DbUpdateDeployedDocForID(int ADeployID, int ADocID)
    {
      FbConnection AFBConnection = this.OpenConnection();
      try
      {
        FbTransaction AFBTransaction = AFBConnection.BeginTransaction();
        try
        {
          string QStr = @"UPDATE DEPLOYEDDOC SET DOC_ID = @AID WHERE DEPLOY_ID = @BID";
          FbCommand AFBCommand = new FbCommand(QStr, AFBConnection, AFBTransaction);
          AFBCommand.Parameters.Add("@AID", FbDbType.Integer);
          AFBCommand.Parameters.Add("@BID", FbDbType.Integer);
          AFBCommand.Parameters[0].Value = ADocID;
          AFBCommand.Parameters[1].Value = ADeployID;
          AFBCommand.ExecuteNonQuery();
          AFBCommand.Dispose();

          QStr = @"SELECT DOCITEM_FILE_TYPE FROM DOCITEM WHERE DOCITEM_ID = @AID";
          AFBCommand = new FbCommand(QStr, AFBConnection, AFBTransaction);
          AFBCommand.Parameters.Add("@AID", FbDbType.Integer);
          AFBCommand.Parameters[0].Value = GetGeneratorValue("", AFBTransaction);
          AFBCommand.Parameters.Add("@BID", FbDbType.Integer);
          AFBCommand.Parameters[1].Value = ADeployID;
          AFBCommand.Parameters.Add("", FbDbType.Integer);
          AFBCommand.Parameters[2].Value = ADocID;
          AFBCommand.ExecuteNonQuery();
          AFBCommand.Dispose();

          AFBTransaction.Commit();
        }
        catch
        {
          AFBTransaction.Rollback();
          throw;
        }
      }
      finally
      {
        CloseConnection(AFBConnection);
      }


    }

    internal int[] DbGetDeployedDocIDs(int ADeployID)
    {
      return null;
    }

    internal void DbDocUpdateDefLang(int ADocID, int ALangID)
    {
      // Both values are ints, so their text is only digits and an optional minus sign.
      ExecuteNonQuery(@"UPDATE DOC SET DEFAULTLANGUAGE = " + ALangID + @" WHERE DOC_ID = " + ADocID);
    }

    internal void DbFolderUpdateDefLang(int AFolderID, int ALangID)
    {
      ExecuteNonQuery(@"UPDATE FOLDER SET DEFAULTLANGUAGE = " + ALangID + @" WHERE FOLDER_ID = " + AFolderID);
    }

    internal void DbFolderOrderSubFoldersByName(int AFolderID, bool AOrdem)
    {
      // The boolean is stored as the character 'T' or 'F'.
      if (AOrdem)
        ExecuteNonQuery(@"UPDATE FOLDER SET ORDERSUBFOLDERSBYNAME = 'T' WHERE FOLDER_ID = @AID", AFolderID);
      else
        ExecuteNonQuery(@"UPDATE FOLDER SET ORDERSUBFOLDERSBYNAME = 'F' WHERE FOLDER_ID = @AID", AFolderID);
    }

    internal void DbFolderOrderFilesByName(int AFolderID, bool AOrdem)
    {
      if (AOrdem)
        ExecuteNonQuery(@"UPDATE FOLDER SET ORDERFILESBYNAME = 'T' WHERE FOLDER_ID = @AID", AFolderID);
      else
        ExecuteNonQuery(@"UPDATE FOLDER SET ORDERFILESBYNAME = 'F' WHERE FOLDER_ID = @AID", AFolderID);
    }

    /// <summary>
    /// First checks the document-level ALWAYSDEPLOY value with a separate query. If it equals "O",
    /// it returns true without opening a connection.
    /// </summary>
    internal bool DbAlwaysDeploy(int ADocID, int ADocItemID)
    {
      // Starts at true, so when no row matches the result is true.
      bool Ret = true;
      if (ExecuteQueryString("SELECT ALWAYSDEPLOY FROM DOC WHERE DOC_ID = " + ADocID.ToString()) == "O")
        return true;

      FbConnection AFBConnection = this.OpenConnection();
      try
      {
        FbTransaction AFBTransaction = AFBConnection.BeginTransaction();
        try
        {
          string QStr = "SELECT ALWAYSDEPLOY FROM DOC WHERE DOC_ID = @AID1 AND DOCITEM_ID = @AID2";

          FbCommand AFBCommand = new FbCommand(QStr, AFBConnection, AFBTransaction);
          AFBCommand.Parameters.Add("@AID1", FbDbType.Integer);
          AFBCommand.Parameters.Add("@AID2", FbDbType.Integer);
          AFBCommand.Parameters[0].Value = ADocID;
          AFBCommand.Parameters[1].Value = ADocItemID;
          FbDataReader AFBReader = AFBCommand.ExecuteReader();

          try
          {
            // When several rows match, the last one read decides. Only a value of 1 gives true,
            // e.g. 0 gives false.
            while (AFBReader.Read())
              Ret = AFBReader.GetInt32(0) == 1;
          }
          finally
          {
            // The reader is closed and the command disposed before Commit, even when reading
            // throws.
            AFBReader.Close();
            AFBCommand.Dispose();
          }

          AFBTransaction.Commit();
        }
        catch
        {
          AFBTransaction.Rollback();
          throw;
        }
      }
      finally
      {
        CloseConnection(AFBConnection);
      }
      return Ret;
    }

    internal FolderInfo DbFolderByName(int AFolderID, string AName)
    {
      // Delegates the lookup of a child folder by name to GetSubFolder.
      return GetSubFolder(AFolderID, AName);
    }
  }
}
