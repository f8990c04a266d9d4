/*
 * Wraps the base lookups with per-instance memoization. Each Find override first checks a
 * HybridDictionary, falls back to the base implementation on a miss, and stores whatever comes
 * back. LoadProjectSyncInfo fills the folder, document and document item dictionaries for a whole
 * project with three queries in one transaction, so later Find calls can be answered from memory.
 * Entries are removed only by InvalidateCache, which clears every dictionary at once. Some
 * overrides also cache a null result and return it without asking the base again, while others
 * query the base on every null.
 */
using System;
using System.Collections.Specialized;
using System.Web.Services;
using System.Web.Services.Protocols;
using ADOPlus;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using Torrerix.IntraWeb.Studio.DB.Logic;
using System.Web;


namespace Torrerix.IntraWeb.Studio.WebService
{
  /// <summary>
  /// The caches are instance fields, so cached data lives as long as the WDMPersonal object and is
  /// not shared between instances.
  /// </summary>
  internal class WDMPersonal : WDMBase
  {
    private HybridDictionary CachedFoldersByID = new HybridDictionary();
    private HybridDictionary CachedDocsByID = new HybridDictionary();
    private HybridDictionary CachedDocItemByID = new HybridDictionary();
    /// <summary>
    /// Keyed by document ID, "#", language ID, so document 5 in language 2 is stored under "5#2".
    /// </summary>
    private HybridDictionary CachedDocItemByDocID_Language = new HybridDictionary();
    private HybridDictionary CachedProjectsByID = new HybridDictionary();
    private HybridDictionary CachedDocsByRef = new HybridDictionary();
    private HybridDictionary CachedDocInfoByName = new HybridDictionary();
    private HybridDictionary CachedFolderByProjectID = new HybridDictionary();
    /// <summary>
    /// The attribute caches are keyed by ID and upper-cased attribute name joined with no
    /// separator, so folder 12 and "title" give "12TITLE". Folders and documents use separate
    /// dictionaries, so equal IDs do not mix.
    /// </summary>
    private HybridDictionary CachedCustomFieldsforDoc = new HybridDictionary();
    private HybridDictionary CachedCustomFieldsforFolder = new HybridDictionary();


    /// <summary>
    /// Passes the session ID to the base; the caches start empty.
    /// </summary>
    internal WDMPersonal(string ASessionID) : base(ASessionID)
    {
    }

    internal WDMPersonal() : base()
    {
    }

    internal override void InvalidateCache()
    {
      CachedFoldersByID.Clear();
      CachedDocsByID.Clear();
      CachedDocItemByID.Clear();
      CachedDocItemByDocID_Language.Clear();
      CachedProjectsByID.Clear();
      CachedDocsByRef.Clear();
      CachedDocInfoByName.Clear();
      CachedFolderByProjectID.Clear();
      CachedCustomFieldsforDoc.Clear();
      CachedCustomFieldsforFolder.Clear();
    }

