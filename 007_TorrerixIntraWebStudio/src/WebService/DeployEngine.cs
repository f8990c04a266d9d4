/*
 * Runs a project deployment on a background thread, reporting through a status object that other
 * threads read. Start creates the action status and launches doDoDepPrj, which loads the project
 * tree and language list, sets the progress total and connects the back end. It then brackets
 * onStart and a recursive onDirectory walk from the root folder between deployer.BeginDeploy and
 * EndDeploy. Each document goes through deployDoc, and Cancel sets a flag that the walk checks
 * between documents and folders. The project, deploy, backEnd, deployer and deployStatus fields
 * must be set before Start, and derived classes customise the run through the virtual hooks.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using Torrerix.IntraWeb.Studio.DB.Logic;
using ADOPlus;

namespace Torrerix.IntraWeb.Studio.WebService
{
public abstract partial class DeployEngine
  {
    internal bool isLocal = false;
    internal bool isCreateLog = false;
    internal AsyncActionStatus actionStatus;
        internal DeployStatusInternal deployStatus;
        internal ProjectTree projectTree;
        internal ProjectInfo project;
        internal DeployInfo deploy;
        internal WDMBase backEnd;
        internal DeployBase deployer;
        internal LanguageInfo language;
        internal StringDictionary languages;
        /// <summary>
        /// Appended right after the DocumentType conditions in each document Select, so a non-empty
        /// value must begin with its own AND.
        /// </summary>
        internal string baseFilter;

    internal virtual void SetupConnection()
    {
      projectTree = new ProjectTree();
      using (DBConnection c = new DBConnection())
      {
        projectTree.Load(c, project.ID, deploy.ID);
      }

      // list of languages
      languages = new StringDictionary();
      IdNameDS.ListDataTable langs = backEnd.GetLanguages(project.ID).List;
      foreach (IdNameDS.ListRow row in langs)
      {
        languages.Add(row.ID.ToString(), row.Name);
      }

      // Compute deploy progrees
      deployStatus.DeployStatus.ProgressMax = projectTree.Document.Select("DocumentType <> 4 AND DocumentType <> 5 AND DocumentType <> 7" + baseFilter).Length;
      deployStatus.DeployStatus.Progress = 0;
    }

    /// <summary>
    /// Returns at once without waiting for the worker thread. The hash of the new status object
    /// serves as a handle only when logging is on; otherwise the result is -1.
    /// </summary>
    public int Start()
    {
      actionStatus = new AsyncActionStatus();
      actionStatus.Project = project.ID;

      if (isCreateLog)
        WDMBase.threadList.Add(actionStatus);

      Thread trd = new Thread(new ThreadStart(doDoDepPrj));
      trd.Start();

      if (isCreateLog)
        return actionStatus.GetHashCode();

      return -1;
      
    }

    /// <summary>
    /// Only raises a flag; the worker stops after the document or subfolder it is on, and the run
    /// ends as Cancelled instead of Failed.
    /// </summary>
    public void Cancel()
    {
      deployStatus.DeployStatus.Cancel = true;
    }

    public bool ShouldCancel()
    {
      return deployStatus.DeployStatus.Cancel;
    }

        internal virtual void onStartFolder(string baseURL, DocInfo doc) { }
        internal virtual void onEndFolder(string baseURL, DocInfo doc) { }
        internal virtual void onStartDoc(string baseURL, DocInfo folder) { }
        internal virtual void onEndDoc(string baseURL, DocInfo folder) { }

    /// <summary>
    /// Creates the folder, deploys its documents in name order, recurses into subfolders in name
    /// order, and lastly writes rss.xml if the folder is marked for RSS.
    /// </summary>
    internal virtual void onDirectory(int parent, string currPath)
    {
      if (currPath != "")
        currPath += "";

      deployStatus.DeployStatus.CurrentFolder = currPath;
      deployer.MakeDir(currPath);

      ProjectTreeDS.DocumentRow[] rows = (ProjectTreeDS.DocumentRow[])projectTree.Document.Select("FolderID = " + parent + " AND DocumentType <> 4 AND DocumentType <> 5 AND DocumentType <> 7" + baseFilter, "NAME");

      foreach (ProjectTreeDS.DocumentRow row in rows)
      {
        deployStatus.DeployStatus.CurrentFile = row.Name;

        // The finally still logs the file and advances progress when deployDoc throws; the
        // exception then rises to doDoDepPrj, which marks the run Failed.
        try
        {
          deployDoc(row.DocumentID, currPath);
        }
        finally
        {
          deployStatus.DeployStatus.CurrentFile = "";

          // atomic
          object sync;
					
          // DeployedFiles is read by other threads while the walk runs, so additions take its
          // SyncRoot lock.
          lock (sync = deployStatus.DeployedFiles.SyncRoot)
          {
            deployStatus.DeployedFiles.Add(currPath + row.Name + " -> " + currPath + row.Name);
          }

          // !atomic

          deployStatus.DeployStatus.Progress = deployStatus.DeployStatus.Progress + 1;
        }

        if (ShouldCancel()) break;

      }

      ProjectTreeDS.FolderDataTable table = projectTree.Folder;

      string filter = "ParentFolderID = " + parent;
      foreach (ProjectTreeDS.FolderRow row in table.Select(filter, "NAME"))
      {
      	onDirectory(row.FolderID, currPath + row.Name);

        if (ShouldCancel()) break;
      }

      // Looked up after the subfolders, so the feed is written once the folder's whole subtree is
      // deployed.
      FolderInfo folder = backEnd.GetFolder(parent);
      if (folder != null && folder.DeployAsRSS)
      {
        deployStatus.DeployStatus.CurrentFile = "rss.xml";
        deployer.Put(currPath + "rss.xml", backEnd.DeployRoomRSS(folder));

        // atomic
        object sync2;

        lock (sync2 = deployStatus.DeployedFiles.SyncRoot)
        {
          deployStatus.DeployedFiles.Add(currPath + "rss.xml -> " + currPath + "rss.xml");
        }
        // !atomic
      }
    }

    /// <summary>
    /// Templates, queries and text variables are skipped here but still counted as progress by the
    /// caller.
    /// </summary>
    internal virtual void deployDoc(int docId,string currPath)
    {
      DocBase doc = (DocBase)backEnd.GetDocumentWithDefaultItem(docId);

      if (doc.DocumentType == DocumentType.Template || doc.DocumentType == DocumentType.Query || doc.DocumentType == DocumentType.TextVariable)
        return;

      // Published so observers can see the document being deployed, and cleared in finally even if
      // Deploy throws.
      deployStatus.CurrentDoc = doc;
      try
      {
        doc.Deploy(deployer, currPath);

        checkDependencies(docId);
      } 
      finally 
      {
       deployStatus.CurrentDoc=null;
      }
    }
    
    internal virtual void checkDependencies(int docId)
    {
      backEnd.CheckDependencies(docId, deployStatus.Deploy.ID);
    }

    /// <summary>
    /// Overrides should call the base version so PrepareDeployment still runs before the folder
    /// walk.
    /// </summary>
    internal virtual void onStart()
        {
          PrepareDeployment();
        }
        
        internal virtual void onError(string path, int docId)
        {
        }
        internal virtual void onDone(string path, string file, int size, int progress, string sfilename)
        {
        }

      /// <summary>
      /// Worker thread body; every exception ends here, so failures show only in DeployedErrors and
      /// the Failed result.
      /// </summary>
      internal void doDoDepPrj ()
      {
        try 
        {
            SetupConnection();
            
            backEnd.Connect(project.ID);
            
            deployStatus.DeployStatus.CurrentStage = DeployStages.Connecting;
            deployStatus.DeployStatus.Result = DeployResult.InProgess;
            long t0 = DateTime.Now.Ticks;

            deployer.BeginDeploy();
            try
            {
              deployStatus.DeployStatus.CurrentStage=DeployStages.Deploying;

              onStart();
              onDirectory(deployStatus.Project.RootFolderID,"");
            } 
            finally
            {
              deployStatus.DeployStatus.CurrentStage=DeployStages.Disconnecting;
              // Runs even if the walk throws, so the deployer is closed before the catch records
              // the failure.
              deployer.EndDeploy();
            }
            
            deployStatus.DeployStatus.CurrentStage = DeployStages.Finishing;
            deployStatus.DeployStatus.CurrentStage = DeployStages.Finished;
            deployStatus.DeployStatus.Result = ShouldCancel() ? DeployResult.Cancelled : DeployResult.Finished;
          
            long t1 = DateTime.Now.Ticks;
            // A tick is 100 ns, so 10,000,000 ticks make a second; for 125 s the text reads
            // (125-5)/60 = 2 and 125%60 = 5, giving "2m5s".
            long etm = (t1 - t0) / 10000000;
            deployStatus.DeployedFiles.Add("Deployment finished in " + (etm - etm % 60) / 60 + "m" + etm % 60 + "s");
        } 
        catch (Exception ex)
        {
          object sync;
          
          lock (sync = deployStatus.DeployedErrors.SyncRoot)
          {
            deployStatus.DeployedErrors.Add("Unexpected exception on thread: " + ex.Message);
          }
          
          deployStatus.DeployStatus.CurrentStage = DeployStages.Finished;
          deployStatus.DeployStatus.Result = DeployResult.Failed;
        }
      }

      /// <summary>
      /// Default hook supplies no stream; derived engines override it to provide one.
      /// </summary>
      internal virtual System.IO.Stream onStream(DocInfo doc, string serverPath, DocumentType docType, string virtPath)
      {
        return null;
      }

  }
}
