/*
 * Wraps one folder of a project as a server-side object: each change goes first to
 * ServerLogic.Service, then into the shared in-memory tree ServerProject.FProjectTree. Reads go
 * through GetFolderRow, which turns the cached folder row into a FolderInfo with defaults for null
 * columns. Subfolders and documents are found by filtering the shared Folder and Document tables
 * on this folder's FPK, and names or URLs are resolved by walking those rows case-insensitively.
 * Most setters call ITCR_Bug_Hunting__Wrong_Arguments after the service call. Import, copy and
 * create paths add or merge rows so the cached tree matches what the service returns.
 */
using System;
using System.Data;
using System.IO;

using Torrerix.IntraWeb.Studio.WebService;

using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio
{
	public partial class ServerFolder : FileFolderServer
	{
    /// <summary>
    /// Database id of this folder; it is the key passed to every service call and used in the
    /// "ParentFolderID = " and "FolderID = " row filters.
    /// </summary>
    public int FPK;

    internal void ITCR_Bug_Hunting__Wrong_Arguments()
    {
      // Drops this folder's row from the shared project tree and then calls GetFolderRow again,
      // throwing away the FolderInfo it returns.
      ServerProject.ProjectTreeRemoveFolder(this.FPK);
      this.GetFolderRow();
    }

    FolderInfo GetFolderRow()
    {
      // Returns null when the cached tree has no row for FPK; GetName, GetTitle and the other
      // getters dereference the result without checking.
      ProjectTreeDS.FolderRow row = ServerProject.GetProjectTreeFolderRow(FPK);
      if (row != null)
      {
        FolderInfo fi = new FolderInfo();
        fi.ID = row.FolderID;
        fi.Name = row.Name;
        fi.ParentFolderID = row.ParentFolderID;
        // Always false here; GetIsHidden asks the service for the real flag instead of using this
        // field.
        fi.IsHidden = false;
        fi.DefaultTemplate = row.DefaultTemplate;
        if (!row.IsTitleNull())
          fi.Title = row.Title;
        else
          fi.Title = "";
          
        fi.Index = row.Index;
        fi.OrderSubfoldersByName = row.OrderSubfoldersByName;
        fi.OrderFilesByName = row.OrderFilesByName;
        fi.DeployAsRSS = false;
        if (!row.IsPublishRSSNull())
          fi.DeployAsRSS = row.PublishRSS;
        fi.RSSDescription = "";
        if (!row.IsRSSStreamDescriptionNull())
          fi.RSSDescription = row.RSSStreamDescription;
        // Used when the RSSDocsToPublish column is null, so a folder with no stored count reports
        // 20 documents.
        fi.RSSNumberOfDocs = 20;
        if (!row.IsRSSDocsToPublishNull())
          fi.RSSNumberOfDocs = row.RSSDocsToPublish;
        fi.ExcludeFromIterators = false;
        if (!row.IsExcludeFromIteratorsNull())
          fi.ExcludeFromIterators = row.ExcludeFromIterators;
        fi.DefaultLanguage = row.DefaultLanguage;
        return fi;
      }
      return null;
    }

		/// <summary>
		/// AProject = null means take the project from AParent or search the tree for it
    /// AParent =  null means search parent folder 
    /// AFolderID points to folder in db to search project/AParent
		/// </summary>
		public ServerFolder(ServerProject AProject, ServerFolder AParent, int AFolderID)
		{
      // FPK is set first because GetFolderRow, used below to find the parent, looks the row up by
      // it.
      this.FPK = AFolderID;

			FProject = AProject;

      // Parent comes from AParent when given; otherwise the cached row's ParentFolderID is used,
      // and -1 leaves FParent null as a top-level folder. When AParent is null the row must be in
      // the tree, or reading ParentFolderID throws.
      if (AParent != null)
        FParent = AParent;
      else
      {
        int LParentFK = GetFolderRow().ParentFolderID;
        if (LParentFK != -1)
          FParent = ServerLogic.GetServerFolder(LParentFK);
      }

      // Project comes from the parent if there is one; with neither a project nor a parent, the
      // service maps AFolderID to its project id.
      if (FProject == null)
      {
        if (FParent == null)
          FProject = ServerLogic.GetServerProject(ServerLogic.Service.GetProjectFromFolderID(AFolderID));
        else
          FProject = FParent.FProject;
      }
		}

		public void SetDefaultLanguage(int ALangID)
		{
			try
			{
        ServerLogic.Service.SetDefaultLanguageID(FPK, ALangID);
			}
			finally
			{
				// Runs in finally, so it happens even when the service call throws.
				ITCR_Bug_Hunting__Wrong_Arguments();
			}
		}

    public void MarkAllForDeployment()
    {
      ServerLogic.Service.MarkAllForDeploymentByFolderID(FPK);
    }

		public string GetIWSIdentifier()
		{
			// For FPK 42 this returns "{%URL.FOLDER.42.%}".
			return "{%URL.FOLDER." + FPK + ".%}";
		}

		public void Reload()
		{
			// Select returns an array copy, so removing rows while looping over it does not
			// disturb the enumeration.
			ProjectTreeDS.DocumentDataTable LDocs = ServerProject.FProjectTree.Document;
			foreach (ProjectTreeDS.DocumentRow LDocRow in LDocs.Select("FolderID = " + FPK))
			{
				ProjectTreeDS.DocumentItemDataTable LDocItems = ServerProject.FProjectTree.DocumentItem;
				// Each document's item rows are removed together with the document, so nothing of
				// the old folder contents stays in the tree.
				foreach (ProjectTreeDS.DocumentItemRow LDocItemRow in LDocItems.Select("DocumentID = " + LDocRow.DocumentID))
					LDocItems.RemoveDocumentItemRow(LDocItemRow);

				LDocs.RemoveDocumentRow(LDocRow);
			}

			// The local rows are cleared first because DataSet merging adds and updates rows but
			// never deletes them; documents removed on the server would otherwise stay cached.
			ServerProject.FProjectTree.Merge(ServerLogic.Service.GetProjectTreeDataTablesForFolder(FPK, -1));
		}

		// Marks the folder's documents for a reload (ServerProject.RefreshDocs)
		internal void Touch()
		{
			// Each document id of this folder is written into FNeedsRefresh with the value "doc";
			// a document that is already flagged is just overwritten.
			foreach (ProjectTreeDS.DocumentRow LDocRow in GetDocs())
				ServerProject.FNeedsRefresh[LDocRow.DocumentID] = "doc";
		}

		public void CopyDocuments(int[] ADocuments, int ADestFolder)
		{
                    ServerLogic.Service.CopyDocsTo(ADocuments, ADestFolder);
                    // The copies get new ids only the service knows, so the destination folder is
                    // reloaded to pull their rows into the tree.
                    ServerFolder f = ServerLogic.GetServerFolder(ADestFolder);
                    f.Reload();
		}

    public void MoveDocuments(int[] ADocuments, int ADestFolder)
		{
      ServerLogic.Service.MoveDocsTo(ADocuments, ADestFolder);
			// The cached rows are moved by editing FolderID in place, without a reload, after the
			// service has moved the documents.
			foreach (int FDoc in ADocuments)
				ServerProject.GetProjectTreeDocumentRow(FDoc).FolderID = ADestFolder;
		}

		public void Relink()
		{
      ServerLogic.Service.RelinkDocsInFolder(Project.FPK, FPK);
		}

		public int GetDefaultLanguage()
		{
			return GetFolderRow().DefaultLanguage;
		}

		public void DeleteDocs(int[] ADocuments)
		{
      ServerLogic.Service.DeleteDocs(ADocuments);
			// Each deleted document is also dropped from the cached tree so GetDocs no longer
			// lists it.
			foreach (int LDelDocPath in ADocuments)
				ServerProject.ProjectTreeRemoveDocument(LDelDocPath);
		}

		public bool GetExcludeFromIterators()
		{
			return GetFolderRow().ExcludeFromIterators;
		}

		public void SetExcludeFromIterators(bool AValue)
		{
      ServerLogic.Service.SetExcludeFromIterators(FPK, AValue);
			ITCR_Bug_Hunting__Wrong_Arguments();
		}

		/// <returns>null for no default template</returns>
		public ServerDoc GetDefaultTemplate()
		{
			int LDocFK = GetFolderRow().DefaultTemplate;

			// Only positive ids count as a template; -1 (see UseParentTemplate) and 0 both return
			// null.
			if (LDocFK > 0)
			{
				return ServerLogic.GetServerDoc(LDocFK);
			}
			else
				return null;
		}

		public bool UseParentTemplate()
		{
			// -1 is also what SetDefaultTemplate(null) stores.
			return GetFolderRow().DefaultTemplate == -1;
		}

		public bool GetDeployRSS()
		{
			return GetFolderRow().DeployAsRSS;
		}

		public string GetRSSDescription()
		{
			return GetFolderRow().RSSDescription;
		}

		public int GetRSSDocsToDeploy()
		{
			return GetFolderRow().RSSNumberOfDocs;
		}

		public ServerDoc GetDocFromUrl(string AUrl)
		{
			// Only leading "./" segments are stripped; "././a.htm" becomes "a.htm".
			while (AUrl.StartsWith("./"))
				AUrl = AUrl.Substring(2);

			// Each "../" is handled one level at a time: "../img/a.png" asks FParent for
			// "img/a.png". A top-level folder returns null.
			if (AUrl.StartsWith("../"))
			{
				AUrl = AUrl.Substring(3);
				if (FParent == null)
					return null;
				else
					return FParent.GetDocFromUrl(AUrl);
			}

			// A leading "/" restarts the lookup from the project, resolving the rest of the path
			// through what FProject.GetFolders() returns.
			if (AUrl.StartsWith("/"))
			{
				AUrl = AUrl.Substring(1);
				return FProject.GetFolders().GetDocFromUrl(AUrl);
			}

			// For "img/a.png" the first segment "img" must name a subfolder, which resolves
			// "a.png" recursively; if it names a document or nothing, the result is null.
			int LIndex = AUrl.IndexOf("/");
			if (LIndex > -1)
			{
				string LFileOrFolder = AUrl.Substring(0, LIndex);

				FileFolderServer LObj = GetObject(LFileOrFolder);

				if (LObj is ServerFolder)
					return ((ServerFolder)LObj).GetDocFromUrl(AUrl.Substring(LIndex + 1)); 
				else
					return null;

			}

			// Last segment: the name is matched against subfolders first, then documents.
			return (ServerDoc)GetObject(AUrl);    
		}

		public bool OutputFilenameExists(string AFilename)
		{
			// The check is case-insensitive: both sides are lowercased before comparing.
			AFilename = AFilename.ToLower();

			// A subfolder with the same name counts as taken, whatever its type.
			foreach (ProjectTreeDS.FolderRow LFolderRow in GetFolders())
			{
				ServerFolder LSubFolder = GetFolder(LFolderRow.FolderID);
				
				if (LSubFolder.GetName().ToLower() == AFilename)
					return true;
			}

			foreach (ProjectTreeDS.DocumentRow LDocRow in GetDocs())
			{
				ServerDoc LDoc = GetDoc(LDocRow.DocumentID);
				
				// Only HTML documents are checked, and with or without extension: for AFilename
				// "About", HTML documents named "about", "about.html" or "about.htm" all match.
				// Documents of other types never match.
				if (LDoc.GetDocumentType() == WebService.DocumentType.HTML)
				{
					string LTestFilename = LDoc.GetName().ToLower();

                    if (LTestFilename == AFilename)
                    {
                        return true;
                    }

                    if (LTestFilename == AFilename + ".html")
					{
                        return true;
					}

                    if (LTestFilename == AFilename + ".htm")
					{
                        return true;
					}
				}
			}

			return false;
		}

		public ServerFolder GetFolder(string AName)
		{
			return (ServerFolder)GetObject(AName);
		}

		public FileFolderServer GetObject(string AName)
		{
			// Subfolders are searched before documents, in GetFolders order, so a folder wins over
			// a document with the same name. The first case-insensitive match is returned, and
			// null means no match.
			foreach (ProjectTreeDS.FolderRow LFolderRow in GetFolders())
			{
				ServerFolder LSubFolder = GetFolder(LFolderRow.FolderID);

				if (LSubFolder.GetName().ToLower() == AName.ToLower())
					return LSubFolder;
			}

			foreach (ProjectTreeDS.DocumentRow LDocRow in GetDocs())
			{
				ServerDoc LDoc = GetDoc(LDocRow.DocumentID);

				if (LDoc.GetName().ToLower() == AName.ToLower())
					return LDoc;
			}

			return null;
		}

		public override string GetName()
		{
			return GetFolderRow().Name;
		}

		public string GetTitle()
		{
			return GetFolderRow().Title;
		}

		public void SetTitle(string ATitle)
		{
			try
			{
				ServerLogic.Service.SetFolderTitle(FPK, ATitle);
			}
			finally
			{
				ITCR_Bug_Hunting__Wrong_Arguments();
			}
		}

		public int GetIndex()
		{
			return GetFolderRow().Index;
		}

		public bool GetHasRSSFeed()
		{
			return GetFolderRow().DeployAsRSS;
		}

		public void SetDefaultTemplate(int ADefaultTemplateID)
		{
			try
			{
				ServerLogic.Service.SetFolderDefaultTemplate(FPK, ADefaultTemplateID);
			}
			finally
			{
				ITCR_Bug_Hunting__Wrong_Arguments();
			}
		}

		public void SetDefaultTemplate(ServerDoc ADefaultTemplate)
		{
      // A null template is stored as -1, which UseParentTemplate reads as "use the parent's
      // template".
      if (ADefaultTemplate != null)
        SetDefaultTemplate(ADefaultTemplate.FPK);
      else
			  SetDefaultTemplate(-1);
		}

		public ServerFolder GetFolder(int AFolderID)
		{
			return ServerLogic.GetServerFolder(AFolderID);
		}

		public ServerDoc GetDoc(int AFileID)
		{
			return ServerLogic.GetServerDoc(AFileID);
		}

		public void DeleteDoc(ServerDoc AFile)
		{
      // The service delete comes first; the cached row is removed only if it did not throw.
      ServerLogic.Service.DeleteDocument(AFile.FPK);
			ServerProject.ProjectTreeRemoveDocument(AFile.FPK);
		}

		public void DeleteFolder(ServerFolder AFolder)
		{
			ServerLogic.Service.DeleteFolder(AFolder.FPK);

			ServerProject.ProjectTreeRemoveFolder(AFolder.FPK);
		}

		/// <returns>Returns a folder or null for failure</returns>
		public ServerFolder CreateFolder(string AName)
		{
			// The service creates the folder; then a matching row is added to the cached Folder
			// table so GetFolders sees it at once. The three literal arguments fill their columns
			// with fixed values rather than values from the service.
			FolderInfo LFolder = ServerLogic.Service.CreateFolder(FPK, AName);
			ProjectTreeDS.FolderDataTable LTable = ServerProject.FProjectTree.Folder;

			LTable.AddFolderRow(LFolder.ID, LFolder.Name, LFolder.ParentFolderID, LFolder.DefaultTemplate, 
			  LFolder.Title, false, 0, "", LFolder.Index, LFolder.OrderSubfoldersByName, LFolder.OrderFilesByName, 
        LFolder.ExcludeFromIterators, LFolder.DefaultLanguage);

			return ServerLogic.GetServerFolder(LFolder.ID);
		}

		public ServerFolder CreateFolder(string AName, int AIndex)
		{
			FolderInfo LFolder = ServerLogic.Service.CreateFolderAt(FPK, AName, AIndex);
			ProjectTreeDS.FolderDataTable LTable = ServerProject.FProjectTree.Folder;
			LTable.AddFolderRow(LFolder.ID, LFolder.Name, LFolder.ParentFolderID, LFolder.DefaultTemplate, LFolder.Title, false, 0, "", LFolder.Index, LFolder.OrderSubfoldersByName, LFolder.OrderFilesByName, LFolder.ExcludeFromIterators, LFolder.DefaultLanguage);
			// Inserting at a position shifts the indexes of later siblings on the server. Those
			// rows are merged back with preserveChanges false, so the server's values replace the
			// cached ones. -1 means no position, so no merge is needed.
			if (AIndex != -1)
			{
				ServerProject.FProjectTree.Merge(ServerLogic.Service.GetFoldersPositionedAfter(FPK), false);
			}

			return ServerLogic.GetServerFolder(LFolder.ID);
		}


		public static int DocumentTypeToInt(DocumentType ADocumentType)
		{
			// Fixed mapping from 0 to 7, kept in step with IntToDocumentType; an unknown value
			// maps to 0.
			switch (ADocumentType)
			{
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.Other:
					return 0;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML:
					return 1;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.IWForm:
					return 2;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.Binary:
					return 3;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.Template:
					return 4;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable:
					return 5;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc:
					return 6;
				case Torrerix.IntraWeb.Studio.WebService.DocumentType.TextVariable:
					return 7;
				default:
					return 0;

			}
		}

		public static DocumentType IntToDocumentType(int ADocumentType)
		{
			// Inverse of DocumentTypeToInt, so 4 maps to Template and back. Any value outside 0 to
			// 7 becomes Other.
			switch (ADocumentType)
			{
				case 0:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.Other;
				case 1:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML;
				case 2:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.IWForm;
				case 3:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.Binary;
				case 4:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.Template;
				case 5:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable;
				case 6:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc;
				case 7:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.TextVariable;
				default:
					return Torrerix.IntraWeb.Studio.WebService.DocumentType.Other;
			}
		}

		/// <returns>Returns a document or null for failure</returns>
		public ServerDoc CreateDoc(string AName, DocumentType ADocumentType, int APosition)
		{
			// The service creates the document; then its row is added to the cached Document table
			// with FProject.FPK as its project, so FProject must be set.
			DocInfo LDoc = ServerLogic.Service.CreateDoc(FPK, FProject.FPK, AName, ADocumentType, APosition);

			ProjectTreeDS.DocumentDataTable LTable = ServerProject.FProjectTree.Document;

			ProjectTreeDS.DocumentRow LRow = LTable.AddDocumentRow(
			  LDoc.ID, LDoc.ParentFolderID, LDoc.Name, LDoc.UniqueRef, DocumentTypeToInt(LDoc.DocumentType),
			  LDoc.DefaultDocItemID, LDoc.ShortDescription, LDoc.Template, LDoc.Index, LDoc.ShouldBeDeployed, 
			  LDoc.IncludeInRSSFeed,
			  FProject.FPK, LDoc.CSS, LDoc.DefaultLanguage);

			return ServerLogic.GetServerDoc(LDoc.ID);
		}

		/// <returns>Returns a document or null for failure</returns>
		public ServerDoc CreateDoc(string AName, DocumentType ADocumentType, string ATitle, int APosition)
		{
			// Same as the positional CreateDoc, except the title goes to the service.
			DocInfo LDoc = ServerLogic.Service.CreateDocWithTitle(FPK, FProject.FPK, AName, ADocumentType, ATitle, APosition);

			ProjectTreeDS.DocumentDataTable LTable = ServerProject.FProjectTree.Document;
			LTable.AddDocumentRow(LDoc.ID, LDoc.ParentFolderID, LDoc.Name, LDoc.UniqueRef,
			  DocumentTypeToInt(LDoc.DocumentType), LDoc.DefaultDocItemID, LDoc.ShortDescription, LDoc.Template,
			  LDoc.Index, LDoc.ShouldBeDeployed, LDoc.IncludeInRSSFeed, FProject.FPK, LDoc.CSS, LDoc.DefaultLanguage);    

			return ServerLogic.GetServerDoc(LDoc.ID);
		}

		/// <returns>Returns a document or null for failure</returns>
		public ServerDoc CreateDoc(string AName, DocumentType ADocumentType)
		{
      // Variant without position or title; the row added is built the same way as in the other
      // CreateDoc overloads.
      DocInfo LDoc = ServerLogic.Service.CreateNewDoc(FPK, FProject.FPK, AName, ADocumentType);

			ProjectTreeDS.DocumentDataTable LTable = ServerProject.FProjectTree.Document;
			LTable.AddDocumentRow(LDoc.ID, LDoc.ParentFolderID, LDoc.Name, LDoc.UniqueRef,
			  DocumentTypeToInt(LDoc.DocumentType), LDoc.DefaultDocItemID, LDoc.ShortDescription, LDoc.Template,
				LDoc.Index, LDoc.ShouldBeDeployed, LDoc.IncludeInRSSFeed, FProject.FPK, LDoc.CSS, LDoc.DefaultLanguage);    

			return ServerLogic.GetServerDoc(LDoc.ID);
		}

		/// <returns>Returns a document or null for failure</returns>
		public ServerDoc ImportFile(Stream fs, string AFileName)
		{
			var LDocType = DocumentType.Other;
      // The extension picks the type: "C:\site\about.htm" becomes HTML named "about", with its
      // directory and extension dropped. ".php" and ".asp" become ManagedDoc and keep their
      // extension; anything else is Other.
      if(AFileName.ToLower().EndsWith(".html") ||
        AFileName.ToLower().EndsWith(".htm"))
      {
        // remove ending
        AFileName = Path.GetFileNameWithoutExtension(AFileName);
        LDocType = DocumentType.HTML;
      }
      else if (AFileName.ToLower().EndsWith(".php") ||
        AFileName.ToLower().EndsWith(".asp"))
        LDocType = DocumentType.ManagedDoc;

			return ImportFile(fs, AFileName, LDocType);
		}

		/// <returns>The new document, holding the stream's content</returns>
		public ServerDoc ImportFile(Stream fs, string AFileName, DocumentType ADocumentType)
		{
			// Path.GetFileName keeps only the last path part; -1 passes no position. The whole
			// stream is read into a byte array and stored as the default item's content in Edit
			// mode.
			ServerDoc LDoc = CreateDoc(Path.GetFileName(AFileName), ADocumentType, -1);
			LDoc.GetDefaultDocItem().SetContent(ServerLogic.ByteArrayFromStream(fs), OutputType.Edit);
			return LDoc;
		}

		public ServerDoc ImportFile(string AFileName)
		{
			// The stream is closed in finally, so the file handle is released even if the import
			// throws.
			FileStream LFS = File.OpenRead(AFileName);
			try
			{
				return ImportFile(LFS, AFileName);
			}
			finally
			{
				LFS.Close();
			}
		}

		public ServerFolder ImportFolder(string AFolderName)
		{
			// A trailing separator is trimmed so the last segment is the folder name:
			// "C:\web\assets\" gives "assets".
			if (AFolderName.EndsWith(Path.DirectorySeparatorChar.ToString()))
				AFolderName = AFolderName.Substring(0, AFolderName.Length-1);

			int PosLastSlash = AFolderName.LastIndexOf(Path.DirectorySeparatorChar);

			string LName = AFolderName.Substring(PosLastSlash+1);
				
			FileFolderServer LLocalObj = GetObject(LName);
			ServerFolder LFolder = null;
			// An existing subfolder with that name is reused and the files are added to it; if the
			// name belongs to a document, the import stops with null.
			if (LLocalObj == null)
				LFolder = CreateFolder(LName);
			else
			{
				if (LLocalObj is ServerFolder)
					LFolder = (ServerFolder)LLocalObj;
				else
					return null;
			}

			if (LFolder == null)
				return null;

			string [] ADirs = Directory.GetDirectories(AFolderName);

			string [] AFiles = Directory.GetFiles(AFolderName);

			// Files are imported before subdirectories, and each subdirectory recurses into the
			// folder just created or found.
			foreach (string AFilePath in AFiles)
				LFolder.ImportFile(AFilePath);


			foreach (string ASubDir in ADirs)
				LFolder.ImportFolder(ASubDir);

			return LFolder;
		}

		public void MoveTo(int ANewParent)
		{
			// The old parent is captured first because FParent is replaced once the move succeeds.
			ServerFolder LOldParent = FParent;
			ServerFolder LNewParent = ServerLogic.GetServerFolder(ANewParent);

			try
			{
        ServerLogic.Service.MoveFolderTo(FPK, ANewParent);

				// Changed only if the service call did not throw.
				FParent = LNewParent;
			}
			finally
			{
				// This folder, the old parent (if any) and the new parent all get
				// ITCR_Bug_Hunting__Wrong_Arguments, whether or not the move succeeded.
				ITCR_Bug_Hunting__Wrong_Arguments();
				if (LOldParent != null)
					LOldParent.ITCR_Bug_Hunting__Wrong_Arguments();
				LNewParent.ITCR_Bug_Hunting__Wrong_Arguments();
			}
		}

		public override void MoveTo(ServerFolder ANewParent)
		{
			MoveTo(ANewParent.FPK); 
		}

		public override void Rename(string ANewName)
		{
			try
			{
        ServerLogic.Service.RenameFolder(FPK, ANewName);
			}
			finally
			{
				ITCR_Bug_Hunting__Wrong_Arguments();
			}
		}

		public bool GetIsHidden()
		{
			// Read from the service, because the FolderInfo built by GetFolderRow always has
			// IsHidden false.
			return ServerLogic.Service.GetFolderInfo(FPK).IsHidden;
		}

		public void SetIsHidden(bool AHidden)
		{
			try
			{
				ServerLogic.Service.SetIsHiddenFlag(FPK, AHidden);
			}
			finally
			{
				ITCR_Bug_Hunting__Wrong_Arguments();
			}
		}
	
		public ProjectTreeDS.FolderRow[] GetFolders()
		{
			// Subfolders are sorted by Name when the folder orders subfolders by name, otherwise
			// by Index; the brackets quote the Index column in the DataTable expression.
			if (GetFolderOrderAlphabetical())
				return (ProjectTreeDS.FolderRow[])ServerProject.FProjectTree.Folder.Select("ParentFolderID = " + FPK, "Name asc");
			else
				return (ProjectTreeDS.FolderRow[])ServerProject.FProjectTree.Folder.Select("ParentFolderID = " + FPK, "[Index] asc");
		}

		public ProjectTreeDS.DocumentRow[] GetDocs()
		{
			// Documents are always sorted by Index here, whatever OrderFilesByName says.
			return (ProjectTreeDS.DocumentRow[])ServerProject.FProjectTree.Document.Select("FolderID = " + FPK, "[Index] asc");
		}

		public void SetRSS(bool ARSSDeploy, string ADescription, int ADocsToDeploy)
		{
      ServerLogic.Service.SetRSSFlag(FPK, ARSSDeploy, ADescription, ADocsToDeploy);
			
			// Unlike SetTitle or Rename, this is not in a finally block, so it runs only if the
			// service call succeeds.
			ITCR_Bug_Hunting__Wrong_Arguments();
		}

		public void SetDocumentOrder(int [] DocumentIDs)
		{
			// The array order becomes the new 1-based position: { 17, 5 } gives document 17 Index
			// 1 and document 5 Index 2. Documents not listed keep their cached Index.
			ServerLogic.Service.SetDocOrdering(FPK, DocumentIDs);

			//update project tree
			for (int i = 0; i < DocumentIDs.Length; i++)
				ServerProject.GetProjectTreeDocumentRow(DocumentIDs[i]).Index = i + 1;
		}

		public void SetFolderOrder(int [] FolderIDs)
		{
      // Same 1-based renumbering as SetDocumentOrder, applied to the cached subfolder rows.
      ServerLogic.Service.SetFolderOrdering(FPK, FolderIDs);

			//update project tree
			for (int i = 0; i < FolderIDs.Length; i++)
			{
				ProjectTreeDS.FolderRow LFolder = ServerProject.GetProjectTreeFolderRow(FolderIDs[i]);
				LFolder.Index = i + 1;
			}
		}

    public void SetFilesOrderAlphabetical(bool AAlpha)
		{
      // The refresh after the service call runs only when that call succeeds, as in
      // SetFolderOrderAlphabetical.
      ServerLogic.Service.SetDocsOrderInFolderAlphabetical(FPK, AAlpha);
      ITCR_Bug_Hunting__Wrong_Arguments();
		}

    public void SetFolderOrderAlphabetical(bool AAlpha)
    {
      ServerLogic.Service.SetFoldersOrderInFolderAlphabetical(FPK, AAlpha);
      ITCR_Bug_Hunting__Wrong_Arguments();
    }

		public bool GetFolderOrderAlphabetical()
		{
			// This flag decides the sort used by GetFolders, and so the order GetObject searches
			// in.
			return GetFolderRow().OrderSubfoldersByName;
		}

    public bool GetFileOrderAlphabetical()
    {
      return GetFolderRow().OrderFilesByName;
    }

	}
}
