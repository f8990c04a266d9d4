/*
 * Works out which project a folder, document, document item or deploy belongs to, decides whether
 * the logged-in user may perform an action, lists subfolders, documents and templates, and
 * resolves field placeholders while a deploy runs. A folder's project is found by walking parent
 * folder links up to a root folder, and document lookups reuse that walk. Permission checks
 * require a login first, let any admin level above zero pass, and otherwise route each action to a
 * project access or project manager check. Field lookups split off the first segment of a field
 * path, try an index document with that name, then fall back to built-in properties. Missing
 * folders, documents and properties are recorded as warnings in the shared currentDeploy error
 * list and yield an empty string.
 */
namespace Torrerix.IntraWeb.Studio.WebService
{
	using System;
	using System.Collections.Generic;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
	using System.Xml.Schema;
	
	internal partial class WDMBase 
	{
		/// <summary>
		/// Recurses up ParentFolderID until it reaches a folder whose parent is 0 or less, then
		/// queries the project of that root folder. For example, folder 12 under folder 5, where 5
		/// has parent 0, queries with ID 5.
		/// </summary>
		internal int GetFolderProjectID(int folderID)
		{
				FolderInfo folder;
				folder = GetFolder(folderID);

				if (folder.ParentFolderID > 0) 
				{
					return GetFolderProjectID(folder.ParentFolderID); 
				}

				return ExecuteQuery(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1101045082)) + folder.ID.ToString()); 
		}
		
		internal int GetProjectIDByShortName(string shortName)
		{
				// Doubling each single quote keeps the name inside the quoted SQL literal, so it's
				// becomes it''s. A null name stays null.
				string escapedName = shortName == null ? null : shortName.Replace("'", "''");
				return ExecuteQuery("SELECT PROJECT_ID FROM PROJECT WHERE UPPER(SHORTNAME) = '" + escapedName + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 442958970)));
		}
		
		internal int GetDocProjectID(int docID)
		{
				// Returns -1 when the document does not exist, rather than throwing.
				DocInfo doc = GetDocumentWithDefaultItem(docID);
				if (doc == null) 
				{
					return -1; 
				}

				return GetDocProjectID(doc);
		}

		// A document with no project of its own belongs to its folder's.
		internal int GetDocProjectID(DocInfo doc)
		{
				if (doc.ProjectID < 0) 
				{
					return GetFolderProjectID(doc.ParentFolderID);
				}

				return doc.ProjectID;
		}
		
		internal int GetDocItemProjectID(int docItemID)
		{
				DocItemInfo item;
				item = GetDocItem(docItemID);
				// Goes through the document ID, so an item inherits its document's project, or its
				// folder's project when the document has none.
				return GetDocProjectID(item.Doc_ID);
		}
		
		internal int GetDeployProjectID(int deployID)
		{
				DeployInfo deploy;
				deploy = GetDeployInfo(deployID);
				return deploy.ProjectID;
		}
		
		internal int QueryIntForPair(int firstID, int secondID)
		{
				return ExecuteQuery(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 387228200)) + firstID.ToString() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1235770612)) + secondID.ToString());
		}
		
		/// <summary>
		/// The login check comes first, so callers can tell NotLoggedInException apart from
		/// NotAllowedException; IsAllowed alone only returns false in both cases.
		/// </summary>
		internal void CheckAllowed(SecuredAction action)
		{
				if (!IsLoggedIn()) 
				{
					throw new NotLoggedInException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1019156551)));
				}
				
				if (!IsAllowed(action)) 
				{
					throw new NotAllowedException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 531701694)));
				}
		}
		
		internal void CheckAllowed(SecuredAction action, int projectID)
		{
				if (!IsLoggedIn()) 
				{
					throw new NotLoggedInException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 863600564)));
				}
				
				if (!IsAllowed(action, projectID)) 
				{
					throw new NotAllowedException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2140416977)));
				}
		}
		
		internal bool IsAllowed(SecuredAction action)
		{
				// -1 is passed as the project ID for actions checked without a project.
				return IsAllowed(action, -1);
		}
		
		internal bool IsAllowed(SecuredAction action, int projectID)
		{
				if (!IsLoggedIn()) 
				{
					
					return false; 
				}
				
				// Any admin level above zero allows every action, including ones that fall to the
				// default case.
				if (GetAdminLevel() > 0) 
				{
					return true;
				}
				int userID;
				userID = GetCurrentUserID(); 
				
				switch (action)
				{
					case SecuredAction.AddDocs:
					case SecuredAction.AddFolders:
					case SecuredAction.UpdateDocs:
					case SecuredAction.AddDocLanguages:
					case SecuredAction.Deploy:
					{
						return HasProjectAccess(projectID, userID); 
					}
					
					case SecuredAction.RemoveDocs:
					case SecuredAction.RemoveDocLanguages:
					case SecuredAction.MoveDocs:
					case SecuredAction.RemoveFolders:
					{
						return HasProjectAccess(projectID, userID); 
					}
					
					// Changing projects, their users or deploy settings requires the user to
					// manage the given project, not just to have access to it.
					case SecuredAction.ChangeProjects:
					case SecuredAction.ChangeProjectUsers:
					case SecuredAction.SetDeploy:
					{
						return IsProjectManager(projectID, userID); 
					}
					
					// Viewing project and document information is open to every logged-in user,
					// whatever the project.
					case SecuredAction.ViewProjectInfo:
					case SecuredAction.ViewDocInfo:
					{
						return true; 
					}
					
					case SecuredAction.ViewDocs:
					case SecuredAction.ViewProject:
					case SecuredAction.ListDocs:
					{
						return HasProjectAccess(projectID, userID); 
					}
					
					case SecuredAction.AddUsers:
					case SecuredAction.RemoveUsers:
					case SecuredAction.AddProjects:
					case SecuredAction.ChangeDBSettings:
					{
						return GetAdminLevel() > 0;
					}
					
					// Actions not listed here are denied to non-admins.
					default:
					{
						return false; 
					}
				}
		}
		
		internal IdNameDS GetSubfolders(int folderID)
		{
				return GetSubfolders(folderID, false);
		}
		
		internal IdNameDS GetSubfolders(int folderID, bool useFolderOrder)
		{
				// When the caller asks for folder order, it is used only if the folder is not set
				// to sort subfolders by name. Otherwise the second query runs.
				if (useFolderOrder) 
				{
					FolderInfo folder = GetFolder(folderID);
					useFolderOrder = !folder.OrderSubfoldersByName;
				}
				
				if (useFolderOrder)
				{
					return ExecuteQueryIdNameList(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 527217935)) + folderID.ToString() + " ORDER BY INDEXVALUE");
				}

				return ExecuteQueryIdNameList(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 465364519)) + folderID.ToString() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 853559157)));
		}
		
		internal IdNameDS GetProjectTemplates(int projectID)
		{
				FirebirdSql.Data.FirebirdClient.FbConnection connection;
				connection = OpenConnection(); 

				try
				{
					IdNameDS result = new IdNameDS();
					FirebirdSql.Data.FirebirdClient.FbTransaction transaction;
					transaction = connection.BeginTransaction(); 

					try
					{
						FirebirdSql.Data.FirebirdClient.FbCommand command;
						// Type 4 documents are the templates; the project ID is concatenated
						// straight into the SQL.
						command = new FirebirdSql.Data.FirebirdClient.FbCommand(string.Concat("SELECT DOC_ID, NAME, FOLDER FROM DOC WHERE DOCUMENT_TYPE = 4 AND PROJECT = ", projectID, string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1795673508))), connection, transaction);

						FirebirdSql.Data.FirebirdClient.FbDataReader reader = command.ExecuteReader(); 
						try
						{
							while (reader.Read())
							{
								// Each display name is a prefix, then the path of the template's
								// folder, then the template's name.
								result.List.AddListRow(reader.GetInt32(0), string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 923588429)) + GetDocPath(reader.GetInt32(2)) + reader.GetString(1));
							}
						}
						finally
						{
							// The reader is closed and the command disposed before the commit,
							// including when a row read fails.
							reader.Close(); 
							command.Dispose();
						}

						transaction.Commit(); 
					}
					catch 
					{
						// Any failure rolls back and rethrows, and the outer finally still closes
						// the connection.
						transaction.Rollback(); 
						throw;
					}
					
					return result; 
				}
				finally
				{
					CloseConnection(connection); 
				}
		}
		
		internal IdNameDS GetFolderDocs(int folderID)
		{
				return GetFolderDocs(folderID, false);
		}
		
		internal IdNameDS GetFolderDocs(int folderID, bool useFolderOrder)
		{
				return GetFolderDocs(folderID, useFolderOrder, true);
		}
		
		internal IdNameDS GetFolderDocs(int folderID, bool useFolderOrder, bool ascending)
		{
				string order;
				order = ""; 
				
				// The suffix is added to whichever ordering is chosen below, so false reverses
				// either index order or the other ordering.
				if (!ascending)
				{
					order = " DESC";
				}
				
				if (useFolderOrder)
				{
					FolderInfo folder = GetFolder(folderID);
					useFolderOrder = !folder.OrderFilesByName;
				}

				if (useFolderOrder) 
				{
					return ExecuteQueryIdNameList(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2103801758)) + folderID.ToString() + " ORDER BY INDEXVALUE" + order);
				}
				 
				return ExecuteQueryIdNameList(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 992455866)) + folderID.ToString() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 78254404)) + order);
		}
		
		internal IdNameDS GetListByID(int id)
		{
				return ExecuteQueryIdNameList(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 754792523)) + id.ToString() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1388491948)));
		}
		
		internal bool DeleteByID(int id)
		{
				// Only admins can delete. Other users get false and the database is not touched.
				if (GetAdminLevel() > 0) 
				{
					FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection(); 
					
					try
					{
						FirebirdSql.Data.FirebirdClient.FbTransaction transaction;
						transaction = connection.BeginTransaction(); 

						try
						{
							string sql;
							sql = string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 547601199)); 
							FirebirdSql.Data.FirebirdClient.FbCommand command;
							command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
							command.Parameters.Add(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 818448394)), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
							// The ID is bound as an integer parameter instead of being
							// concatenated into the SQL.
							command.Parameters[0].Value = id;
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
						CloseConnection(connection); 
					}
					
					// True is reached only after the commit; errors propagate instead of returning
					// false.
					return true; 
				}
				
				return false;
		}

		// Split a string given a substring
		private string SplitFirst(ref string text, string separator)
		{
				return SplitFirst(ref text, separator, true);
		}

		// Split a string given a substring
		private string SplitFirst(ref string text, string separator, bool removeFirst)
		{
			string result;

			// The match ignores case. For example, text "Parent.Name" with separator "." returns
			// "Parent" and leaves text as "Name".
			int position = text.ToLower().IndexOf(separator.ToLower());

			if (position == -1)
			{
				// With no separator, the whole text is returned and text becomes empty, which ends
				// a chain of splits.
				result = text;
				if (removeFirst)
				{
					text = "";
				}
			}
			else
			{
				result = text.Substring(0, position);
				if (removeFirst)
				{
					text = text.Substring(position + separator.Length);
				}
			}

			return result;
		}

		internal string GetDocItemBody(int docItemID, string unused)
		{
				// The prior stored data of the item is turned into a string, islands are
				// translated, the body section is taken, and then the content is finished.
				return FinishContent(ExtractSection(TranslateIsland(ByteArrayToString(GetDocumentPriorData(docItemID))), "<body>"));
		}
		
		internal virtual string GetFolderIndex(FolderInfo folder, string indexName)
		{
				// The search order is the folder, then each ancestor, then the project's current
				// skin folder. For example, folder 12 under root 5 with skin 40 tries 12, 5, then
				// 40.
				DocInfo doc = GetDocument(folder.ID, indexName, false);
				if (doc != null) 
				{
					return GetDocItemBody(GetDocItemByLanguage(doc.ID, GetProjectInfo(GetDocProjectID(doc)).DefaultLanguage).ID, "");
				}

				ProjectInfo project;
				project = GetProjectInfo(GetFolderProjectID(folder.ID));
				
				// Reaching the skin folder ends the search, which keeps the fallback to the skin
				// from repeating.
				if (folder.ID == project.CurrentSkin) 
				{
					return null;
				}
				
				if (folder.ParentFolderID > 0) 
				{
					return GetFolderIndex(GetFolder(folder.ParentFolderID), indexName);
				}
				
				if (project.CurrentSkin <= 0) 
				{
					return null;
				}

				return GetFolderIndex(GetFolder(project.CurrentSkin), indexName);
		}
		
		internal virtual string GetDocIndex(DocInfo doc, string indexName)
		{
				DocInfo indexDoc;
				// A document-specific index is a sibling named after the document, so "home" with
				// index "menu" looks for "home.indexmenu".
				indexDoc = GetDocument(doc.ParentFolderID, doc.Name + ".index" + indexName, false);
				
				if (indexDoc != null) 
				{
					return GetDocItemBody(GetDocItemByLanguage(indexDoc.ID, GetProjectInfo(GetDocProjectID(doc)).DefaultLanguage).ID, "");
				}

				// With no document-specific index, the search continues through the folder chain.
				return GetFolderIndex(GetFolder(doc.ParentFolderID), indexName);
		}

		// Gets the index document of a document
		internal string GetIndex(int unused, DocInfo doc, string indexName)
		{
			string result = GetDocIndex(doc, indexName);

			// A null result means no index document was found anywhere in the folder and skin
			// chain.
			if (result == null)
			{
				result = GetFolderIndex(GetFolder(doc.ParentFolderID), indexName);
			}

			return result; 
		}

		// Get a folder information given a type
		internal string GetFolderField(int folderID, string field)
		{
				FolderInfo folder;
				folder = GetFolder(folderID); 

				if (folder == null) 
				{
					if (currentDeploy.DeployedErrors != null) 
					{
						// The error list is locked so that concurrent warnings are added one at a
						// time.
						lock (currentDeploy.DeployedErrors.SyncRoot) 
						{
							currentDeploy.DeployedErrors.Add(currentDeploy.DeployStatus.CurrentFolder + currentDeploy.DeployStatus.CurrentFile + ": Warning: No such folder: FOLDER." + folderID.ToString());
						}
					}
					return "";
				}

				string name, index;
				// The first segment of field picks the property, and the rest stays in field for
				// chained lookups such as PARENT.
				name = SplitFirst(ref field, string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1659554765)));
				// An index document named after the segment takes precedence over every built-in
				// property below.
				index = GetFolderIndex(folder, name);
				if (index != null) 
				{
					return index; 
				}

				string property = name.ToUpper();
				if (property == string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2073879490)))
				{
					return folder.ID.ToString();
				}

				switch (property)
				{
					case "NAME":
					{
						return folder.Name; 
					}
					
					case "TITLE":
					{
						return folder.Title; 
					}
					
					case "PARENTFOLDER":
					case "PARENT":
					{
						// Resolves the rest of the field path against the parent folder; a missing
						// parent reports a warning and returns "".
						return GetFolderField(folder.ParentFolderID, field); 
					}
					
					case "INDEX":
					{
						return folder.Index.ToString(); 
					}
					
					case "RSSDESCRIPTION":
					{
						return folder.RSSDescription; 
					}
					
					case "PATH":
					{
						// The path is computed relative to the folder of the document currently
						// being deployed.
						return GetDocPath(folder.ID, currentDeploy.CurrentDoc.ParentFolderID); 
					}
				}
				
				if (currentDeploy.DeployedErrors != null) 
				{
					lock (currentDeploy.DeployedErrors.SyncRoot) 
					{
						currentDeploy.DeployedErrors.Add(currentDeploy.DeployStatus.CurrentFolder + currentDeploy.DeployStatus.CurrentFile + ": Warning: Undefined property: " + name.ToUpper());
					}
				}
				return ""; 
		}

		// Get a field value.
		internal string GetDocField(int docID, string field)
		{
			    DocInfo doc;
			    doc = GetDocumentWithDefaultItem(docID); 

				if (doc == null) 
				{
					if (currentDeploy.DeployedErrors != null) 
					{
						lock (currentDeploy.DeployedErrors.SyncRoot) 
						{
							currentDeploy.DeployedErrors.Add(currentDeploy.DeployStatus.CurrentFolder + currentDeploy.DeployStatus.CurrentFile + ": Warning: No such document: DOC." + docID.ToString());
						}
					}
					return "";
				}

				string name, index;
				name = SplitFirst(ref field, string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 337577056)));
				index = GetDocIndex(doc, name);
				if (index != null) 
				{
					return index; 
				}

				DocItemInfo item;
				// Built-in properties other than ID, NAME, INDEX and the folder and template links
				// come from the document's default item.
				item = GetDocItem(doc.DefaultDocItemID); 

				string property = name.ToUpper();
				if (property == string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1620051326)))
				{
					return doc.ID.ToString();
				}
				
				switch (property)
				{
					case "NAME":
					{
						return doc.Name; 
					}
					
					case "FOLDER":
					case "PARENTFOLDER":
					case "PARENT":
					{
						return GetFolderField(doc.ParentFolderID, field); 
					}
					
					case "INDEX":
					{
						return doc.Index.ToString(); 
					}
					
					case "TEMPLATE":
					{
						// Resolves the remaining field path on the document's template, which
						// makes recursion possible through template chains.
						return GetDocField(doc.Template, field); 
					}
					
					case "PATH":
					{
						return GetDocPathString(doc.ID, currentDeploy.CurrentDoc.ParentFolderID, currentDeploy.Deploy.OutputType, OutputType.Deploy); 
					}
					
					case "CONTENT":
					{
						// Text variables return their raw stored text, while other documents are
						// cut to their body section and have their islands translated.
						if (doc.DocumentType == DocumentType.TextVariable) 
						{
							return ByteArrayToString(GetDocumentPriorData(item.ID)); 
						}
						return TranslateIsland(ExtractSection(ByteArrayToString(GetDocumentPriorData(item.ID)), "<body>"));
					}
					
					case "TITLE":
					{
						return item.Title; 
					}
					
					case "SIZE":
					{
						return item.Size.ToString(); 
					}
					
					case "MODIFIED_DATE":
					{
						return FormatDate(item.Modified, item.Language); 
					}
					
					case "CREATED_DATE":
					{
						return FormatDate(item.Created, item.Language); 
					}
					
					case "SUMMARY":
					case "DESCRIPTION":
					{
						return item.ShortDescription; 
					}
					
					case "ENTRY":
					{
						int contentLength;
						string entry;
						
						if (doc.DocumentType == DocumentType.TextVariable) 
						{
							contentLength = ByteArrayToString(GetDocumentPriorData(item.ID)).Length; 
						}
						else 
						{
							// Only the length matters here. It decides whether a link to the full
							// document is worth adding.
							contentLength = ExtractSection(ByteArrayToString(GetDocumentPriorData(item.ID)), ".index").Length; 
						}
						
						entry = item.ShortDescription;
						
						if (contentLength > 0)
						{
							// For example, document 7 with the summary "Intro" gives Intro<a
							// href="{%URL.DOC.7%}">More...</a>, and the link placeholder is
							// resolved later.
							entry = entry + "<a href=\"{%URL.DOC." + doc.ID.ToString() + "%}\">More...</a>";
						}
						
						return entry;
					}
				}
				
				// An unknown property name is reported in upper case and yields an empty string,
				// so the deploy goes on.
				if (currentDeploy.DeployedErrors != null) 
				{
					lock (currentDeploy.DeployedErrors.SyncRoot) 
					{
						currentDeploy.DeployedErrors.Add(currentDeploy.DeployStatus.CurrentFolder + currentDeploy.DeployStatus.CurrentFile + ": Warning: Undefined property: " + name.ToUpper());
					}
				}
				return "";
		}
    }
}
