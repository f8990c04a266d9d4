/*
 * Creates folders and documents in a Firebird-backed content tree and runs project-wide
 * maintenance jobs. AddFolder and AddDoc first validate their input and, when a position is
 * requested, shift sibling index values to make room. They then insert the row inside a
 * transaction, using an ID from GenID. AddDoc also adds a default item and applies the folder's
 * inherited template. The relink methods regenerate each item's stored text by feeding GetData
 * output back into UpdateDocumentText. The job wrappers set the shared status.Status to 0 while
 * working and 1 when done, and GetThreadStatus reports that value.
 */
using System;
using System.Web;
using System.Runtime.Remoting.Messaging;
using System.Data;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio.WebService
{	
	internal partial class WDMBase 
	{
		#region Folders

		/// <summary>
		/// Adds a subfolder under folderID. Validation runs before any connection is opened. The
		/// parent is read first because its ordering flags, default language and project are copied
		/// into the new row. The result is the new folder re-read from the database.
		/// </summary>
		internal FolderInfo AddFolder(int folderID, String title, int index)
		{
			ValidateText(title, true);
			ValidateDupe(folderID, title);
						
			FolderInfo folder = GetFolder(folderID);

			FbConnection conn = OpenConnection();
			try 
			{
				FolderInfo f = new FolderInfo();

				f.Name = title;
				f.ParentFolderID = folderID;
				
				// When the parent orders subfolders manually and a positive index is given, each
				// sibling at or above that index moves up by one. For example, inserting at 3
				// among siblings 1..4 leaves 1,2,4,5, so the new folder can take 3. This update is
				// issued before the transaction below begins.
				if (!folder.OrderSubfoldersByName && index > 0)
				{
					String sql = "UPDATE FOLDER SET INDEXVALUE = INDEXVALUE + 1 WHERE PARENTFOLDER = @AID AND INDEXVALUE >= "+index.ToString();
					this.ExecuteNonQuery(sql, folderID);				
				}
				
				FbTransaction tr = conn.BeginTransaction();
				try 
				{
					// The new ID is drawn within the same transaction as the insert.
					f.ID = this.GenID("FOLDER", tr);
					
					FbCommand cmd = new FbCommand("INSERT INTO FOLDER(FOLDER_ID, NAME, PARENTFOLDER, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, INDEXVALUE, TITLE, PROJECT, DEFAULTLANGUAGE) VALUES (@AID, @ANAME, @APARENTFOLDER, @AOFOLDERS, @AOFILES, @AINDEX, @ATITLE, @APROJECT, @ADEFAULTLANGUAGE)", conn, tr);
					cmd.Parameters.Add("@AID", FbDbType.Integer);
					cmd.Parameters.Add("@ANAME", FbDbType.VarChar);
					cmd.Parameters.Add("@APARENTFOLDER", FbDbType.Integer);
					cmd.Parameters.Add("@AOFOLDERS", FbDbType.VarChar);
					cmd.Parameters.Add("@AOFILES", FbDbType.VarChar);
					cmd.Parameters.Add("@AINDEX", FbDbType.Integer);
					cmd.Parameters.Add("@ATITLE", FbDbType.VarChar);
					cmd.Parameters.Add("@APROJECT", FbDbType.Integer);
					cmd.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
						
					cmd.Parameters[0].Value = f.ID;
					cmd.Parameters[1].Value = f.Name;
					cmd.Parameters[2].Value = f.ParentFolderID;
					cmd.Parameters[3].Value = Convert(folder.OrderSubfoldersByName);
					cmd.Parameters[4].Value = Convert(folder.OrderFilesByName);						
					// TITLE starts out equal to the folder name.
					cmd.Parameters[6].Value = f.Name;
					cmd.Parameters[7].Value = this.GetFolderProjectID(folder.ID);
					cmd.Parameters[8].Value = folder.DefaultLanguage;


					// If the parent orders subfolders by name, INDEXVALUE is given no value.
					// Otherwise an index of zero or less appends after the last sibling via
					// GetNextFolderIndex.
					if (!folder.OrderSubfoldersByName)
					{
						if (index <= 0)
						{cmd.Parameters[5].Value = GetNextFolderIndex(folderID);}
						else
						{cmd.Parameters[5].Value = index;}
					}

					cmd.ExecuteNonQuery();
					cmd.Dispose();
				
					tr.Commit();
					// Re-reading after commit returns the values as stored, rather than the partly
					// filled local object.
					return GetFolder(f.ID);
				} 
				catch
				{
					tr.Rollback();
					throw;
				}
			}
			finally 
			{
				CloseConnection(conn);
			}
		}

		/// <summary>
		/// Creates a document, then writes the supplied bytes into its default item in Edit mode.
		/// The document is re-read so the result reflects that text.
		/// </summary>
		internal DocInfo AddDefaultVariableDoc(int folderID, int projectID, String docName, DocumentType documentType, byte[] data)
		{
			DocInfo info = AddDoc(folderID, projectID, docName, documentType);
			
			UpdateDocumentText(info.DefaultDocItemID, data, OutputType.Edit);
			
			return GetDocumentWithDefaultItem(info.ID);
		}
		
		/// <summary>
		/// A docIndex of -1 means append rather than insert at a position.
		/// </summary>
		internal DocInfo AddDoc(int folderID, int projectID, String docName, DocumentType documentType)
		{
			return AddDoc(folderID, projectID, docName, documentType, -1);
		}

		internal DocInfo AddDoc(int folderID, int projectID, String docName, DocumentType documentType, int docIndex)
		{
			// An empty uniqueRef is passed on to the default item created in the full overload.
			return AddDoc(folderID, projectID, docName, documentType, "", docIndex);
		}

		/// <summary>
		/// Before opening a connection, this checks the project's document limit, the name text,
		/// duplicate names in the folder, and that the folder belongs to the project.
		/// </summary>
		internal DocInfo AddDoc(int folderID, int projectID, String docName, DocumentType documentType, String uniqueRef, int docIndex)
		{
			int projID = projectID;
			bool docCheck = true;
			ValidateDocLimit(projID, docCheck);		
			ValidateText(docName, true);
						
			ValidateDupe(folderID, docName);

			CheckFolderInProject(folderID, projectID);
			
			FbConnection conn = OpenConnection();
			try 
			{
				DocInfo info = new DocInfo();

				info.Name = docName;
				info.ParentFolderID = folderID;
				info.ProjectID = projectID;
				info.DocumentType = documentType;
				
				FolderInfo folder = GetFolder(folderID);
				// Only HTML and ManagedDoc documents take part in manual ordering; other types
				// neither shift siblings nor receive an index.
				if (!folder.OrderFilesByName && docIndex > 0 && (documentType == DocumentType.HTML || documentType == DocumentType.ManagedDoc))
				{					
					String sql = @"UPDATE DOC SET INDEXVALUE = INDEXVALUE + 1 WHERE FOLDER = @AID AND INDEXVALUE >= "+docIndex.ToString();
					this.ExecuteNonQuery(sql, folderID);
				}
				
				FbTransaction tr = conn.BeginTransaction();
				try 
				{
					info.ID = this.GenID(@"DOC", tr);
					info.UniqueRef = info.ID.ToString();
					// The ID is left-padded with zeros to seven digits before the prefix and
					// suffix are added. For example, ID 42 becomes "0000042". IDs of seven or more
					// digits are used unchanged.
					while (info.UniqueRef.Length < 7)
					{
						info.UniqueRef = "0" + info.UniqueRef;
					}
					info.UniqueRef = UniqueRefPrefix + info.UniqueRef + UniqueRefSuffix;

					FbCommand cmd = new FbCommand(@"INSERT INTO DOC(DOC_ID, NAME, FOLDER, UNIQUEREF, PROJECT, INDEXVALUE, INCLUDEINRSSFEED, DOCUMENT_TYPE, DEFAULTLANGUAGE) VALUES (@AID, @ANAME, @AFOLDER, @AUNIQUEREF, @APROJECT, @AINDEX, @ARSS, @ADOCTYPE, @ADEFAULTLANGUAGE)", conn, tr);
					cmd.Parameters.Add("@AID", FbDbType.Integer);
					cmd.Parameters.Add("@ANAME", FbDbType.VarChar);
					cmd.Parameters.Add("@AFOLDER", FbDbType.Integer);						
					cmd.Parameters.Add("@AUNIQUEREF", FbDbType.Char);
					cmd.Parameters.Add("@APROJECT", FbDbType.Integer);
					cmd.Parameters.Add("@AINDEX", FbDbType.Integer);
					cmd.Parameters.Add("@ARSS", FbDbType.Char);
					cmd.Parameters.Add("@ADOCTYPE", FbDbType.Integer);
					cmd.Parameters.Add("@ADEFAULTLANGUAGE", FbDbType.Integer);
					cmd.Parameters[0].Value = info.ID;
					cmd.Parameters[1].Value = info.Name;
					cmd.Parameters[2].Value = info.ParentFolderID;

					cmd.Parameters[3].Value = info.UniqueRef;

					cmd.Parameters[4].Value = info.ProjectID;
					
					if (!folder.OrderFilesByName && (documentType == DocumentType.HTML || documentType == DocumentType.ManagedDoc))
					{
						if (docIndex <= 0)
						{
							cmd.Parameters[5].Value = GetNextDocIndex(folderID);	
						}
						else
						{
							cmd.Parameters[5].Value = docIndex;	
						}
					}
					// The RSS flag is set only for HTML documents whose lower-cased name is
					// neither "index" nor "default". All other documents get false.
					if (info.DocumentType == DocumentType.HTML && (info.Name.ToLower() != "index") && (info.Name.ToLower() != "default")) { cmd.Parameters[6].Value = Convert(true); } else { cmd.Parameters[6].Value = Convert(false); }
					cmd.Parameters[7].Value = DocumentTypeToCode(documentType);

					cmd.Parameters[8].Value = folder.DefaultLanguage;
					int a=cmd.ExecuteNonQuery();
					cmd.Dispose();
				
					tr.Commit();
				} 
				catch
				{
					tr.Rollback();
					throw;
				}

				// The default item is created after the commit, in the project's default language,
				// and receives the uniqueRef argument. Its ID is stored so
				// GetDocumentWithDefaultItem can return it.
				DocItemInfo item = AddDocItem(info.ID, projectID, GetProjectInfo(projectID).DefaultLanguage, uniqueRef);
				info.DefaultDocItemID = item.ID;
				if (documentType == DocumentType.HTML || documentType == DocumentType.ManagedDoc)
				{
					int templateID = GetFolderInheritedTemplate(folderID);
					// A template ID of zero or less means no template is inherited, so none is
					// set.
					if (templateID > 0)
					{
						SetDocTemplateID(info.ID, templateID);
					}
				}
				return GetDocumentWithDefaultItem(info.ID);
			}
			finally 
			{
				CloseConnection(conn);
			}
		}

		/// <summary>
		/// Walks the folder tree depth-first from Folder. For each document of a relinkable type,
		/// every item's text is regenerated in Relink mode. Other document types are skipped. The
		/// method then recurses into each subfolder, so recursion depth equals folder nesting
		/// depth.
		/// </summary>
		internal void RelinkDoc(int ProjectID, int Folder)
		{
			IdNameDS ds = GetFolderDocs(Folder);
			DocInfo i;
			foreach (DataRow r in ds.List) // loop through all docs in folder
			{
				i = GetDocumentWithDefaultItem(int.Parse(r["ID"].ToString()));

				switch (i.DocumentType)
				{
					case DocumentType.HTML:
					case DocumentType.Template:
					case DocumentType.Variable:
					case DocumentType.ManagedDoc:
						foreach(DataRow r1 in GetDocActions(i.ID).List) // loop through all docitems in doc
						{
							OutputType o = OutputType.Relink;
							int docitemID = int.Parse(r1["DOCITEM_ID"].ToString());
							UpdateDocumentText(docitemID, GetData(docitemID, ProjectID, o), o);
						}
						break;
				}
			}	
			IdNameDS ds2 = GetSubfolders(Folder);			
			foreach(DataRow r in ds2.List)
			{				
				RelinkDoc(ProjectID, int.Parse(r["ID"].ToString()));				
			}
		}

		/// <summary>
		/// Relinks the project held in status.Project. Because the finally block sets Status to 1,
		/// the job is marked finished even when it throws.
		/// </summary>
		internal void RelinkProject()
		{
			status.Status = 0;
			try
			{
				RelinkProject(status.Project);
			}
			finally
			{
				// mark the task as completed
				status.Status = 1;
			}
		}

		/// <summary>
		/// Save(false) saves the project; ExportToMasterDB below runs the same routine with true.
		/// </summary>
		internal void SaveProject() 
		{
			status.Status = 0;
			try
			{
				Save(false);			
			}
			finally
			{
				// mark the task as completed
				status.Status = 1;
			}
		}

		internal void ExportToMasterDB() 
		{
			status.Status = 0;
			try
			{
				Save(true);			
			}
			finally
			{
				// mark the task as completed
				status.Status = 1;
			}
		}

		internal void preppdf()
		{
			status.Status = 0;
			try
			{
				MULTIPDF(status.Project);
			}
			finally
			{
				// mark the task as completed
				status.Status = 1;
			}
		}

		/// <summary>
		/// After the variables are deleted, relinking from the project's root folder regenerates
		/// every document's text.
		/// </summary>
		internal void removeVariables()
		{
			status.Status = 0;
			try
			{
				DeleteVariables(status.Project);
				RelinkDoc(status.Project, GetProjectInfo(status.Project).RootFolderID);
			}
			finally
			{
				// mark the task as completed
				status.Status = 1;
			}
		}

		/// <summary>
		/// Handles the single temp or variable item returned for the project. The item is deleted
		/// first. A template document also loses its template usages. For a variable document, its
		/// parent folder is relinked before the document itself is deleted.
		/// </summary>
		internal void DeleteAllTempAndVariables() 
		{
			status.Status = 0;
			try
			{
				DocItemInfo item = GetTempOrVariableDocItem(status.Project);
				DocInfo di = GetDocumentWithDefaultItem(item.Doc_ID);
				DeleteDocItem(item.ID);
				if (di.DocumentType == DocumentType.Template)
				{
					DeleteTemplateUsage(di.ID);
				}
				if (di.DocumentType == DocumentType.Variable || di.DocumentType == DocumentType.TextVariable)
				{
					int folder= di.ParentFolderID;
					bool recing = true;
					RelinkDoc(status.Project, folder);
				}
				DeleteDocChecked(di.ID);
			}
			finally
			{
				// mark the task as completed
				status.Status = 1;
			}
		}

		internal int CopyItem(int sourceID, int targetID)
		{
			// Copies with an empty unique reference and returns only the new document's ID.
			return CopyDocument(sourceID, targetID, "").ID;
		}

		/// <summary>
		/// A hash of -1 asks about the running flag: 0 while running, 1 otherwise. Any other value
		/// is matched against the hash codes of entries in threadList, and the matching entry's
		/// Status is returned. The result is -1 when nothing matches.
		/// </summary>
		internal int GetThreadStatus(int hash)
		{                       
			if (hash == -1)
			{
				if (running)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}					          
			for(int i=0; i<threadList.Count; i++)
			{							
				if (threadList[i].GetHashCode() != hash) 
					continue;                        
				return ((AsyncActionStatus)threadList[i]).Status;					
			}   
			return -1;  // failed
		}

		
		/// <summary>
		/// Unlike RelinkDoc, this reads every item of the project in a single joined query. It
		/// relinks each item of a matching type while the reader is still open. StartTransaction
		/// runs before the connection is opened.
		/// </summary>
		internal void RelinkProject(int ProjectID)
		{			
			StartTransaction(ProjectID);	
			FbConnection conn = OpenConnection();
			try
			{
				FbTransaction tr = conn.BeginTransaction();
				try
				{
					FbCommand cmd = new FbCommand("SELECT DOCITEM_ID, DOCUMENT_TYPE FROM DOC, DOCITEM WHERE DOC.DOC_ID=DOCITEM.DOC_ID AND PROJECT = "+ProjectID, conn, tr);
					FbDataReader reader = cmd.ExecuteReader();
					try
					{

						while (reader.Read())
						{
							switch((DBDocumentType)reader.GetInt32(1))
							{
								// These database codes cover the same four types that RelinkDoc
								// treats as relinkable.
								case DBDocumentType.HTML: case DBDocumentType.Template: case DBDocumentType.Variable: case DBDocumentType.Managed:
									int docitemID = reader.GetInt32(0);
									UpdateDocumentText(docitemID, GetData(docitemID, ProjectID, OutputType.Relink), OutputType.Relink);
									break;
							}
						}
					}
					finally
					{
						reader.Close();
						cmd.Dispose();
					}
					tr.Commit(); 
				}
				catch
				{
					tr.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(conn);				
			}
		}

		/// <summary>
		/// Stores the flag as 1 or 0 for the given folder.
		/// </summary>
		internal void SetIncludeFolderInFeed(int ID, bool theBool)
		{
			if (theBool)
			{
				ExecuteNonQuery(String.Intern(@"UPDATE FOLDER SET INCLUDEINRSSFEED = 1 WHERE FOLDER_ID = @AID"), ID);
			}
			else
			{
				ExecuteNonQuery(String.Intern(@"UPDATE FOLDER SET INCLUDEINRSSFEED = 0 WHERE FOLDER_ID = @AID"), ID);
			}
		}

		/// <summary>
		/// Repoints every document in the project from the old template to the new one. When
		/// bitFolder is true, folder default templates that pointed to the old template are moved
		/// as well.
		/// </summary>
		internal void SetDefaultTemplate(int ProjID, int OldTemplateID, int NewTemplateID , bool bitFolder)
		{
			ExecuteNonQuery(@"UPDATE DOC SET TEMPLATE_ID = "+NewTemplateID+@" WHERE TEMPLATE_ID = "+OldTemplateID+@" AND PROJECT = "+ProjID);
			if (bitFolder)
			{
				ExecuteNonQuery(@"UPDATE FOLDER SET DEFAULT_TEMPLATE = "+NewTemplateID+@" WHERE DEFAULT_TEMPLATE = "+OldTemplateID+@" AND PROJECT = "+ProjID);
			}
		}
		#endregion
	}
}
