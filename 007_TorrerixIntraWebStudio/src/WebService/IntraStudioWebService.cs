/*
 * Extends the inherited WDMPersonal back end with the calls the client makes. Most members forward
 * to an inherited method or run one parameterised SQL statement. Many of the changes then call
 * InvalidateCache, so that later reads are built again from the database. Init chooses the
 * repository connection, creates the database when it is missing and opens it once. Test
 * deployments and maintenance actions run on background threads and report through status objects,
 * which the client polls by the number the start call returned.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.DBCheck;

namespace Torrerix.IntraWeb.Studio.WebService
{
	// The Studio's back end, run in-process: the one object the client reaches as
	// ServerLogic.FService, Service and ServerStruct. Each member carries a name the client
	// calls and hands on to the piece of the back end that does the work.
	internal class IntraStudioWebService : WDMPersonal, WebServiceSoapClient
	{
		// The setting (App.config) that names the repository database when Init gets none.
		internal const string RepositorySetting = "RepositoryDatabase";

		/// <summary>
		/// The status objects of test deployments, looked up by their ID. Synchronized wraps each
		/// Add so that calls from several threads are serialised. The code adds entries here and
		/// never removes them, so a finished status can still be polled.
		/// </summary>
		private ArrayList FTestDeploys = ArrayList.Synchronized(new ArrayList());

		internal IntraStudioWebService() : base()
		{
		}

		#region Repository and session

		// AConfig is the repository's connection string; empty means the RepositoryDatabase setting.
		// The database file is created when it does not exist, then the repository is opened
		// (schema, Admin user, build version).
		internal void Init(string AConfig)
		{
			// A null or empty argument falls back to the application setting. If that is missing
			// as well, the next check throws.
			string LConnection = (AConfig == null || AConfig == "") ? ConfigurationManager.AppSettings[RepositorySetting] : AConfig;
			if (LConnection == null || LConnection == "")
				throw new DBConnectionException("No repository database is set (" + RepositorySetting + ").");
			if (!DatabaseExists(LConnection))
				DBChecker.CreateDatabase(LConnection);
			SetDBPath(LConnection);
			LicenseManager.Invalidate();
			// The connection is opened and closed once, so that a connection or schema problem
			// shows up inside Init.
			CloseConnection(OpenConnection());
		}

		private static bool DatabaseExists(string AConnection)
		{
			try
			{
				// Opening the connection is the test itself. The connection is disposed straight
				// away.
				using (FbConnection LConn = new FbConnection(AConnection))
					LConn.Open();
				return true;
			}
			catch (FbException E)
			{
				// One particular Firebird error code is read as "no database", which leads Init to
				// create one. Any other FbException becomes a DBConnectionException that carries
				// the same message.
				if (E.ErrorCode == 335544344)
					return false;
				throw new DBConnectionException(E.Message);
			}
		}

		// The client's login: the licence check runs first (GetLoginInfo).
		internal new UserInfo Login(string AUsername, string APassword)
		{
			UserInfo LUser = GetLoginInfo(AUsername, APassword);
			// The user is recorded only after GetLoginInfo has returned.
			SetLoggedInUser(LUser);
			return LUser;
		}

		internal void LogOff()
		{
			// The logout runs first, then the recorded user is cleared and the cache is dropped.
			Logout();
			SetLoggedInUser(null);
			InvalidateCache();
		}

		internal RegistrationInfo GetRegistrationInfo()
		{
			return GetRegInfo();
		}

		// Stores the registration (the signed reginfo.xml; empty removes it) and returns it as it now stands.
		internal RegistrationInfo SaveRegistration(string ARegistration)
		{
			return LicenseManager.SaveRegistration(ARegistration);
		}

		internal string GetServerVersion()
		{
			return GetVersionString();
		}

		// The back end runs in the program: restarting it drops what it keeps and opens the
		// repository again.
		public void RestartServer()
		{
			InvalidateCache();
			// The flag is cleared before the connection is opened again.
			databaseChecked = false;
			CloseConnection(OpenConnection());
		}

		#endregion

		#region Projects

		// ID/Name of the projects: 0 all, 1 those the user works on, 2 those the user manages,
		// 3 all for a repository administrator, else as 1.
		internal DataSet GetProjectsList(int AFilter)
		{
			// Uses the ID of the logged-in user.
			return GetProjectsList(AFilter, GetCurrentUserID());
		}

		internal DataSet GetProjectsList(int AFilter, int AUserID)
		{
			// Example: filter 3 with an admin level of 2 becomes 0, giving every project. With
			// admin level 0 it becomes 1.
			if (AFilter == 3)
				AFilter = GetAdminLevel() > 0 ? 0 : 1;
			if (AFilter == 0)
				return QueryIdNameList("SELECT PROJECT_ID, NAME FROM PROJECT ORDER BY NAME");
			if (AFilter == 2)
				return QueryIdNameList("SELECT PROJECT.PROJECT_ID, PROJECT.NAME FROM PROJECT, PROJECTHASDEVELOPER WHERE PROJECTHASDEVELOPER.PROJECT_ID = PROJECT.PROJECT_ID AND PROJECTHASDEVELOPER.DEVELOPER_ID = @AUSER AND PROJECTHASDEVELOPER.ISPROJECTADMIN = 'T' ORDER BY PROJECT.NAME", "@AUSER", AUserID);
			// Filter 1 and any value not handled above land here: these are projects linked to the
			// user in PROJECTHASDEVELOPER, whether or not the user manages them.
			return QueryIdNameList("SELECT PROJECT.PROJECT_ID, PROJECT.NAME FROM PROJECT, PROJECTHASDEVELOPER WHERE PROJECTHASDEVELOPER.PROJECT_ID = PROJECT.PROJECT_ID AND PROJECTHASDEVELOPER.DEVELOPER_ID = @AUSER ORDER BY PROJECT.NAME", "@AUSER", AUserID);
		}

		internal ProjectInfo CreateProject(string AName, string AShortName, int ADefaultLanguage)
		{
			return AddProject(AName, AShortName, ADefaultLanguage);
		}

		internal void RemoveProject(int AProjectID)
		{
			DeleteProject(AProjectID);
			InvalidateCache();
		}

		internal bool ProjectExists(string AName)
		{
			return ProjectNameExists(AName);
		}

		internal bool ShortProjectExists(string AName)
		{
			return ShortNameExists(AName);
		}

		internal ProjectInfo LoadProjectInfo(int AProjectID)
		{
			return GetProjectInfo(AProjectID);
		}

		internal ProjectTreeDS GetProjectTree(int AProjectID)
		{
			return GetTree(AProjectID);
		}

		internal ProjectTreeDS GetProjectTreeWithDeploy(int AProjectID, int ADeployID)
		{
			return GetTreeWithDeploy(AProjectID, ADeployID);
		}

		internal ProjectTreeDS GetDocumentTreeFromIDs(int[] ADocIDs, int AProjectID)
		{
			return GetDocumentsFromIDs(ADocIDs, AProjectID);
		}

		internal ProjectTreeDS GetDocumentItemTree(int ADocItemID)
		{
			return GetDocumentItem(ADocItemID);
		}

		// Project name, short name, description.
		internal void SetProjectName(int AProjectID, string AName)
		{
			Execute("UPDATE PROJECT SET NAME = @ANAME WHERE PROJECT_ID = @AID", "@ANAME", AName, "@AID", AProjectID);
			InvalidateCache();
		}

		internal void SetProjectShortName(int AProjectID, string AShortName)
		{
			Execute("UPDATE PROJECT SET SHORTNAME = @ANAME WHERE PROJECT_ID = @AID", "@ANAME", AShortName, "@AID", AProjectID);
			InvalidateCache();
		}

		internal string GetProjectDescription(int AProjectID)
		{
			object LValue = ExecuteScalar("SELECT DESCRIPTION FROM PROJECT WHERE PROJECT_ID = @AID", "@AID", AProjectID);
			// Both a missing row and a NULL description give an empty string.
			return LValue == null || LValue == DBNull.Value ? "" : LValue.ToString();
		}

		internal void SetProjectDescription(int AProjectID, string ADescription)
		{
			Execute("UPDATE PROJECT SET DESCRIPTION = @ADESCRIPTION WHERE PROJECT_ID = @AID", "@ADESCRIPTION", ADescription, "@AID", AProjectID);
		}

		internal void ReplaceDefaultTemplate(int AProjectID, int AOldTemplateID, int ANewTemplateID, bool AIncludeFolders)
		{
			SetDefaultTemplate(AProjectID, AOldTemplateID, ANewTemplateID, AIncludeFolders);
			InvalidateCache();
		}

		internal void SetCurrentSkin(int AProjectID, int ASkinFolderID)
		{
			SetProjectCurrentSkin(AProjectID, ASkinFolderID);
			InvalidateCache();
		}

		internal FolderInfo b1956453ef6f86a1(int AProjectID)
		{
			return SetSkinsPath(AProjectID);
		}

		internal DataSet GetTemplateList(int AProjectID)
		{
			return GetProjectTemplates(AProjectID);
		}

		public int[] SearchDocuments(int AProjectID, string AVariable, string AValue)
		{
			return SearchValue(AProjectID, AVariable, AValue);
		}

		#endregion

		#region Languages

		internal LanguageInfo GetLanguage(int ALanguageID)
		{
			return GetLanguageInfo(ALanguageID);
		}

		internal void SetLanguage(LanguageInfo ALanguage)
		{
			SetLanguageInfo(ALanguage);
		}

		internal DataSet GetLanguageList()
		{
			return QueryIdNameList("SELECT LANGUAGE_ID, ENGLISH_NAME FROM LANGUAGE ORDER BY ENGLISH_NAME");
		}

		// The languages of a project (ID, ISO code).
		internal DataSet GetProjectLanguageList(int AProjectID)
		{
			return GetLanguages(AProjectID);
		}

		internal ProjectLanguageInfo GetProjectLanguage(int ALanguageID)
		{
			LanguageInfo LLanguage = GetLanguageInfo(ALanguageID);
			if (LLanguage == null)
				return null;
			ProjectLanguageInfo LResult = new ProjectLanguageInfo();
			LResult.ID = LLanguage.ID;
			LResult.EnglishName = LLanguage.EnglishName;
			LResult.NationalName = LLanguage.NationalName;
			LResult.ISOCode = LLanguage.ISOCode;
			return LResult;
		}

		// A project language is added (licence limit first) or removed.
		internal void AddProjectLanguage(int AProjectID, int ALanguageID)
		{
			// The licence limit is checked before the duplicate test, so it also runs for a
			// language the project already has.
			CheckLanguageLimit(AProjectID);
			// Adding a language that is already there returns quietly, without an error.
			if (System.Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM PROJECTHASLANG WHERE PROJECT_ID = @APROJECT AND LANGUAGE_ID = @ALANGUAGE", "@APROJECT", AProjectID, "@ALANGUAGE", ALanguageID)) > 0)
				return;
			Run("INSERT INTO PROJECTHASLANG (PROJECTHASLANG_ID, PROJECT_ID, LANGUAGE_ID) VALUES (@AID, @APROJECT, @ALANGUAGE)", new object[] { "@APROJECT", AProjectID, "@ALANGUAGE", ALanguageID }, LCmd =>
			{
				// The new ID is generated within the command's own transaction, so the generator
				// call and the insert are part of one unit.
				LCmd.Parameters.AddWithValue("@AID", GenID("PROJECTHASLANG", LCmd.Transaction));
				return LCmd.ExecuteNonQuery();
			});
			InvalidateCache();
		}

		internal void RemoveProjectLanguage(int AProjectID, int ALanguageID)
		{
			Execute("DELETE FROM PROJECTHASLANG WHERE PROJECT_ID = @APROJECT AND LANGUAGE_ID = @ALANGUAGE", "@APROJECT", AProjectID, "@ALANGUAGE", ALanguageID);
			InvalidateCache();
		}

		#endregion

		#region Developers

		internal DeveloperInfo GetDeveloper(int ADeveloperID)
		{
			return GetDeveloperInfo(ADeveloperID);
		}

		internal DataSet GetUsersList()
		{
			return QueryIdNameList("SELECT DEVELOPER_ID, USERNAME FROM DEVELOPER ORDER BY USERNAME");
		}

		#endregion

		#region Folders

		internal FolderInfo GetFolderInfo(int AFolderID)
		{
			return GetFolder(AFolderID);
		}

		internal int GetProjectFromFolderID(int AFolderID)
		{
			return GetFolderProjectID(AFolderID);
		}

		internal FolderInfo CreateFolder(int AParentID, string AName)
		{
			return AddFolder(AParentID, AName, -1);
		}

		internal FolderInfo CreateFolderAt(int AParentID, string AName, int AIndex)
		{
			return AddFolder(AParentID, AName, AIndex);
		}

		internal void RenameFolder(int AFolderID, string AName)
		{
			DbRenameFolder(AFolderID, AName);
		}

		internal void MoveFolderTo(int AFolderID, int AParentID)
		{
			DbMoveFolder(AFolderID, AParentID);
		}

		internal void DeleteFolder(int AFolderID)
		{
			DbDeleteFolder(AFolderID);
			InvalidateCache();
		}

		internal void SetFolderTitle(int AFolderID, string ATitle)
		{
			Execute("UPDATE FOLDER SET TITLE = @ATITLE WHERE FOLDER_ID = @AID", "@ATITLE", ATitle, "@AID", AFolderID);
			InvalidateCache();
		}

		internal void SetIsHiddenFlag(int AFolderID, bool AHidden)
		{
			// Flags are stored as the characters 'T' and 'F'.
			Execute("UPDATE FOLDER SET ISHIDDEN = @AHIDDEN WHERE FOLDER_ID = @AID", "@AHIDDEN", AHidden ? "T" : "F", "@AID", AFolderID);
			InvalidateCache();
		}

		internal void SetDefaultLanguageID(int AFolderID, int ALanguageID)
		{
			DbFolderUpdateDefLang(AFolderID, ALanguageID);
			InvalidateCache();
		}

		internal void SetFolderDefaultTemplate(int AFolderID, int ATemplateID)
		{
			SetDocDefaultTemplate(AFolderID, ATemplateID);
			InvalidateCache();
		}

		internal void SetRSSFlag(int AFolderID, bool ADeployAsRSS, string ADescription, int ADocsToDeploy)
		{
			UpdateFolderRSSInfo(AFolderID, ADeployAsRSS, ADescription, ADocsToDeploy);
			InvalidateCache();
		}

		internal void SetExcludeFromIterators(int AFolderID, bool AExclude)
		{
			SetFolderExcludeFromIterator(AFolderID, AExclude);
			InvalidateCache();
		}

		internal void SetDocOrdering(int AFolderID, int[] ADocIDs)
		{
			AssignIndexValues(AFolderID, ADocIDs);
			InvalidateCache();
		}

		internal void SetFolderOrdering(int AFolderID, int[] AFolderIDs)
		{
			SaveNewIndex(AFolderID, AFolderIDs);
			InvalidateCache();
		}

		internal void SetDocsOrderInFolderAlphabetical(int AFolderID, bool AAlphabetical)
		{
			DbFolderOrderFilesByName(AFolderID, AAlphabetical);
			InvalidateCache();
		}

		internal void SetFoldersOrderInFolderAlphabetical(int AFolderID, bool AAlphabetical)
		{
			DbFolderOrderSubFoldersByName(AFolderID, AAlphabetical);
			InvalidateCache();
		}

		internal void MarkAllForDeploymentByFolderID(int AFolderID)
		{
			DbDeleteDeployInSubFolders(AFolderID, false);
		}

		internal void RelinkDocsInFolder(int AProjectID, int AFolderID)
		{
			RelinkDoc(AProjectID, AFolderID);
		}

		// The documents of a folder, in the shape of the client's tree.
		internal ProjectTreeDS GetProjectTreeDataTablesForFolder(int AFolderID, int ADeployID)
		{
			return GetTreeWithDeployAndFlags(AFolderID, ADeployID);
		}

		// The folder and the folders after it under the same parent, whose positions moved when it
		// was placed.
		internal ProjectTreeDS GetFoldersPositionedAfter(int AFolderID)
		{
			ProjectTreeDS LResult = new ProjectTreeDS();
			FolderInfo LFolder = GetFolder(AFolderID);
			// An unknown folder gives an empty tree rather than an error.
			if (LFolder == null)
				return LResult;
			// The condition INDEXVALUE >= takes in the folder itself as well as its later
			// siblings. Each result row is enumerated through the table and cast to
			// IdNameDS.ListRow.
			foreach (IdNameDS.ListRow LRow in QueryIdNameList("SELECT FOLDER_ID, NAME FROM FOLDER WHERE PARENTFOLDER = @APARENT AND INDEXVALUE >= @AINDEX", "@APARENT", LFolder.ParentFolderID, "@AINDEX", LFolder.Index).List)
			{
				// Each folder is loaded again by its ID, so that the row can carry every
				// FolderInfo field.
				FolderInfo LInfo = GetFolder(LRow.ID);
				LResult.Folder.AddFolderRow(LInfo.ID, LInfo.Name, LInfo.ParentFolderID, LInfo.DefaultTemplate, LInfo.Title, LInfo.DeployAsRSS, LInfo.RSSNumberOfDocs, LInfo.RSSDescription, LInfo.Index, LInfo.OrderSubfoldersByName, LInfo.OrderFilesByName, LInfo.ExcludeFromIterators, LInfo.DefaultLanguage);
			}
			return LResult;
		}

		#endregion

		#region Documents

		internal DocInfo GetDocumentInfo(int ADocID)
		{
			return GetDocumentWithDefaultItem(ADocID);
		}

		internal DocInfo CreateNewDoc(int AFolderID, int AProjectID, string AName, DocumentType AType)
		{
			return AddDoc(AFolderID, AProjectID, AName, AType);
		}

		internal DocInfo CreateDoc(int AFolderID, int AProjectID, string AName, DocumentType AType, int AIndex)
		{
			return AddDoc(AFolderID, AProjectID, AName, AType, AIndex);
		}

		internal DocInfo CreateDocWithTitle(int AFolderID, int AProjectID, string AName, DocumentType AType, string ATitle, int AIndex)
		{
			// The title belongs to the default document item. The document is reloaded afterwards,
			// so the DocInfo that is returned shows the new title.
			DocInfo LDoc = AddDoc(AFolderID, AProjectID, AName, AType, AIndex);
			SetDocTitle(LDoc.DefaultDocItemID, ATitle);
			return GetDocumentWithDefaultItem(LDoc.ID);
		}

		internal void CopyDocsTo(int[] ADocIDs, int AFolderID)
		{
			// Documents are copied one at a time. If a copy throws, the copies made before it stay
			// in place.
			foreach (int LDocID in ADocIDs)
				CopyItem(LDocID, AFolderID);
		}

		internal void MoveDocsTo(int[] ADocIDs, int AFolderID)
		{
			MoveDocs(ADocIDs, AFolderID);
			InvalidateCache();
		}

		internal void MoveDocument(int ADocID, int AFolderID)
		{
			MoveDoc(ADocID, AFolderID);
		}

		internal void RenameDocument(int ADocID, string AName)
		{
			RenameItem(ADocID, AName);
		}

		internal void DeleteDocument(int ADocID)
		{
			DeleteDocChecked(ADocID);
			InvalidateCache();
		}

		internal void SetTemplate(int ADocID, int ATemplateID)
		{
			SetDocTemplateID(ADocID, ATemplateID);
		}

		internal void SetDocumentCSS(int ADocID, int ACSSID)
		{
			SetDocStylesheetID(ADocID, ACSSID);
		}

		internal void SetDocumentIncludeInRSSFeed(int ADocID, bool AInclude)
		{
			SetDocIncludeRSSFeed(ADocID, AInclude);
			InvalidateCache();
		}

		internal void SetDocumentIsHidden(int ADocID, bool AHidden)
		{
			Execute("UPDATE DOC SET ISHIDDEN = @AHIDDEN WHERE DOC_ID = @AID", "@AHIDDEN", AHidden ? "T" : "F", "@AID", ADocID);
			InvalidateCache();
		}

		internal void SetDocumentDefaultLanguage(int ADocID, int ALanguageID)
		{
			DbDocUpdateDefLang(ADocID, ALanguageID);
			InvalidateCache();
		}

		internal string GetDocumentDescription(int ADocID)
		{
			object LValue = ExecuteScalar("SELECT DESCRIPTION FROM DOC WHERE DOC_ID = @AID", "@AID", ADocID);
			return LValue == null || LValue == DBNull.Value ? "" : LValue.ToString();
		}

		internal void SetDocumentDescription(int ADocID, string ADescription)
		{
			Execute("UPDATE DOC SET DESCRIPTION = @ADESCRIPTION WHERE DOC_ID = @AID", "@ADESCRIPTION", ADescription, "@AID", ADocID);
			InvalidateCache();
		}

		internal DataSet GetReferencedByHttpItems(int ADocID)
		{
			return GetDependentDocs(ADocID);
		}

		internal DataSet GetReferencesFromHttpItems(int ADocID)
		{
			return GetReferencedDocs(ADocID);
		}

		internal void MarkDocumentForDeployment(int ADocID)
		{
			DbDeleteDeploy(ADocID);
		}

		internal DataSet GetVariablesBuildin()
		{
			return GetBasicListData();
		}

		internal DataSet GetVariables(int ADocID)
		{
			return GetFolderPath(ADocID);
		}

		public void ConvertToManagedDoc(int ADocID, int AFolderID, string AName)
		{
			SetDocumentType(ADocID, DocumentType.ManagedDoc);
		}

		#endregion

		#region Document items

		internal DocItemInfo AddDocumentItem(int ADocID, int AProjectID, int ALanguageID)
		{
			DocItemInfo LItem = AddDocItem(ADocID, AProjectID, ALanguageID);
			InvalidateCache();
			return LItem;
		}

		internal void DeleteDocumentItem(int ADocItemID)
		{
			DeleteDocItem(ADocItemID);
		}

		internal bool Lock(int ADocItemID)
		{
			bool LResult = LockDocIfAvailable(ADocItemID);
			InvalidateCache();
			return LResult;
		}

		internal void UnLock(int ADocItemID)
		{
			UnlockDoc(ADocItemID);
		}

		internal void MarkAsInSync(int ADocItemID)
		{
			// The false argument marks the item as in sync, and MarkAsOutSync passes true. Both
			// record the current user.
			SetSyncState(ADocItemID, GetCurrentUserID(), false);
			InvalidateCache();
		}

		internal void MarkAsOutSync(int ADocItemID)
		{
			SetSyncState(ADocItemID, GetCurrentUserID(), true);
			InvalidateCache();
		}

		internal void SetTitle(int ADocItemID, string ATitle)
		{
			SetDocTitle(ADocItemID, ATitle);
		}

		internal void SetSummary(int ADocItemID, string ASummary)
		{
			SetDocSummary(ADocItemID, ASummary);
		}

		internal byte[] GetContent(int ADocItemID, int AProjectID, OutputType AOutputType)
		{
			return GetData(ADocItemID, AProjectID, AOutputType);
		}

		internal void SetContent(int ADocItemID, byte[] AContent, OutputType AOutputType)
		{
			UpdateDocumentText(ADocItemID, AContent, AOutputType);
			InvalidateCache();
		}

		internal void SetContent_2(int ADocItemID, byte[] AContent, OutputType AOutputType, string ATitle, string ASummary, bool AUnlock)
		{
			// The content, title and summary are saved in that order. The unlock comes last and
			// only on request, followed by the cache drop.
			UpdateDocumentText(ADocItemID, AContent, AOutputType);
			SetDocTitle(ADocItemID, ATitle);
			SetDocSummary(ADocItemID, ASummary);
			if (AUnlock)
				UnlockDoc(ADocItemID);
			InvalidateCache();
		}

		internal DataSet GetDependencies(int ADocItemID)
		{
			return GetDependenciesList(ADocItemID);
		}

		// The documents that refer to the document of this item.
		internal DataSet GetReferences(int ADocItemID)
		{
			// The item is first resolved to its document, because the dependent documents are
			// looked up per document.
			return GetDependentDocs(GetDocItem(ADocItemID).Doc_ID);
		}

		#endregion

		#region Deployment, test deployment, async actions

		internal DeployInfo LoadDeployInfo(int ADeployID)
		{
			return GetDeployInfo(ADeployID);
		}

		internal void SaveDeployInfo(DeployInfo ADeploy)
		{
			DbSaveDeploy(ADeploy);
		}

		internal int StartDeployment(int AProjectID, int ADeployID, FileTypesToDeploy ATypes)
		{
			return StartDeploy(AProjectID, ADeployID, ATypes);
		}

		// Connects to a deployment location and lists its root, on a thread; the status is polled.
		internal int StartTestDeploy(DeployInfo ADeploy)
		{
			TestDeployStatus LStatus = new TestDeployStatus();
			LStatus.CurrentStage = TestDeployStages.Preparing;
			// The status is complete before the thread starts, so a poll made straight after the
			// ID is returned finds it in the list.
			LStatus.Result = DeployResult.InProgess;
			FTestDeploys.Add(LStatus);
			Thread LThread = new Thread(delegate() { RunTestDeploy(ADeploy, LStatus); });
			// A background thread does not keep the process running when the program exits.
			LThread.IsBackground = true;
			LThread.Start();
			return LStatus.ID;
		}

		private void RunTestDeploy(DeployInfo ADeploy, TestDeployStatus AStatus)
		{
			DeployResult LResult;
			try
			{
				AStatus.CurrentStage = TestDeployStages.Connecting;
				if (ADeploy is DeployLocalInfo)
				{
					AStatus.CurrentStage = TestDeployStages.ChangingDirectory;
					// Creating a DirectoryInfo does not touch the disk. A missing folder throws
					// only at GetFileSystemInfos, and the catch below then reports the run as
					// Failed.
					DirectoryInfo LDir = new DirectoryInfo(((DeployLocalInfo)ADeploy).Location);
					AStatus.CurrentStage = TestDeployStages.Listing;
					foreach (FileSystemInfo LEntry in LDir.GetFileSystemInfos())
					{
						// Cancel is checked before each entry. Entries after that point are left
						// out of the listing.
						if (AStatus.Cancel)
							break;
						AStatus.Listing.Add(LEntry.Name);
					}
				}
				else if (ADeploy is DeployFTPInfo)
				{
					DeployFTPInfo LFtp = (DeployFTPInfo)ADeploy;
					// The stored password is used when the given one is null, empty or "hidden"
					// and the location has already been saved (ID > 0). Otherwise the password
					// typed by the user is used.
					string LPassword = (LFtp.Password == null || LFtp.Password == "" || LFtp.Password == "hidden") && LFtp.ID > 0 ? DbGetDeployPassword(LFtp.ID) : LFtp.Password;
					FtpWebRequest LRequest = (FtpWebRequest)WebRequest.Create("ftp://" + LFtp.Host + ":" + LFtp.Port + "/" + (LFtp.RemoteRoot ?? "").Trim('/') + "/");
					LRequest.Method = WebRequestMethods.Ftp.ListDirectory;
					LRequest.Credentials = new NetworkCredential(LFtp.Username, LPassword);
					LRequest.UsePassive = LFtp.Passive;
					AStatus.CurrentStage = TestDeployStages.ChangingDirectory;
					using (FtpWebResponse LResponse = (FtpWebResponse)LRequest.GetResponse())
					using (StreamReader LReader = new StreamReader(LResponse.GetResponseStream()))
					{
						AStatus.CurrentStage = TestDeployStages.Listing;
						string LLine;
						// Cancel is checked after each line is read. Lines still on the server
						// stay unread.
						while ((LLine = LReader.ReadLine()) != null && !AStatus.Cancel)
							AStatus.Listing.Add(LLine);
					}
				}
				AStatus.CurrentStage = TestDeployStages.Disconnecting;
				// The result is Cancelled whenever Cancel has been set by this point, even if the
				// listing had already finished.
				LResult = AStatus.Cancel ? DeployResult.Cancelled : DeployResult.Finished;
			}
			catch (Exception E)
			{
				// Any exception, from either branch, is kept as its message and marks the run as
				// Failed.
				AStatus.Error = E.Message;
				LResult = DeployResult.Failed;
			}
			// TestDeploymentLocationForm stops polling at the result: the stage is Finished by then.
			AStatus.CurrentStage = TestDeployStages.Finished;
			AStatus.Result = LResult;
		}

		internal TestDeployStatus GetTestDeployStatus(int AStatusID)
		{
			// This is a linear search by ID. An unknown ID returns null, which makes
			// CancelTestDeploy do nothing.
			foreach (TestDeployStatus LStatus in FTestDeploys)
				if (LStatus.ID == AStatusID)
					return LStatus;
			return null;
		}

		internal void CancelTestDeploy(int AStatusID)
		{
			TestDeployStatus LStatus = GetTestDeployStatus(AStatusID);
			// Cancelling only sets the flag. The thread stops at its next check, and a connection
			// attempt already under way runs on until it completes.
			if (LStatus != null)
				LStatus.Cancel = true;
		}

		// Starts a maintenance action on a thread and returns its number for polling:
		// 0 relink a project, 1 check the repository, 2 repair it, 3 mark a folder for deployment.
		internal int StartMaintenanceAction(int AAction, int AID)
		{
			AsyncActionStatus LStatus = new AsyncActionStatus();
			// AID is stored as Project for every action, including action 3, where it is a folder
			// ID.
			LStatus.Project = AID;
			threadList.Add(LStatus);
			// The running flag is set here and cleared in the finally block of the thread.
			running = true;
			Thread LThread = new Thread(delegate()
			{
				try
				{
					// A value outside 0 to 3 runs no action, yet the status still ends as 1.
					switch (AAction)
					{
						case 0:
							RelinkProject(LStatus);
							break;
						case 1:
							RepairDatabase(false);
							break;
						case 2:
							RepairDatabase(true);
							break;
						case 3:
							MarkAllForDeploymentByFolderID(AID);
							break;
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					// An exception is caught and dropped, so Status 1 means only that the action
					// has ended, whether it succeeded or failed.
					LStatus.Status = 1;
					running = false;
					InvalidateCache();
				}
			});
			LThread.IsBackground = true;
			LThread.Start();
			// The status object's hash code is returned as the action number, and GetActionStatus
			// passes this number on to GetThreadStatus.
			return LStatus.GetHashCode();
		}

		internal int GetActionStatus(int AActionID)
		{
			return GetThreadStatus(AActionID);
		}

		#endregion
	}
}