    /// <summary>
    /// Preloads one project's data. Existing entries with the same keys are overwritten and all
    /// other entries are kept. All three reads share one transaction, which is committed only after
    /// all of them succeed.
    /// </summary>
    internal override void LoadProjectSyncInfo(int aProjID)
    {
      FbConnection cn = OpenConnection();
      try
      {
        FbTransaction trans = cn.BeginTransaction();
        try
        {
          // The join keeps only folders that directly contain a document of this project, so
          // folders without documents are not preloaded. DISTINCT collapses the one row per
          // document that the join would otherwise return for each folder.
          string sql = "SELECT distinct FOLDER.FOLDER_ID, FOLDER.NAME, FOLDER.PARENTFOLDER, FOLDER.ISHIDDEN, FOLDER.TITLE, FOLDER.DEFAULT_TEMPLATE, FOLDER.ORDERSUBFOLDERSBYNAME, FOLDER.ORDERFILESBYNAME, FOLDER.RSSDEPLOY, FOLDER.RSSNUMBEROFDOCSTOSHOW, FOLDER.RSSDESCRIPTION, FOLDER.INDEXVALUE, FOLDER.INHERITTEMPLATE, FOLDER.EXCLUDEFROMITERATOR, FOLDER.DEFAULTLANGUAGE FROM FOLDER,DOC WHERE DOC.FOLDER = FOLDER.FOLDER_ID AND DOC.PROJECT = @AID";

          FbCommand cmd = new FbCommand(sql, cn, trans);

          {
            cmd.Parameters.Add("@AID", FbDbType.Integer);
            cmd.Parameters[0].Value = aProjID;
            FbDataReader dr = cmd.ExecuteReader();
            try
            {
              while(dr.Read())
              {
                FolderInfo fInfo = CreateFolderData(dr);
                CachedFoldersByID[fInfo.ID] = fInfo;
                // Stored under parent folder ID, "#", lower-cased name, so parent 3 and "News"
                // give "3#news".
                CachedFolderByProjectID[fInfo.ParentFolderID + "#" + fInfo.Name.ToLower()] = fInfo;
              }
            }
            finally
            {
              dr.Close();
              cmd.Dispose();
            }
          }

          // Joining on DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE yields one row for each document
          // that has an item in its default language. Documents without such an item are not
          // preloaded.
          sql = "SELECT DOC.DOC_ID, DOC.NAME, DOC.FOLDER, DOC.UNIQUEREF, DOC.DOCUMENT_TYPE, DOCITEM.DOCITEM_ID, DOC.DESCRIPTION, DOC.ISHIDDEN, DOC.TEMPLATE_ID, DOC.PROJECT, DOC.INDEXVALUE, DOC.INCLUDEINRSSFEED, DOC.STYLESHEET, DOC.DEFAULTLANGUAGE FROM DOC, DOCITEM WHERE DOC.PROJECT = @AID AND DOC.DOC_ID = DOCITEM.DOC_ID AND DOCITEM.LANGUAGE = DOC.DEFAULTLANGUAGE";

          cmd = new FbCommand(sql, cn, trans);

          {
            cmd.Parameters.Add("@AID", FbDbType.Integer);
            cmd.Parameters[0].Value = aProjID;
            FbDataReader dr = cmd.ExecuteReader();
            try
            {
              while(dr.Read())
              {
                DocInfo dInfo = CreateRealData(dr);
                CachedDocsByID[dInfo.ID] = dInfo;
                CachedDocsByRef[dInfo.ID] = dInfo;
                // The name part is upper-cased, so folder 3 and "index.html" give "3#INDEX.HTML".
                CachedDocInfoByName[dInfo.ParentFolderID + "#" + dInfo.Name.ToUpper()] = dInfo;
              }
            }
            finally
            {
              dr.Close();
              cmd.Dispose();
            }
          }

          // The third column is a literal NULL, so item data is not transferred even though every
          // item row of the project is read.
          sql = "SELECT DOCITEM.DOCITEM_ID, DOCITEM.DOC_ID, NULL, DOCITEM.TITLE, DOCITEM.CREATED, DOCITEM.MODIFIED, DOCITEM.DATASIZE, DOCITEM.LOCKEDBY, DOCITEM.LANGUAGE, DOCITEM.ISINSYNC, DOCITEM.SUMMARY FROM DOCITEM,DOC WHERE DOCITEM.DOC_ID = DOC.DOC_ID AND DOC.PROJECT = @AID";

          cmd = new FbCommand(sql, cn, trans);

          {
            cmd.Parameters.Add("@AID", FbDbType.Integer);
            cmd.Parameters[0].Value = aProjID;
            FbDataReader dr = cmd.ExecuteReader();
            try
            {
              while(dr.Read())
              {
                DocItemInfo dInfo = ReadDocItem(dr);
                CachedDocItemByID[dInfo.ID] = dInfo;
                // Each item becomes reachable both by its own ID and by document ID and language.
                CachedDocItemByDocID_Language[dInfo.Doc_ID + "#" + dInfo.Language] = dInfo;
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
    }

    internal override FolderInfo FindFolderInfo(int AFolderID)
    {
      FolderInfo retVal = null;

      // The indexer returns null both for a missing key and for a stored null. Contains tells
      // these apart, so a folder already known to be absent returns null without another base
      // call.
      retVal = (FolderInfo) CachedFoldersByID[AFolderID];

      if (retVal == null)
      {
        if (CachedFoldersByID.Contains(AFolderID))
          return null;

        retVal = base.FindFolderInfo(AFolderID);
        CachedFoldersByID[AFolderID] = retVal;  
      }

      return retVal;
    }

    internal override DocInfo FindDocInfo(int ADocID)
    {
      DocInfo retVal = null;

      retVal = (DocInfo) CachedDocsByID[ADocID];

      // There is no Contains check here. A null from the base is stored, but the next call again
      // reads null and queries the base anew, so absent documents are never answered from the
      // cache.
      if (retVal == null)
      {
        retVal = base.FindDocInfo(ADocID);
        CachedDocsByID[ADocID] = retVal;
      }

      return retVal;
    }

    internal override DocItemInfo FindDocItemInfo(int ADocItemID)
    {
      DocItemInfo retVal = null;

      retVal = (DocItemInfo) CachedDocItemByID[ADocItemID];

      // Same pattern as FindDocInfo: only non-null results are served from the cache.
      if (retVal == null)
      {
        retVal = base.FindDocItemInfo(ADocItemID);
        CachedDocItemByID[ADocItemID] = retVal;
      }
      return retVal;
    }

    internal override DocItemInfo FindDocItemInfo(int ADocID, int ALanguageId)
    {
      DocItemInfo retVal = null;

      // Document 5 in language 2 gives the key "5#2", the same format LoadProjectSyncInfo writes.
      string key = ADocID + "#" + ALanguageId;

      retVal = (DocItemInfo) CachedDocItemByDocID_Language[key];

      if (retVal == null)
      {
        if (CachedDocItemByDocID_Language.Contains(key))
          return null;

        retVal = base.FindDocItemInfo(ADocID, ALanguageId);
        CachedDocItemByDocID_Language[key] = retVal;
      }

      return retVal;
    }

    internal override ProjectInfo FindProjectInfo(int AProjectID)
    {
      ProjectInfo retVal = null;

      retVal = (ProjectInfo) CachedProjectsByID[AProjectID];

      // A null project result is stored but not reused, so the base is asked again next time.
      if (retVal == null)
      {
        retVal = base.FindProjectInfo(AProjectID);
        CachedProjectsByID[AProjectID] = retVal;
      }

      return retVal;
    }

    internal override DocInfo FindDocInfoByRef(int ARef)
    {
      DocInfo retVal = null;

      retVal = (DocInfo) CachedDocsByRef[ARef];

      // A null result is stored but not reused, so the base is asked again next time.
      if (retVal == null)
      {
        retVal = base.FindDocInfoByRef(ARef);
        CachedDocsByRef[ARef] = retVal;
      }

      return retVal;
    }

    internal override FolderInfo FindFolderInfo(int aProjectID, string ARef)
    {
      FolderInfo retVal = null;

      // Lower-casing ARef makes the lookup case-insensitive; a null ARef throws before any lookup.
      retVal = (FolderInfo) CachedFolderByProjectID[aProjectID + "#" + ARef.ToLower()];

      if (retVal == null)
      {
        if (CachedFolderByProjectID.Contains(aProjectID + "#" + ARef.ToLower()))
          return null;

        retVal = base.FindFolderInfo(aProjectID, ARef);

        CachedFolderByProjectID[aProjectID + "#" + ARef.ToLower()] = retVal;  
      }

      return retVal;
    }

    internal override DocInfo FindDocInfo(int aProjectID, string ARef, bool aLocaleRef)
    {
      DocInfo retVal = null;

      // The name is upper-cased here, so "Index.html" and "INDEX.HTML" share one entry.
      retVal = (DocInfo) CachedDocInfoByName[aProjectID + "#" + ARef.ToUpper()];

      if (retVal == null)
      {
        if (CachedDocInfoByName.Contains(aProjectID + "#" + ARef.ToUpper()))
          return null;

        retVal = base.FindDocInfo(aProjectID, ARef, aLocaleRef);

        CachedDocInfoByName[aProjectID + "#" + ARef.ToUpper()] = retVal;
      }

      return retVal;
    }
    
    internal override string FindAttribute(FolderInfo AFolder, string AName)
    {
      string retVal = null;

      // A null AFolder or AName throws before the cache is consulted.
      retVal = (string) CachedCustomFieldsforFolder[AFolder.ID + AName.ToUpper()];

      if (retVal == null)
      {
        if (CachedCustomFieldsforFolder.Contains(AFolder.ID + AName.ToUpper()))
          return null;

        retVal = base.FindAttribute(AFolder, AName);

        CachedCustomFieldsforFolder[AFolder.ID + AName.ToUpper()] = retVal;  
      }

      return retVal;
    }

    internal override string FindAttribute(DocInfo ADoc, string AName)
    {
      string retVal = null;

      retVal = (string) CachedCustomFieldsforDoc[ADoc.ID + AName.ToUpper()];

      if (retVal == null)
      {
        if (CachedCustomFieldsforDoc.Contains(ADoc.ID + AName.ToUpper()))
          return null;

        retVal = base.FindAttribute(ADoc, AName);

        CachedCustomFieldsforDoc[ADoc.ID + AName.ToUpper()] = retVal;  
      }        
      
      return retVal;
    }
  }

  #region "Data information classes"

  /// <summary>
  /// Serializable, so the runtime serializers can persist instances; all state sits in the public
  /// fields.
  /// </summary>
  [System.Serializable]
  public class ProjectInfo    
  {
    public int ID;
    public string ShortName;
    public string Name;
    public int RootFolderID;
    public int DefaultLanguage;
    public bool IsMultiLanguage;
    public int CurrentSkin;
    public int SkinsFolder;

    public ProjectInfo()
    {
    }
  }

  /// <summary>
  /// Serializable for the same reason as ProjectInfo; every value is a public field.
  /// </summary>
  [System.Serializable]
  public class FolderInfo    
  {
    public int ID;
    public string Name;
    public int ParentFolderID;
    public bool HasSubFolders;
    public bool IsHidden;
    public string Title;
    public int DefaultTemplate;
    public int Index;
    public bool OrderSubfoldersByName;
    public bool OrderFilesByName;
    public bool DeployAsRSS;
    public string RSSDescription;
    public int RSSNumberOfDocs;
    public bool ExcludeFromIterators;
    public int DefaultLanguage;

    public FolderInfo()
    {
    }
  }
  #endregion
}
