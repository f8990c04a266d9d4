/*
 * Keeps a client-side cache of a project's folder, document, document-item, language and
 * deployment rows in one typed dataset, and gives per-project access to project settings held by a
 * remote service. The dataset and a set of document IDs waiting for refresh are static, so every
 * ServerProject instance and every static lookup reads and writes the same cache. Row lookups
 * check the cache first, fetch from the service on a miss and add the result to the cache. Pending
 * document IDs are reloaded in one batch before any lookup that touches them. Project settings
 * come through GetProjectInfo, which caches only in low-speed mode, and each setter drops that
 * cache after calling the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Torrerix.IntraWeb.Studio;

using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
    public class ServerProject
    {
        /// <summary>
        /// Project ID, sent with every project-scoped service call and used to filter the shared
        /// tables by ProjectID.
        /// </summary>
        public int FPK;
        
        /// <summary>
        /// Shared by all instances, so rows from several projects can sit side by side; per-project
        /// reads therefore filter by ProjectID.
        /// </summary>
        public static ProjectTreeDS FProjectTree = new ProjectTreeDS();
        /// <summary>
        /// Keys are document IDs marked stale, and only the keys are read. RefreshDocs casts each
        /// key to int, so keys must be boxed ints or that cast throws.
        /// </summary>
        public static Hashtable FNeedsRefresh = new Hashtable();
        
        /// <summary>
        /// Drops every cached Document and DocumentItem row for each pending ID, then reloads them
        /// all with one service call and merges the result. The rows are removed first so Merge
        /// adds fresh copies and deleted items leave no old rows behind. When nothing is pending,
        /// the service is still called, with an empty ID array.
        /// </summary>
        public static void RefreshDocs()
        {
            ArrayList IDs = new ArrayList();
            
            foreach (DictionaryEntry item in FNeedsRefresh)
            {
                object ADocumentID = item.Key;
                
                int ADocumentIDInt = (int)ADocumentID;
                
                IDs.Add(ADocumentIDInt);
                
                {
                    ProjectTreeDS.DocumentRow[] rows = (ProjectTreeDS.DocumentRow[])FProjectTree.Document.Select("DocumentID = " + ADocumentIDInt);
                    // Removing rows here does not disturb the loop, because Select returned a
                    // separate array.
                    for(int i = 0; (i<rows.Length); i = (i + 1))
                    {
                        ProjectTreeDS.DocumentRow row = rows[i];
                        FProjectTree.Document.RemoveDocumentRow(row);
                    }
                    
                    ProjectTreeDS.DocumentItemRow[] rows2;
                    rows2 = (ProjectTreeDS.DocumentItemRow[])FProjectTree.DocumentItem.Select("DocumentID = " + ADocumentIDInt);
                    for(int i = 0; (i<rows2.Length); i = (i + 1))
                    {
                        ProjectTreeDS.DocumentItemRow row = rows2[i];
                        FProjectTree.DocumentItem.RemoveDocumentItemRow(row);
                    }
                }
            }
            
            // The int[] type is required because IDs holds boxed ints and ToArray(typeof(int))
            // unboxes them into a typed array. The -1 argument is passed as it stands.
            ProjectTreeDS AddDS = ServerLogic.Service.GetDocumentTreeFromIDs(((int[])(IDs.ToArray(typeof(int)))), -1);
            
            FProjectTree.Merge(AddDS);
            // Cleared only after the merge, so if the service call throws the IDs stay pending and
            // the next lookup tries again.
            FNeedsRefresh.Clear();
        }
        
        /// <summary>
        /// Returns the cached folder row, or on a miss fetches the folder from the service, adds it
        /// to the Folder table and selects it again.
        /// </summary>
        public static ProjectTreeDS.FolderRow GetProjectTreeFolderRow(int AFolderID)
        {
            {
                ProjectTreeDS.FolderRow[] rows = (ProjectTreeDS.FolderRow[])FProjectTree.Folder.Select(("FolderID = " + AFolderID));
                if((rows.Length > 0))
                {
                    return rows[0];
                }
                else
                {
                    FolderInfo ServerFolder = ServerLogic.Service.GetFolderInfo(AFolderID);
                    FProjectTree.Folder.AddFolderRow(ServerFolder.ID, ServerFolder.Name, ServerFolder.ParentFolderID, ServerFolder.DefaultTemplate, ServerFolder.Title, ServerFolder.DeployAsRSS, ServerFolder.RSSNumberOfDocs, ServerFolder.RSSDescription, ServerFolder.Index, ServerFolder.OrderSubfoldersByName, ServerFolder.OrderFilesByName, ServerFolder.ExcludeFromIterators, ServerFolder.DefaultLanguage);
                    
                    // Re-selects instead of keeping the added row, so the value returned is
                    // whatever the table now holds for that ID.
                    rows = (ProjectTreeDS.FolderRow[])FProjectTree.Folder.Select(("FolderID = " + AFolderID));
                    if((rows.Length > 0))
                    {
                        return rows[0];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reloads pending documents first when this ID is stale, then returns the cached row. On a
        /// miss it fetches the document's info from the service and adds a row. It returns null
        /// when the service returns null or the added row can't be found.
        /// </summary>
        public static ProjectTreeDS.DocumentRow GetProjectTreeDocumentRow(int ADocumentID)
        {
            if (FNeedsRefresh.Contains(ADocumentID))
            {
                RefreshDocs();
            }
            ProjectTreeDS.DocumentRow[] rows = default(ProjectTreeDS.DocumentRow[]);
            ProjectTreeDS.DocumentDataTable WebDoc = FProjectTree.Document;
            
            System.Data.DataRow[] rows2 = (WebDoc.Select(("DocumentID = " + ADocumentID)));
            {
                
                {
                    // The cast works because a typed table's Select builds its result as an array
                    // of its own row type.
                    rows = ((ProjectTreeDS.DocumentRow[])(rows2));
                    if((rows.Length > 0))
                    {
                        return rows[0];
                    }
                    else
                    {
                        DocInfo DocI = ServerLogic.Service.GetDocumentInfo(ADocumentID);
                        if((DocI != null))
                        {
                            
                            {
                                ProjectTreeDS.DocumentDataTable document = FProjectTree.Document;
                                // DocumentType is turned into the int the column stores by
                                // ServerFolder.DocumentTypeToInt, and the rest of the DocInfo
                                // fields are copied one to one.
                                document.AddDocumentRow(DocI.ID, DocI.ParentFolderID, DocI.Name, DocI.UniqueRef, ServerFolder.DocumentTypeToInt(DocI.DocumentType), DocI.DefaultDocItemID, DocI.ShortDescription, DocI.Template, DocI.Index, DocI.ShouldBeDeployed, DocI.IncludeInRSSFeed, DocI.ProjectID, DocI.CSS, DocI.DefaultLanguage);
                                
                            }
                            
                            rows = (ProjectTreeDS.DocumentRow[])(WebDoc.Select(("DocumentID = " + ADocumentID)));
                            if((rows.Length > 0))
                            {
                                return rows[0];
                            }
                        }
                        
                    }
                }
                
            }
            
            return null;
        }
        
        /// <summary>
        /// Cache-only lookup: unlike the folder and document lookups, a miss returns null without
        /// asking the service.
        /// </summary>
        public static ProjectTreeDS.LanguageRow GetProjectTreeLanguageRow(int ALanguageID)
        {
            {
                ProjectTreeDS.LanguageRow[] rows = (ProjectTreeDS.LanguageRow[])FProjectTree.Language.Select(("LanguageID = " + ALanguageID));
                if((rows.Length > 0))
                {
                    return rows[0];
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// The first select only finds the parent document ID, so a stale parent can be refreshed
        /// before the real lookup. An item not yet cached skips that check and goes straight to the
        /// service.
        /// </summary>
        public static ProjectTreeDS.DocumentItemRow GetProjectTreeDocumentItemRow(int ADocumentItemID)
        {
            ProjectTreeDS.DocumentItemRow[] rows = default(ProjectTreeDS.DocumentItemRow[]);
            {
                System.Data.DataRow[] rows2 = (FProjectTree.DocumentItem.Select(("DocumentItemID = " + ADocumentItemID)));
                
                rows = ((ProjectTreeDS.DocumentItemRow[])(rows2));
                if((rows.Length > 0))
                {
                    int FDocumentID = rows[0].DocumentID;
                    if(FNeedsRefresh.Contains(FDocumentID))
                    {
                        RefreshDocs();
                    }
                }
                
                // Selects again because RefreshDocs may have removed and re-merged the row, which
                // would leave the earlier array holding detached rows.
                rows = (ProjectTreeDS.DocumentItemRow[])FProjectTree.DocumentItem.Select(("DocumentItemID = " + ADocumentItemID));
                if((rows.Length > 0))
                {
                    return rows[0];
                }
                else
                {
                    // On a miss the item's tree is fetched, and its DocumentItem rows are merged
                    // into the shared dataset.
                    ProjectTreeDS WDS2 = ServerLogic.Service.GetDocumentItemTree(ADocumentItemID);
                    rows2 = (WDS2.DocumentItem.Select());
                    rows = ((ProjectTreeDS.DocumentItemRow[])(rows2));
                    if((rows.Length > 0))
                    {
                        FProjectTree.Merge(rows);
                        return rows[0];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes only the first matching row and does nothing when the ID isn't cached. Related
        /// DocumentItem rows are left in the table.
        /// </summary>
        public static void ProjectTreeRemoveDocument(int ADocumentID)
        {
            System.Data.DataRow[] rows = FProjectTree.Document.Select(("DocumentID = " + ADocumentID));
            ProjectTreeDS.DocumentRow []AllRows = (ProjectTreeDS.DocumentRow[])rows;
            int count = AllRows.Length;
            if((count > 0))
            {
                FProjectTree.Document.RemoveDocumentRow(AllRows[0]);
            }
        }
        
        /// <summary>
        /// Same rule as ProjectTreeRemoveDocument: only the first match is removed, and an ID with
        /// no cached row is ignored.
        /// </summary>
        public static void ProjectTreeRemoveFolder(int AFolderID)
        {
            System.Data.DataRow[] rows = FProjectTree.Folder.Select(("FolderID = " + AFolderID));
            ProjectTreeDS.FolderRow []AllRows = (ProjectTreeDS.FolderRow[])rows;
            int count = AllRows.Length;
            int l = 0;
            
            if((count > l))
            {
                FProjectTree.Folder.RemoveFolderRow(AllRows[0]);
            }
        }
        
        /// <summary>
        /// Removes the first cached item row with this ID, if there is one.
        /// </summary>
        public static void ProjectTreeRemoveDocItem(int ADocumentItemID)
        {
            {
                ProjectTreeDS.DocumentItemRow[] LocalRows = (ProjectTreeDS.DocumentItemRow[])FProjectTree.DocumentItem.Select(("DocumentItemID = " + ADocumentItemID));
                if((LocalRows.Length > 0))
                {
                    FProjectTree.DocumentItem.RemoveDocumentItemRow(LocalRows[0]);
                }
                
            }
        }
        
        /// <summary>
        /// Project settings cache. It is read only in low-speed mode, and every setter clears it so
        /// the next read reloads.
        /// </summary>
        private ProjectInfo FProjectInfo = null;
        public void ClearCache()
        {
            
            this.FProjectInfo = null;
        }
        
        /// <summary>
        /// In low-speed mode the cached ProjectInfo is returned and loaded only when empty.
        /// Otherwise every call goes to the service, so each getter costs a round trip.
        /// </summary>
        private ProjectInfo GetProjectInfo()
        {
            if(ServerLogic.IsLowSpeed())
            {
                if((FProjectInfo == null))
                {
                    this.FProjectInfo = ServerLogic.Service.LoadProjectInfo(FPK);
                }
                
                return this.FProjectInfo;
            }
            
            return ServerLogic.Service.LoadProjectInfo(this.FPK);
        }
        
        /// <summary>
        /// Seeds the settings cache with the given info, so the first low-speed read needs no
        /// service call.
        /// </summary>
        public ServerProject(ProjectInfo AProjectInfo)
        {
            this.FPK = AProjectInfo.ID;
            this.FProjectInfo = AProjectInfo;
        }
        
        /// <summary>
        /// Merges the whole project tree into the shared dataset, including deployment data when a
        /// deploy ID is set, then calls ServerLogic for every folder row and every document row
        /// with its ID and parent ID. The results of those calls are discarded.
        /// </summary>
        public void LoadTree()
        {
            // A DeployId of -1 selects the tree without deployment data; any other value is passed
            // to the service.
            if((ServerLogic.DeployId == -1))
            {
                FProjectTree.Merge(ServerLogic.Service.GetProjectTree(this.FPK));
            }
            else
            {
                FProjectTree.Merge(ServerLogic.Service.GetProjectTreeWithDeploy(this.FPK, ServerLogic.DeployId));
            }
            
            {
                System.Collections.IEnumerator enumer96 = FProjectTree.Folder.GetEnumerator();
                // The try/finally disposes the enumerator when it is IDisposable, which is the
                // same cleanup a foreach would do.
                try
                {
                    while (enumer96.MoveNext())
                    {
                        ProjectTreeDS.FolderRow item = ((ProjectTreeDS.FolderRow)(enumer96.Current));
                        ServerLogic.GetServerFolder(item.FolderID, item.ParentFolderID);
                    }
                }
                finally
                {
                    IDisposable disposable97 = enumer96 as IDisposable;
                    if (disposable97 != null)
                    {
                        disposable97.Dispose();
                    }
                }
                
                // The Document walk uses the same pattern, reusing the enumerator variable for the
                // second table.
                enumer96 = FProjectTree.Document.GetEnumerator();
                try
                {
                    while (enumer96.MoveNext())
                    {
                        ProjectTreeDS.DocumentRow item = ((ProjectTreeDS.DocumentRow)(enumer96.Current));
                        ServerLogic.GetServerDoc(item.DocumentID, item.FolderID);
                    }
                }
                finally
                {
                    IDisposable disposable98 = enumer96 as IDisposable;
                    if (disposable98 != null)
                    {
                        disposable98.Dispose();
                    }
                }
            }
        }
        
        /// <summary>
        /// Leaves FProjectInfo null, so the first low-speed read loads it from the service.
        /// </summary>
        public ServerProject(int APK, int ARootFolder)
        {
            FPK = APK;
        }
        
        public ServerFolder GetSkinsFolder()
        {
            // A skins folder ID of 0 or less means the project has none, and null is returned.
            int AFolderID = GetProjectInfo().SkinsFolder;
            if(AFolderID > 0)
            {
                return ServerLogic.GetServerFolder(AFolderID);
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Asks the service for the new folder's info and adds its row to the cached tree with the
        /// RSS fields forced to false, 0 and an empty string. It then points the cached ProjectInfo
        /// at the new folder, so low-speed reads of SkinsFolder see it without reloading.
        /// </summary>
        public ServerFolder CreateSkinsFolder()
        {
            FolderInfo FI = ServerLogic.Service.b1956453ef6f86a1(this.FPK);
            FProjectTree.Folder.AddFolderRow(FI.ID, FI.Name, FI.ParentFolderID, FI.DefaultTemplate, FI.Title, false, 0, "", FI.Index, FI.OrderSubfoldersByName, FI.OrderFilesByName, FI.ExcludeFromIterators, FI.DefaultLanguage);
            if((this.FProjectInfo != null))
            {
                this.FProjectInfo.SkinsFolder = FI.ID;
            }
            
            return ServerLogic.GetServerFolder(FI.ID);
        }
        
        public ProjectTreeDS.DocumentRow[] GetAllDocs()
        {
            // Filters by ProjectID because the shared table can hold rows that belong to other
            // projects.
            return ((ProjectTreeDS.DocumentRow[])(FProjectTree.Document.Select(("ProjectID = " + this.FPK))));
        }
        
        public string GetName()
        {
            return GetProjectInfo().Name;
        }
        
        public string GetShortName()
        {
            return GetProjectInfo().ShortName;
        }
        
        public int GetDefaultLang()
        {
            return GetProjectInfo().DefaultLanguage;
        }
        
        public int GetSkinID()
        {
            return GetProjectInfo().CurrentSkin;
        }
        
        public ProjectTreeDS.FolderRow[] GetFoldersWithRSS()
        {
            return ((ProjectTreeDS.FolderRow[])(FProjectTree.Folder.Select("PublishRSS = true")));
        }
        
        public string GetDescription()
        {
            // Always goes to the service; the description is not part of the cached ProjectInfo.
            return ServerLogic.Service.GetProjectDescription(this.FPK);
        }
        
        public bool GetIsMultiLanguage()
        {
            return GetProjectInfo().IsMultiLanguage;
        }
        
        public int GetIsBaseLanguage()
        {
            return GetProjectInfo().DefaultLanguage;
        }
        
        /// <summary>
        /// The service check always runs, and repository admin status then grants admin rights even
        /// when that check says no.
        /// </summary>
        public bool IsProjectAdmin()
        {
            
            {
                bool Result = ServerLogic.Service.IsProjectAdmin(this.FPK, ServerLogic.CurrentUser.ID);
                return (Result || ServerLogic.CurrentUser.IsRepositoryAdmin);
            }
        }
        
        public IWSStringDictionary GetLanguageList()
        {
            IWSStringDictionary Result = new IWSStringDictionary();
            {
                System.Data.DataSet langList = ServerLogic.Service.GetProjectLanguageList(this.FPK);
                // Reads every table and row of the returned set, taking column 0 as the key and
                // column 1 as the value.
                foreach(System.Data.DataTable dt in langList.Tables)
                {
                    foreach(System.Data.DataRow dr in dt.Rows)
                    {
                        Result.Add(dr[0].ToString(), dr[1].ToString());
                    }
                }
                
                return Result;
            }
        }
        
        public string GetLanguageName(int ALangID)
        {
            
            {
                ProjectLanguageInfo projectLang = ServerLogic.Service.GetProjectLanguage(ALangID);
                return projectLang.EnglishName;
            }
        }
        
        public void AddLanguage(int ALangID)
        {
            ServerLogic.Service.AddProjectLanguage(this.FPK, ALangID);
        }
        
        public void RemoveLanguage(int ALangID)
        {
            ServerLogic.Service.RemoveProjectLanguage(this.FPK, ALangID);
        }
        
        public void SetName(string AValue)
        {
            
            // The finally clears the settings cache even when the service call throws, so a
            // possibly half-applied change is reloaded and not served stale.
            try
            {
                ServerLogic.Service.SetProjectName(this.FPK, AValue);
            }
            finally
            {
                ClearCache();
            }
        }
        
        public void SetShortName(string AValue)
        {
            
            try
            {
                ServerLogic.Service.SetProjectShortName(this.FPK, AValue);
            }
            finally
            {
                ClearCache();
            }
        }
        
        public void ReplaceTemplate(int AOldTemplateID, int ANewTemplateID, bool AIncludeFolders)
        {
            ServerLogic.Service.ReplaceDefaultTemplate(this.FPK, AOldTemplateID, ANewTemplateID, AIncludeFolders);
        }
        
        public void ApplySkin(ServerFolder AFolder)
        {
            
            try
            {
                // Sends the folder's FPK as the skin ID, and the finally clears the cached
                // CurrentSkin as the other setters do.
                ServerLogic.Service.SetCurrentSkin(this.FPK, AFolder.FPK);
            }
            finally
            {
                ClearCache();
            }
        }
        
        public void SetDescription(string AValue)
        {
            
            try
            {
                ServerLogic.Service.SetProjectDescription(this.FPK, AValue);
            }
            finally
            {
                ClearCache();
            }
        }
        
        public ServerFolder GetFolders()
        {
            // The root folder comes from GetProjectInfo, so in low-speed mode a cached root folder
            // ID is used.
            return ServerLogic.GetServerFolder(GetProjectInfo().RootFolderID);
        }
        
        public ServerDoc GetTemplate(int ATemplateID)
        {
            return ServerLogic.GetServerDoc(ATemplateID);
        }
        
        public DeployInfo GetDeploy(int ADeployID)
        {
            return ServerLogic.Service.LoadDeployInfo(ADeployID);
        }
        
        /// <summary>
        /// Builds a DeployInfo from the cached DeploymentLocation table and returns null unless
        /// exactly one row matches the ID. Only ID, Default, Name and StartUrl are filled, with
        /// StartUrl taken from RootUrl; other fields keep the values a new DeployInfo has.
        /// </summary>
        public DeployInfo GetDeployFast(int ADeployID)
        {
            DeployInfo Result  = new DeployInfo();
            
            ProjectTreeDS.DeploymentLocationRow [] rows = (ProjectTreeDS.DeploymentLocationRow[])FProjectTree.DeploymentLocation.Select("DeploymentLocationID = " + ADeployID);
            if(rows.Length != 1)
                return null;
            
            ProjectTreeDS.DeploymentLocationRow row = rows[0];
            Result.ID = row.DeploymentLocationID;
            Result.Default = row.Default;
            Result.Name = row.Name;
            Result.StartUrl = row.RootUrl;
            
            return Result;
        }
        
        /// <summary>
        /// The project's default deployment location from the cached tree, or null.
        /// </summary>
        public DeployInfo GetDefaultDeployFast()
        {
            foreach (ProjectTreeDS.DeploymentLocationRow row in (ProjectTreeDS.DeploymentLocationRow[])(FProjectTree.DeploymentLocation.Select("ProjectID = " + this.FPK)))
            {
                // The first default row found wins, and its ID is looked up again through
                // GetDeployFast.
                if (row.Default)
                    return GetDeployFast(row.DeploymentLocationID);
            }
            return null;
        }
        
        public IWSStringDictionary GetDeployList()
        {
            IWSStringDictionary Result = new IWSStringDictionary();
            
            // Keys are the deployment location IDs as strings, and the values are the location
            // names.
            foreach (ProjectTreeDS.DeploymentLocationRow row in (ProjectTreeDS.DeploymentLocationRow[])(FProjectTree.DeploymentLocation.Select("ProjectID = " + this.FPK)))
            {
                Result.Add(row.DeploymentLocationID.ToString(), row.Name.ToString());
            }
            return Result;
        }
        
        public void AddDeploy(DeployInfo ADeploy)
        {
            // Overwrites any ID the caller set, so SaveDeploy always passes -1 for an added
            // deployment.
            ADeploy.ID = -1;
            SaveDeploy(ADeploy);
        }
        /// <summary>
        /// Saves through the service, then clears every table of the shared dataset and reloads
        /// only this project's tree. Cached rows of other projects are dropped, and so are folders
        /// or documents that were fetched on demand. FNeedsRefresh is not cleared.
        /// </summary>
        public void SaveDeploy(DeployInfo ADeploy)
        {
            ServerLogic.Service.SaveDeployInfo(ADeploy);
            
            FProjectTree.Clear();
            if((ServerLogic.DeployId == -1))
            {
                FProjectTree.Merge(ServerLogic.Service.GetProjectTree(this.FPK));
            }
            else
            {
                FProjectTree.Merge(ServerLogic.Service.GetProjectTreeWithDeploy(this.FPK, ServerLogic.DeployId));
            }
        }
        
        public void RemoveDeploy(DeployInfo ADeploy)
        {
            ServerLogic.Service.DeleteDeploy(ADeploy.ID);
        }
        
        /// <summary>
        /// Returns the int the service gives back for the started deployment.
        /// </summary>
        public int StartDeploy(int ADeployID, FileTypesToDeploy ATypesToDeploy)
        {
            return ServerLogic.Service.StartDeployment(this.FPK, ADeployID, ATypesToDeploy);
        }
    }
}
