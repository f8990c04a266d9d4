using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.WebService
{
	// Members of the back end that its pieces call and that no piece holds.
	internal partial class WDMBase
	{
		// The running deployment (DeployStatusInternal), the ones started, and the async actions.
		internal DeployStatusInternal currentDeploy;
		internal ArrayList startedDeploys = new ArrayList();
		internal static ArrayList threadList = ArrayList.Synchronized(new ArrayList());
		internal bool running;

		// The repository was checked (version, build) in this process.
		internal bool databaseChecked;
		private string statusText = "";

		// The user logged in through GetLoginInfo.
		internal UserInfo m_user;

		// Surround the number in a document's UNIQUEREF; the client's matching prefix is an emptied literal.
		internal const string UniqueRefPrefix = "";
		internal const string UniqueRefSuffix = "";

		private RegistrationInfo license
		{
			get { return FastCache.RegInfo; }
		}

		private static string Convert(bool AValue)
		{
			return AValue ? "T" : "F";
		}

		#region Keys and lookups

		internal int GetGeneratorValue(string AGenerator, FbTransaction ATransaction)
		{
			if (!Regex.IsMatch(AGenerator, @"^\w+$"))
				throw new IllegalParamsException("Invalid generator name: " + AGenerator);
			using (FbCommand LCmd = new FbCommand("SELECT GEN_ID(" + AGenerator + ", 1) FROM RDB$DATABASE", ATransaction.Connection, ATransaction))
				return System.Convert.ToInt32(LCmd.ExecuteScalar());
		}

		// The key of a new row of ATable, from its generator GEN_<table>_ID.
		internal int GenID(string ATable, FbTransaction ATransaction)
		{
			return GetGeneratorValue("GEN_" + ATable + "_ID", ATransaction);
		}

		// Runs AWork in a transaction of its own: committed when it returns, rolled back when it throws.
		internal T InTransaction<T>(Func<FbTransaction, T> AWork)
		{
			FbConnection LConn = OpenConnection();
			try
			{
				FbTransaction LTrans = LConn.BeginTransaction();
				try
				{
					T LResult = AWork(LTrans);
					LTrans.Commit();
					return LResult;
				}
				catch
				{
					LTrans.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(LConn);
			}
		}

		// Runs ASql, with its name/value pairs as parameters, in a transaction of its own and hands
		// the command to AWork.
		internal T Run<T>(string ASql, object[] AValues, Func<FbCommand, T> AWork)
		{
			return InTransaction(LTrans =>
			{
				using (FbCommand LCmd = new FbCommand(ASql, LTrans.Connection, LTrans))
				{
					for (int i = 0; i < AValues.Length; i += 2)
						LCmd.Parameters.AddWithValue((string)AValues[i], AValues[i + 1] ?? DBNull.Value);
					return AWork(LCmd);
				}
			});
		}

		internal object ExecuteScalar(string ASql, params object[] AValues)
		{
			return Run(ASql, AValues, LCmd => LCmd.ExecuteScalar());
		}

		internal void Execute(string ASql, params object[] AValues)
		{
			Run(ASql, AValues, LCmd => LCmd.ExecuteNonQuery());
		}

		internal IdNameDS QueryIdNameList(string ASql, params object[] AValues)
		{
			return Run(ASql, AValues, LCmd =>
			{
				IdNameDS LResult = new IdNameDS();
				using (FbDataReader LReader = LCmd.ExecuteReader())
					while (LReader.Read())
						LResult.List.AddListRow(LReader.GetInt32(0), LReader.IsDBNull(1) ? "" : LReader.GetValue(1).ToString());
				return LResult;
			});
		}

		internal ProjectInfo GetProjectInfo(int AProjectID)
		{
			return Run("SELECT PROJECT_ID, NAME, SHORTNAME, ROOTFOLDER, DEFAULTLANGUAGE, CURRENTSKIN, SKINSFOLDER, (SELECT COUNT(*) FROM PROJECTHASLANG WHERE PROJECTHASLANG.PROJECT_ID = PROJECT.PROJECT_ID) FROM PROJECT WHERE PROJECT_ID = @AID", new object[] { "@AID", AProjectID }, LCmd =>
			{
				ProjectInfo LResult = null;
				using (FbDataReader LReader = LCmd.ExecuteReader())
					if (LReader.Read())
					{
						LResult = new ProjectInfo();
						LResult.ID = LReader.GetInt32(0);
						LResult.Name = LReader.IsDBNull(1) ? "" : LReader.GetString(1);
						LResult.ShortName = LReader.IsDBNull(2) ? "" : LReader.GetString(2);
						LResult.RootFolderID = LReader.IsDBNull(3) ? -1 : LReader.GetInt32(3);
						LResult.DefaultLanguage = LReader.IsDBNull(4) ? -1 : LReader.GetInt32(4);
						LResult.CurrentSkin = LReader.IsDBNull(5) ? -1 : LReader.GetInt32(5);
						LResult.SkinsFolder = LReader.IsDBNull(6) ? -1 : LReader.GetInt32(6);
						LResult.IsMultiLanguage = LReader.GetInt32(7) > 1;
					}
				return LResult;
			});
		}

		internal void CheckFolderInProject(int AFolderID, int AProjectID)
		{
			object LProject = ExecuteScalar("SELECT PROJECT FROM FOLDER WHERE FOLDER_ID = @AID", "@AID", AFolderID);
			if (LProject == null || LProject == DBNull.Value || System.Convert.ToInt32(LProject) != AProjectID)
				throw new IllegalParamsException("The specified folder is not part of the project.");
		}

		internal int GetDeveloperCount()
		{
			return ExecuteQuery("SELECT COUNT(*) FROM DEVELOPER");
		}

		internal int GetLastDeveloperID()
		{
			return ExecuteQuery("SELECT MAX(DEVELOPER_ID) FROM DEVELOPER");
		}

		// Runs an INSERT of a developer and returns the highest developer key after it.
		internal int ExecuteLastIDSql(string ASql, FbTransaction ATransaction)
		{
			using (FbCommand LCmd = new FbCommand(ASql, ATransaction.Connection, ATransaction))
				LCmd.ExecuteNonQuery();
			return ExecuteQuery("SELECT MAX(DEVELOPER_ID) FROM DEVELOPER", ATransaction);
		}

		internal string DbGetDeployPassword(int ADeployID)
		{
			object LValue = ExecuteScalar("SELECT FIELD4 FROM DEPLOY WHERE DEPLOY_ID = @AID", "@AID", ADeployID);
			return LValue == null || LValue == DBNull.Value ? "" : LValue.ToString();
		}

		// Every folder whose row matches ACondition (a WHERE clause on FOLDER), as ID/name pairs.
		internal IdNameDS GetParentsFolders(string ACondition)
		{
			return ExecuteQueryIdNameList("SELECT FOLDER_ID, NAME FROM FOLDER WHERE " + ACondition);
		}

		// The document with the given ID and the templates it sits in, innermost first.
		internal IdNameDS RoomIndex_GetIndexTemplateRooms(int ADocID)
		{
			IdNameDS LResult = new IdNameDS();
			DocInfo LDoc = GetDocumentWithDefaultItem(ADocID);
			while (LDoc != null && LResult.List.Select("ID = " + LDoc.ID).Length == 0)
			{
				LResult.List.AddListRow(LDoc.ID, LDoc.Name);
				LDoc = LDoc.Template > 0 ? GetDocumentWithDefaultItem(LDoc.Template) : null;
			}
			return LResult;
		}

		internal Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS ProjectTree_GetInfoByIDFull(int AFolderID, int ADeployID, bool AOrderByOrder, bool AOnlyDocsInRSS)
		{
			Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree LTree = new Torrerix.IntraWeb.Studio.DB.Logic.ProjectTree();
			using (ADOPlus.DBConnection LConn = new ADOPlus.DBConnection())
				LTree.Load(LConn, AFolderID, ADeployID, AOrderByOrder, AOnlyDocsInRSS);
			return LTree;
		}

		#endregion

		#region Session and security

		internal void SetLoggedInUser(UserInfo AUser)
		{
			m_user = AUser;
			m_userID = AUser == null ? -1 : AUser.ID;
		}

		// Runs the relink thread body for the given action.
		internal void RelinkProject(AsyncActionStatus AStatus)
		{
			status = AStatus;
			RelinkProject();
		}

		// The licence's language limit, checked before a project gets one more language.
		internal void CheckLanguageLimit(int AProjectID)
		{
			ValidateLanguageLimit(GetProjectInfo(AProjectID).RootFolderID, true);
		}

		internal bool IsLoggedIn()
		{
			return m_userID > 0;
		}

		internal int GetCurrentUserID()
		{
			return m_userID;
		}

		internal int GetAdminLevel()
		{
			return (m_user != null && m_user.IsRepositoryAdmin) ? 1 : 0;
		}

		internal bool HasProjectAccess(int AProjectID, int AUserID)
		{
			return System.Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM PROJECTHASDEVELOPER WHERE PROJECT_ID = @APROJECT AND DEVELOPER_ID = @AUSER", "@APROJECT", AProjectID, "@AUSER", AUserID)) > 0;
		}

		internal bool IsProjectManager(int AProjectID, int AUserID)
		{
			return System.Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM PROJECTHASDEVELOPER WHERE PROJECT_ID = @APROJECT AND DEVELOPER_ID = @AUSER AND ISPROJECTADMIN = 'T'", "@APROJECT", AProjectID, "@AUSER", AUserID)) > 0;
		}

		internal void CleanIdleSessions()
		{
			Execute("DELETE FROM SESSION WHERE EXPIRES < @ANOW", "@ANOW", DateTime.Now);
		}

		// The repository is reachable before a deployment starts.
		internal void Connect(int AProjectID)
		{
			CloseConnection(OpenConnection());
		}

		#endregion

		#region Caches, logs

		// Drops what the back end keeps of documents and folders; WDMPersonal holds the caches.
		internal virtual void InvalidateCache()
		{
		}

		// The log and revision calls: this repository keeps no log and no revisions.
		internal void LogDocItem(int AAction, int ADocItemID, bool AFlag)
		{
		}

		internal void UpdProg()
		{
		}

		internal void PrintCloverInfo(int ADocItemID)
		{
		}

		internal void DeleteRevisionsRange(int ADocItemID)
		{
		}

		#endregion

		#region Documents and items

		// The items of a document (ID, title).
		internal IdNameDS GetDocActions(int ADocID)
		{
			return QueryIdNameList("SELECT DOCITEM_ID, TITLE FROM DOCITEM WHERE DOC_ID = @AID", "@AID", ADocID);
		}

		internal void DeleteDocAction(int ADocItemID, FbTransaction ATransaction)
		{
			using (FbCommand LCmd = new FbCommand("DELETE FROM DEPENDS WHERE DOCITEM_ID = @AID", ATransaction.Connection, ATransaction))
			{
				LCmd.Parameters.Add("@AID", FbDbType.Integer).Value = ADocItemID;
				LCmd.ExecuteNonQuery();
			}
			using (FbCommand LCmd = new FbCommand("DELETE FROM DOCITEM WHERE DOCITEM_ID = @AID", ATransaction.Connection, ATransaction))
			{
				LCmd.Parameters.Add("@AID", FbDbType.Integer).Value = ADocItemID;
				LCmd.ExecuteNonQuery();
			}
		}

		internal void DeleteDocItem(int ADocItemID)
		{
			ValidateDocItemLock(ADocItemID);
			InTransaction(LTrans =>
			{
				DeleteDocAction(ADocItemID, LTrans);
				return true;
			});
			InvalidateCache();
		}

		internal void DeleteTemplateUsage(int ATemplateID)
		{
			Execute("UPDATE DOC SET TEMPLATE_ID = NULL WHERE TEMPLATE_ID = @AID", "@AID", ATemplateID);
		}

		// The deployed copies of the folder's documents are out of date.
		internal void Folder_UpdateModified(int AFolderID, bool AFilesOnly)
		{
			Execute("DELETE FROM DEPLOYEDDOC WHERE DOC_ID IN (SELECT DOC_ID FROM DOC WHERE FOLDER = @AID)", "@AID", AFolderID);
		}

		// The deployed copies of the documents that depend on this one are out of date.
		internal void CheckDependencies(int ADocID, int ADeployID)
		{
			DbDeleteDeployDependenceOn(ADocID);
		}

		internal void SetDocLockStatus(string AStatus, int ADocItemID)
		{
			if (AStatus == "{8E29F162-DD71-468d-8F9F-B1A99CC01C64}")
				Execute("UPDATE DOCITEM SET LOCKEDBY = @AUSER WHERE DOCITEM_ID = @AID", "@AUSER", GetCurrentUserID(), "@AID", ADocItemID);
			else
				Execute("UPDATE DOCITEM SET LOCKEDBY = NULL WHERE DOCITEM_ID = @AID", "@AID", ADocItemID);
			InvalidateCache();
		}

		// The stored content of a document item (there are no revisions to pick from).
		internal byte[] GetDocumentPriorData(int ADocItemID, int APriorDateID, OutputType AOutputType, int ALanguageID, DeployOutputType ADeployOutputType)
		{
			object LData = ExecuteScalar("SELECT DATA FROM DOCITEM WHERE DOCITEM_ID = @AID", "@AID", ADocItemID);
			return LData == null || LData == DBNull.Value ? new byte[0] : (byte[])LData;
		}

		internal byte[] GetData(int ADocItemID, int AProjectID, OutputType AOutputType)
		{
			return GetData(ADocItemID, AProjectID, AOutputType, -1, DeployOutputType.Static);
		}

		// A document item as the given output wants it: stored content for the editor, relinking and
		// copying; a rendered page (templates, variables, links) for deployment.
		internal byte[] GetData(int ADocItemID, int AProjectID, OutputType AOutputType, int ALanguageID, DeployOutputType ADeployOutputType)
		{
			if (AOutputType != OutputType.Deploy)
				return GetDocumentPriorData(ADocItemID, -1, AOutputType, ALanguageID, ADeployOutputType);

			DocItemInfo LItem = GetDocItem(ADocItemID);
			DocInfo LDoc = GetDocumentWithDefaultItem(LItem.Doc_ID);
			int LLanguage = ALanguageID > 0 ? ALanguageID : LItem.Language;
			string LText = ApplyTemplates(LDoc.ID, LLanguage, GetProjectInfo(AProjectID).DefaultLanguage);
			LText = LText.Replace("</head>", BuildCSSLinks(LDoc, AOutputType, ADeployOutputType) + BuildRSSLinks(LDoc) + "</head>");
			LText = VolatileTranslate(LDoc, AProjectID, LText, ADeployOutputType, GetLanguageInfo(LLanguage));
			LText = ProcessTemplateIterators(LDoc.ID, LText, AProjectID, ADeployOutputType);
			LText = ExpandVariables(LDoc.ID, LText, LLanguage, ADeployOutputType);
			LText = ReplaceDefinitionLinks(LDoc.ID, LText);
			LText = TranslateLinks(LDoc, LText, ADeployOutputType);
			return StringToByteArray(FinishContent(LText));
		}

		#endregion

		#region Renderer steps

		// The part of a page between <ASection ...> and its closing tag; the whole text when the
		// section is not there.
		internal string ExtractSection(string AText, string ASection)
		{
			if (ASection == null || !ASection.StartsWith("<"))
				return AText;
			string LName = ASection.Trim('<', '>');
			Match LMatch = Regex.Match(AText, "<" + LName + @"\b[^>]*>(.*)</" + LName + "\\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			return LMatch.Success ? LMatch.Groups[1].Value : AText;
		}

		// The link tags of a deployed page ({%URL.DOC.n%} or {%URL.DOC.n}, {%URL.FOLDER.n.%}, {%URL.RSS.n%})
		// become the addresses, from the page's folder, of what the same deployment writes for their
		// targets. A static page in another language links to the pages of that language.
		internal string TranslateLinks(DocInfo ADoc, string AText, DeployOutputType ADeployOutputType)
		{
			AText = Regex.Replace(AText, @"\{%URL\.DOC\.(\d+)%?\}", m => DocLink(m.Value, int.Parse(m.Groups[1].Value), ADoc.ParentFolderID, ADeployOutputType));
			AText = Regex.Replace(AText, @"\{%URL\.FOLDER\.(\d+)\.%\}", m => GetDocPath(int.Parse(m.Groups[1].Value), ADoc.ParentFolderID));
			return Regex.Replace(AText, @"\{%URL\.RSS\.(\d+)%\}", m => GetDocPath(int.Parse(m.Groups[1].Value), ADoc.ParentFolderID) + "rss.xml");
		}

		// The file DocHTML.Deploy writes for a page in a language other than the default gets the
		// language's page name (JintMapping) and its code before the extension.
		private string DocLink(string ATag, int ADocID, int AFolderID, DeployOutputType ADeployOutputType)
		{
			DocInfo LTarget = GetDocumentWithDefaultItem(ADocID);
			if (LTarget == null)
				return ATag;
			string LLanguage = currentDeploy.CurrentLanguageISO;
			bool LVariant = currentDeploy.DeployEngine is DeployEngineHTML && LTarget.DocumentType == DocumentType.Page && !string.IsNullOrEmpty(LLanguage);
			if (!LVariant)
				currentDeploy.CurrentLanguageISO = "";
			try
			{
				string LPath = GetDocPathString(ADocID, AFolderID, ADeployOutputType, OutputType.Deploy);
				if (!LVariant)
					return LPath;
				int LName = LPath.LastIndexOf('/') + 1;
				return LPath.Substring(0, LName) + LPath.Substring(LName).Replace(Torrerix.Base.Consts.Symbol_Var, "." + LLanguage + Torrerix.Base.Consts.Symbol_Var);
			}
			finally
			{
				currentDeploy.CurrentLanguageISO = LLanguage;
			}
		}

		// Nothing in the repository says what finishing a page does: it is left as it is.
		internal string FinishContent(string AText)
		{
			return AText;
		}

		// Nothing in the repository says how a template is prepared: it is used as stored.
		internal string PrepareTemplate(string AText)
		{
			return AText;
		}

		// The names used as {%VAR.name%} in the text, or null.
		internal ArrayList GetVARsEmbeded(string AText)
		{
			ArrayList LResult = new ArrayList();
			foreach (Match LMatch in Regex.Matches(AText, @"\{%VAR\.(.+?)%\}"))
				if (!LResult.Contains(LMatch.Groups[1].Value))
					LResult.Add(LMatch.Groups[1].Value);
			return LResult.Count == 0 ? null : LResult;
		}

		internal string RemoveComments(string AText)
		{
			return Regex.Replace(AText, "<!--.*?-->", "", RegexOptions.Singleline);
		}

		internal string RecursivelyRemoveCode(string AText)
		{
			string LResult = Regex.Replace(AText, "<%.*?%>|<\\?php.*?\\?>", "", RegexOptions.Singleline);
			return LResult == AText ? LResult : RecursivelyRemoveCode(LResult);
		}

		// Each {%NAME%} tag of the text gets the value the variable resolver gives it; links and
		// iterators are left to their own steps.
		internal string ExpandVariables(int ADocID, string AText, int ALanguageID, DeployOutputType AOutputType)
		{
			DocInfo LDoc = GetDocumentWithDefaultItem(ADocID);
			LanguageInfo LLanguage = GetLanguageInfo(ALanguageID);
			int LFallback = GetProjectInfo(GetDocProjectID(LDoc)).DefaultLanguage;
			int LPos = AText.IndexOf("{%");
			while (LPos >= 0)
			{
				int LEnd = AText.IndexOf("%}", LPos + 2);
				if (LEnd < 0)
					break;
				string LName = AText.Substring(LPos + 2, LEnd - LPos - 2);
				string LValue = null;
				if (!LName.StartsWith("URL.") && !LName.StartsWith("ITERATOR") && !LName.StartsWith("/ITERATOR"))
					LValue = GetVariableValue(LDoc, LName, LLanguage, LFallback, AOutputType);
				if (LValue == null || LValue == "{%" + LName + "%}")
				{
					LPos = AText.IndexOf("{%", LEnd + 2);
					continue;
				}
				AText = AText.Substring(0, LPos) + LValue + AText.Substring(LEnd + 2);
				LPos = AText.IndexOf("{%", LPos + LValue.Length);
			}
			return AText;
		}

		// {%URL.<AName>%} becomes the link of the document that stands in that place to ADocID.
		internal string ReplaceUrlTag(int ADocID, string AName, string AText, int AKind)
		{
			if (AText.IndexOf("{%URL." + AName + "%}") < 0)
				return AText;
			return ReplaceLink(AText, "{%URL." + AName + "%}", DocumentForLink(GetDocumentWithDefaultItem(ADocID), AKind));
		}

		// The branch that calls this is selected by a hidden prefix (WDMBase.VariableValues.cs): nothing says what it
		// gives, the name is handed back.
		internal string ia(string ASource)
		{
			return ASource;
		}

		#endregion

		#region Parts that nothing in the program starts

		// Called only by the thread bodies SaveProject, ExportToMasterDB, preppdf, removeVariables,
		// DeleteAllTempAndVariables and by Service1.RemoveDocument/RemoveFolder, which nothing
		// starts or calls; what they did is not in the repository.
		internal void Save(bool AMaster)
		{
			throw new NotSupportedException("Save is not part of this program.");
		}

		internal void MULTIPDF(int AProjectID)
		{
			throw new NotSupportedException("MULTIPDF is not part of this program.");
		}

		internal void DeleteVariables(int AProjectID)
		{
			throw new NotSupportedException("DeleteVariables is not part of this program.");
		}

		internal DocItemInfo GetTempOrVariableDocItem(int AProjectID)
		{
			throw new NotSupportedException("GetTempOrVariableDocItem is not part of this program.");
		}

		internal void RemoveUnusedReferencedDocuments(int ADocID)
		{
			throw new NotSupportedException("RemoveUnusedReferencedDocuments is not part of this program.");
		}

		internal void RemoveNode(int AFolderID)
		{
			throw new NotSupportedException("RemoveNode is not part of this program.");
		}

		internal void RemoveDocsInFolder(int AFolderID)
		{
			throw new NotSupportedException("RemoveDocsInFolder is not part of this program.");
		}

		internal void RemoveFoldersInFolder(int AFolderID)
		{
			throw new NotSupportedException("RemoveFoldersInFolder is not part of this program.");
		}

		internal string GetThumbFileName(string AName)
		{
			throw new NotSupportedException("GetThumbFileName is not part of this program.");
		}

		internal int GetClearID(string AText)
		{
			Match LMatch = Regex.Match(AText, @"\d+");
			return LMatch.Success ? int.Parse(LMatch.Value) : -1;
		}

		// Called before a project is relinked; nothing says what it began, the relink runs without it.
		internal void StartTransaction(int AProjectID)
		{
		}

		#endregion

		// The lookups WDMPersonal caches; here they hand on to the readers that do the work.
		internal virtual void LoadProjectSyncInfo(int aProjID)
		{
		}

		internal virtual FolderInfo FindFolderInfo(int AFolderID)
		{
			return GetFolder(AFolderID);
		}

		internal virtual FolderInfo FindFolderInfo(int aProjectID, string ARef)
		{
			return GetSubFolder(aProjectID, ARef);
		}

		internal virtual DocInfo FindDocInfo(int ADocID)
		{
			return GetDocumentWithDefaultItem(ADocID);
		}

		internal virtual DocInfo FindDocInfo(int aProjectID, string ARef, bool aLocaleRef)
		{
			return GetDocument(aProjectID, ARef, aLocaleRef);
		}

		internal virtual DocInfo FindDocInfoByRef(int ARef)
		{
			return GetDocumentWithDefaultItem(ARef);
		}

		internal virtual DocItemInfo FindDocItemInfo(int ADocItemID)
		{
			return GetDocItem(ADocItemID);
		}

		internal virtual DocItemInfo FindDocItemInfo(int ADocID, int ALanguageId)
		{
			return GetDocItemByLanguage(ADocID, ALanguageId);
		}

		internal virtual ProjectInfo FindProjectInfo(int AProjectID)
		{
			return GetProjectInfo(AProjectID);
		}

		internal virtual string FindAttribute(FolderInfo AFolder, string AName)
		{
			return GetFolderIndex(AFolder, AName);
		}

		internal virtual string FindAttribute(DocInfo ADoc, string AName)
		{
			return GetDocIndex(ADoc, AName);
		}
	}

	// No member of the session context is used; the field that holds it stays.
	internal class DBContext
	{
	}

	// The client's typed name for the back end (FormMain.LockTemplateSkinMenus.cs).
	internal interface WebServiceSoapClient
	{
		void RestartServer();

		int[] SearchDocuments(int AProjectID, string AVariable, string AValue);

		void ConvertToManagedDoc(int ADocID, int AFolderID, string AName);
	}
}
