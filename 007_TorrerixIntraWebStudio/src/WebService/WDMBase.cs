/*
 * Provides the data-access operations of this partial class: reordering folder index values,
 * reading version and registration data, loading project tree datasets, and scanning document item
 * contents for text. Tree-loading methods build a new ProjectTree inside a using-scoped
 * DBConnection and return it as a ProjectTreeDS, so the connection is disposed before the caller
 * sees the data. Methods that issue SQL directly take a Firebird connection from OpenConnection,
 * run their statements in one transaction, roll back and rethrow on any exception, and hand the
 * connection back through CloseConnection in a finally block. The static fields are shared by
 * every instance in the application domain.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.Services;
using System.Web.Services.Protocols;
using ADOPlus;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using Torrerix.IntraWeb.Studio.DB.Logic;
using System.Web;

namespace Torrerix.IntraWeb.Studio.WebService
{
  internal partial class WDMBase
  {
    /// <summary>
    /// Message text for refusing an action that the current license does not permit.
    /// </summary>
    private static string CantPerformLicenseOperation = "Your current license does not allow this action.";
    private static string ErrorCode = "";
    /// <summary>
    /// Static, so these flags and lists are read and written by every WDMBase instance and every
    /// request in the same application domain, not per instance.
    /// </summary>
    internal static bool ServerIsBusy = false;
    internal static bool ServerHasPendingAdds = false;
    internal static System.Collections.ArrayList ServerAdds = new System.Collections.ArrayList();
    private static System.Collections.ArrayList SnapShotNames = new System.Collections.ArrayList();


    /// <summary>
    /// Rewrites the ordering of the children of folderID. Every FOLDER row whose PARENTFOLDER is
    /// folderID first loses its INDEXVALUE, then each ID in docIDs gets its 1-based position, so
    /// docIDs {42, 7} sets row 42 to 1 and row 7 to 2. Children not listed stay NULL. Both steps
    /// share one transaction, so a failure in either leaves the old order intact. An empty array
    /// commits with every child cleared.
    /// </summary>
    internal void SaveNewIndex(int folderID, int[] docIDs)
    {
      FbConnection cn = OpenConnection();
      try
      {
        FbTransaction trans = cn.BeginTransaction();
        try
        {
          // nullify all indexes
          string sql = "UPDATE FOLDER SET INDEXVALUE=NULL WHERE PARENTFOLDER = @AID";
          FbCommand cmd = new FbCommand(sql, cn, trans);
          cmd.Parameters.Add("@AID", FbDbType.Integer);
          cmd.Parameters[0].Value = folderID;
          cmd.ExecuteNonQuery();
          cmd.Dispose();

          cmd = new FbCommand("UPDATE FOLDER SET INDEXVALUE=@AVALUE WHERE FOLDER_ID = @AID", cn, trans);
          cmd.Parameters.Add("@AVALUE", FbDbType.Integer);
          cmd.Parameters.Add("@AID", FbDbType.Integer);

          // i runs from 1 to Length so the stored index is 1-based, while docIDs[i-1] reads the
          // zero-based array.
          for(int i =1;(i<=docIDs.Length);i++)
          {
            cmd.Parameters[0].Value = i;
            cmd.Parameters[1].Value = docIDs[i-1];
            cmd.ExecuteNonQuery();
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
        CloseConnection(cn);
      }
    }

    internal string GetVersionString()
    {
      string v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." +
                 System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." + 
                 System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
      return v;                   
    }    

    internal RegistrationInfo GetRegInfo()
    {
      return FastCache.RegInfo;
    }
    
    internal Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS GetTree(int aProjectID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {
        // A project with no default deploy is loaded with deploy ID -1.
        DeployInfo deployInfo = GetDefaultDeploy(aProjectID);
        int deployInfoID = -1;
        if (deployInfo != null)
        {
          deployInfoID = deployInfo.ID;
        }
        trd.Load(dbCon, aProjectID, deployInfoID);  
      }
      return trd;
    }

    internal Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS GetTreeWithDeploy(int aProjectID, int aDeployInfoID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {
        trd.Load(dbCon, aProjectID, aDeployInfoID);  
      }
      return trd;
    }

    internal Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS GetTreeByDoc(int aDocID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {
        // The document's project is resolved first because both the tree and its default deploy
        // are looked up per project.
        int ProID = GetDocProjectID(aDocID);
        DeployInfo deployInfo = GetDefaultDeploy(ProID);
        int DInfID = deployInfo != null ? deployInfo.ID : -1;
                
        trd.Load(dbCon, ProID, DInfID);  
      }
      return trd;
    }

    internal Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS GetTreeWithDeployAll(int aProjectID, int aDeployInfoID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {
        // Uses LoadAll where GetTreeWithDeploy uses Load; the setup is otherwise the same.
        trd.LoadAll(dbCon, aProjectID, aDeployInfoID);  
      }
      return trd;
    }

    internal Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS GetDocumentsFromIDs(int[] aIDs, int aProjectID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {          
        // Every ID is loaded into the same dataset, so the result accumulates all requested
        // documents. An empty array returns the tree with nothing loaded.
        foreach(int id in aIDs)
        {
          trd.LoadDocument(dbCon, id, aProjectID);
        }
      }
      return trd;
    }

    /// <summary>
    /// Returns the IDs of documents in aProjectID whose item data contains aValue, compared
    /// case-insensitively by lowercasing both sides. Only aVariable "CONTENT" is searched; any
    /// other value commits an empty transaction and returns an empty array. A document with several
    /// matching items appears once per match. An empty aValue matches every item with non-null
    /// data, because IndexOf("") returns 0.
    /// </summary>
    internal int[] SearchValue(int aProjectID, string aVariable, string aValue)
    {
      ArrayList retVal = new ArrayList();
      FbConnection cn = OpenConnection();
      try
      {
        FbTransaction trans = cn.BeginTransaction();
        try
        {            
          if (aVariable == "CONTENT")
          {
            string sql = "SELECT DOC.DOC_ID, DOCITEM.DATA FROM DOC,DOCITEM WHERE DOCITEM.DOC_ID = DOC.DOC_ID AND DOC.PROJECT = ";
            FbCommand cmd = new FbCommand(sql + aProjectID, cn, trans);
            FbDataReader dr = cmd.ExecuteReader();
            try
            {
              while(dr.Read())
              {
                // Items with NULL DATA are skipped, since the cast to byte[] below cannot take
                // DBNull.
                if (dr.IsDBNull(1) == false)
                {
                  // Each item's bytes are decoded by ByteArrayToString and scanned in memory, one
                  // row at a time.
                  string theField = (ByteArrayToString((byte[])dr.GetValue(1))).ToLower();
                  if (theField.IndexOf(aValue.ToLower()) != -1)
                  {
                    retVal.Add(dr.GetInt32(0));
                  }
                }
              }
            }
            finally
            {
              dr.Close();
              cmd.Dispose();
            }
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
        CloseConnection(cn);
      }
      // ToArray(typeof(int)) unboxes the collected IDs into a typed int[].
      return (int[]) retVal.ToArray(typeof(int));
    }

    /// <summary>
    /// The shorter overloads pass false for excludeDefaultTags and excludeTrashed.
    /// </summary>
    internal ProjectTreeDS GetTreeWithDeployAndFlags(int aProjectID, int aDeployInfoID)
    {
      return GetTreeWithDeployAndFlags(aProjectID, aDeployInfoID, false);
    }

    internal ProjectTreeDS GetTreeWithDeployAndFlags(int aProjectID, int aDeployInfoID, bool excludeDefaultTags)
    {
      return GetTreeWithDeployAndFlags(aProjectID, aDeployInfoID, excludeDefaultTags, false);
    }

    internal ProjectTreeDS GetTreeWithDeployAndFlags(int aProjectID, int aDeployInfoID, bool excludeDefaultTags, bool excludeTrashed)
    {
      // -1 means no deploy was given. The project ID is obtained from GetFolderProjectID applied
      // to aProjectID, then that project's default deploy is used, or -1 is kept if it has none.
      // Both branches break on the first pass, so the loop body runs exactly once.
      if (aDeployInfoID == -1)
      {
        int projectID = GetFolderProjectID(aProjectID);
        int id;

        while (true)
        {
          DeployInfo diInfo = GetDefaultDeploy(projectID);
          if (diInfo == null)
          {
            id = -1;
            break;                      
          }
          else
          {
            id = diInfo.ID;
            break;
          }
        }

        aDeployInfoID = id;
      }
      
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {
        trd.Load(dbCon, aProjectID, aDeployInfoID, excludeDefaultTags, excludeTrashed);  
      }
      return trd;
    }

    internal ProjectTreeDS GetDocument(int aProjectID, int aDocID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {   
        trd.LoadDocument(dbCon, aProjectID, aDocID);
      }
      return trd;
    }

    internal ProjectTreeDS GetDocumentItem(int aDocItemID)
    {
      Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree trd = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
      using (DBConnection dbCon = new DBConnection())
      {   
        trd.LoadDocumentItem(dbCon, aDocItemID);
      }
      return trd;
    }

    internal void UpdateFolderRSSInfo(int aFolderID, bool aDeployAsRSS, string aRSSDescription, int aNumberOfDocs)
    {      
      using (DBConnection dbCon = new DBConnection())
      {   
        // The static update runs on dbCon, which the using block disposes afterwards.
        Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree.UpdateRSS(dbCon, aFolderID, aDeployAsRSS, aRSSDescription, aNumberOfDocs);          
      }
    }
  }
}
