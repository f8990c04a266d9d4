/*
 * Reads and updates deploy-related document state in the DOC table, then starts deploy runs and
 * reports their progress. The ALWAYSDEPLOY flag is worked out by scanning each document's default
 * item text for iterator and navigation markers. The flag then spreads through templates, folders
 * and parent folders by recursive calls. StartDeploy builds a deploy context, stores it in
 * currentDeploy and in startedDeploys, starts an engine chosen by output type and returns a
 * handle. GetDeployStatus uses that handle to find the run and drain the files and errors it has
 * collected so far.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;
using System.Xml;
using System.IO;
using System.Runtime.Remoting.Services;
using System.Web.Mail;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio.DBCheck;
using Torrerix.IntraWeb.Studio.DB.Logic;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.BZip2;
using Solbevio.Sockets;


namespace Torrerix.IntraWeb.Studio.WebService
{
	internal partial class WDMBase
	{
		//
		// Deploy Engine Functions
		//

		internal void SetDefaultDocItemAllSessionsDB(
			int DocItemID,
			int ID
			)
		{
			// Runs the update in its own transaction; any failure rolls back and rethrows, and the
			// finally block closes the connection on every path.
			FbConnection Conn = this.OpenConnection();
			
			try
			{
				FbTransaction Tran = Conn.BeginTransaction();
			
				try
				{
					string cmdText = string.Intern("UPDATE DOC SET DEFAULTDOCITEM_ID = @DITD WHERE DOC_ID = @AID ");

					FbCommand cmdObj = new FbCommand(cmdText, Conn, Tran);
				
					cmdObj.Parameters.Add(string.Intern("@AID"), FbDbType.Integer);
					cmdObj.Parameters.Add(string.Intern("@DITD"), FbDbType.Integer);
				
					// Parameters are set by index in the order they were added, so index 0 is @AID
					// (the document) and index 1 is @DITD (the new default item).
					cmdObj.Parameters[0].Value = ID;
					cmdObj.Parameters[1].Value = DocItemID;
				
					cmdObj.ExecuteNonQuery();
				
					cmdObj.Dispose();
				
					Tran.Commit();
				}
				catch
				{
					Tran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(Conn);
			}
		}

		internal UserInfo GetLoginInfo(
			string Username,
			string Password
			)
		{
			AZP.Check();

			UserInfo info = new UserInfo();

			info.ID = 1;
			info.Username = string.Intern("");
			info.IsRepositoryAdmin = true;
			info.CannotChangePassword = false;

			return info;
		}
		 
		internal int Login(
			string Username,
			string Password
			)
		{
			// A null result maps to -1, which marks a failed login; otherwise the user's ID is
			// returned.
			UserInfo info = GetLoginInfo(Username,Password);

			if(info == null)
				return -1;
		
			return info.ID;
		}

		internal void Logout()
		{
			CleanIdleSessions();
		}

		internal virtual void ThreadLogout(int AID)
		{
		}

		internal bool CodeHasDeployTranslatedFunctions(
			int DocID
			)
		{
			// Each row's first column is read as a document ID, and that document's default item
			// text is searched after RecursivelyRemoveCode has stripped it. Only text outside that
			// code is checked. The method returns true at the first row holding any of the four
			// markers, and false when no row matches or there are no rows.
			IdNameDS ds = RoomIndex_GetIndexTemplateRooms(DocID);

			foreach(DataRow R in ds.List.Rows)
			{
				string text = ByteArrayToString(GetDocumentPriorData(GetDocumentWithDefaultItem((int)R[0]).DefaultDocItemID));

				text = RecursivelyRemoveCode(text);

				if(
					(text.IndexOf("{%ITERATOR") > -1) ||
					(text.IndexOf("{%NEXT") > -1) ||
					(text.IndexOf("{%PREVIOUS") > -1) ||
					(text.IndexOf("{%URL.PREVIOUS") > -1)
					)
					return true;
			}

			return false;
		}

		internal bool IsManagedFolder(int DocID)
		{

			// Counts documents of type 5 flagged ALWAYSDEPLOY='T' that sit directly in the folder.
			string sql = "SELECT COUNT(*) FROM DOC WHERE " +
				"ALWAYSDEPLOY = 'T' AND " + 
				"DOCUMENT_TYPE = 5 AND " +
				"FOLDER = " + DocID;

			while( true )
			{
				int rc = this.ExecuteQuery(sql);

				if(rc > 0)
				{
					return true;
				}

				// With no match here, the check moves up one level through recursion. For example,
				// folder 12 with parent 4, whose parent is 0, checks 12, then 4, then returns
				// false.
				FolderInfo info = GetFolder(DocID);

				if(info.ParentFolderID > 0)
				{
					return IsManagedFolder(info.ParentFolderID);
				}
				else
				{
					return false;
				}
			}
		}

		internal void MarkManagedFolderDepDocs(int FolderID)
		{
			// Flags only types 1 and 6 in this folder, then recurses depth-first so every nested
			// subfolder gets the same update.
			this.ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY='T' WHERE FOLDER = @AID AND ( DOCUMENT_TYPE=1 OR DOCUMENT_TYPE=6 ) ",FolderID);
		
			IdNameDS folders = GetSubfolders(FolderID);
		
			foreach (IdNameDS.ListRow folder in folders.List)
			{
				MarkManagedFolderDepDocs(folder.ID);
			}
		}
		
		internal void SetManagedFolderDocsToDeploy(
			int ID
			)
		{
			// Re-evaluates each Document or ManagedDoc in this folder, then does the same for
			// every subfolder.
			IdNameDS files = GetFolderDocs(ID);
						
			foreach (IdNameDS.ListRow file in files.List)
			{
				DocInfo fileInfo = GetDocumentWithDefaultItem(file.ID);
							
				if (fileInfo.DocumentType == DocumentType.Document
					|| fileInfo.DocumentType == DocumentType.ManagedDoc)
				{
					SetIfManagedDocToDeploy(fileInfo);
				}
			}

			IdNameDS folders = GetSubfolders(ID);

			foreach (IdNameDS.ListRow folder in folders.List)
			{
				SetManagedFolderDocsToDeploy(folder.ID);
			}
		}

		internal void SetIfManagedDocToDeploy(
			DocInfo folder
			)
		{
			DocumentType folderType = folder.DocumentType;

			// Only Document, ManagedDoc, Template and Variable are handled; any other type leaves
			// the database unchanged.
			if ( ( folderType == DocumentType.Document ) 
				|| ( folder.DocumentType == DocumentType.ManagedDoc ) 
				|| ( folder.DocumentType == DocumentType.Template )
				|| (folder.DocumentType == DocumentType.Variable)
				)
			{
				// The document's own default item text decides first. A match sets its flag, and
				// for a template every document using that template is flagged too. For a
				// variable, the documents in its parent folder tree are flagged.
				bool hasDefDocItem = CodeHasDeployTranslatedFunctions(folder.ID);
				
				if (hasDefDocItem)
				{
					ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY = 'T' WHERE DOC_ID = @AID", folder.ID);

					if (folder.DocumentType == DocumentType.Template)
					{
						ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY = 'T' WHERE TEMPLATE_ID = @AID", folder.ID);
					}
					
					if (folder.DocumentType == DocumentType.Variable)
					{
						MarkManagedFolderDepDocs(folder.ParentFolderID);
					}
					
					return;
				}
				else
				{
					// A template without markers is reset to 'F' and returns at once, without
					// checking its own template or folder.
					if (folder.DocumentType == DocumentType.Template)
					{
						//reset template alwaysdeploys
						ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY = 'F' WHERE DOC_ID = @AID", folder.ID);
						return;
					}
				}

				bool deploy = false;

				// Otherwise the flag is taken from the document's template, if it has one. A
				// Document whose template has no markers falls back to whether an ancestor folder
				// is managed.
				if (folder.Template > 0)
				{
					deploy = CodeHasDeployTranslatedFunctions(folder.Template);
				}

				if (!deploy 
					&& ( ( folder.DocumentType == DocumentType.Document ) || ( folder.DocumentType == DocumentType.File ) ))
				{
					deploy = IsManagedFolder(folder.ParentFolderID);
				}

				if (deploy)
				{
					ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY = 'T' WHERE DOC_ID = @AID", folder.ID);
				}
				else
				{
					ExecuteNonQuery("UPDATE DOC SET ALWAYSDEPLOY = 'F' WHERE DOC_ID = @AID", folder.ID);
				}

				// A variable that no longer needs deploying makes its parent folder's documents be
				// evaluated again, since they may have been flagged because of it.
				if (!deploy && folder.DocumentType == DocumentType.Variable)
				{
					int parentFolder = 0;
					parentFolder = folder.ParentFolderID;
					SetManagedFolderDocsToDeploy(parentFolder);
				}
			}
		}
		 
		internal string CreateEvalLink(
			int DocID, 
			int DocItemID
			)
		{
			// Builds an HTML comment naming the document, item, product and version, with the
			// current time in RFC1123 ("r") format. The first branch adds the serial number, the
			// second labels the output as an expired evaluation, and the third labels it as an
			// evaluation.
			bool IWPRODUCT = AZP.iwp_product();
 
			if ( IWPRODUCT )
			{
				return string.Format(
					"<!-- DocID {0} - DocItemID {1} - SerialNo {2} - Generated by IWS {3} {4} at {5} - http://www.vendor.example/iws/ -->",
					DocID,
					DocItemID,
					AZP.SerialNo,
					AZP.Product.ToString(),
					GetVersionString(),
					DateTime.Now.ToString("r")
					);
			}
			else if ( AZP.iws_eval() )
			{
				return string.Format(
					"<!-- DocID {0} - DocItemID {1} - Evaluation - EXPIRED - Generated by IWS {2} {3} at {4} - http://www.vendor.example/iws/ -->",
					DocID,
					DocItemID,
					AZP.Product.ToString(),
					GetVersionString(),
					DateTime.Now.ToString("r")
					);
			}
			else
			{
				return string.Format(
					"<!-- DocID {0} - DocItemID {1} - Evaluation - Generated by IWS {2} {3} at {4} - http://www.vendor.example/iws/ -->",
					DocID,
					DocItemID,
					AZP.Product.ToString(),
					GetVersionString(),
					DateTime.Now.ToString("r")
					);
			}
		}

		internal System.IO.Stream DeployRoomRSS(
			FolderInfo info
			)
		{

			System.Xml.XmlDocument doc = new XmlDocument();

			XmlElement elRSS;
			XmlElement elChannel;
			XmlElement elChannelItem;
			XmlElement el;

			string baseUrl;

			while( true )
			{
				// The channel link is the deployment start URL followed by the folder's path, and
				// each item link adds that document's mapped path.
				baseUrl = Context.Deploy.StartUrl;
				break;
			}

			string fileName;

			fileName = baseUrl  + GetDocPath(info.ID);

			elRSS = doc.CreateElement("rss");
			elRSS.SetAttribute("version","2.0");
			
			elRSS.SetAttribute("xmlns:dc","http://purl.org/dc/elements/1.1/");

			elChannel = doc.CreateElement("channel");

			el = doc.CreateElement("title");
			el.InnerText = info.Title;

			elChannel.AppendChild(el);

			el = doc.CreateElement("link");
			el.InnerText = fileName;

			elChannel.AppendChild(el);

			el = doc.CreateElement("description");
			el.InnerText = info.RSSDescription;

			elChannel.AppendChild(el);

			el = doc.CreateElement("generator");
			el.InnerText = "IntraWeb Studio http://www.dornetia.com";

			elChannel.AppendChild(el);

			el = doc.CreateElement("pubDate");
			el.InnerText = (DateTime.Now).ToString("r");

			elChannel.AppendChild(el);

			int startAt;
			
			ProjectTreeDS.DocumentDataTable docTable = this.ProjectTree_GetInfoByIDFull(info.ID,-1,true,true).Document;

			// Limits the feed to the last RSSNumberOfDocs rows. With 10 rows and a limit of 3,
			// startAt is 7 and rows 7 to 9 become items. A limit of 0 or less, or one at least the
			// row count, includes all rows.
			if (info.RSSNumberOfDocs > 0 && docTable.Count > info.RSSNumberOfDocs)
			{
				startAt = docTable.Count - info.RSSNumberOfDocs;
			}
			else
			{
				startAt = 0;
			}

			for (int I2 =startAt; I2 < docTable.Count ; I2++)
			{
				ProjectTreeDS.DocumentRow documentRow = docTable[I2];

				DocItemInfo di = GetDocItem(documentRow.DefaultDocItemID);

				DocInfo doci = GetDocumentWithDefaultItem(documentRow.DocumentID);

				elChannelItem = doc.CreateElement("item");

				el = doc.CreateElement("title");

				// An empty item title falls back to the document name.
				if (di.Title != "")
					el.InnerText = di.Title;
				else
					el.InnerText = doci.Name;

				elChannelItem.AppendChild(el);
				el = doc.CreateElement("link");

				el.InnerText = fileName + JintMapping(doci, Context.Deploy.OutputType, OutputType.Deploy);

				elChannelItem.AppendChild(el);

				el = doc.CreateElement("description");

				el.InnerText = di.ShortDescription;

				elChannelItem.AppendChild(el);

				el = doc.CreateElement("pubDate");

				el.InnerText = (di.Modified).ToString("r");

				elChannelItem.AppendChild(el);

				elChannel.AppendChild(elChannelItem);
			}

			elRSS.AppendChild(elChannel);

			doc.AppendChild(elRSS);

			MemoryStream s = new MemoryStream();

			// After Save the stream's position is past the written XML, so a reader must rewind it
			// before reading.
			doc.Save(s);

			return s;
		}

		internal DeployStatusInternal Context
		{
			get
			{
				// Valid only after StartDeploy has assigned currentDeploy; any earlier access
				// throws.
				if (currentDeploy == null)
					throw new Exception("DeployContext not assigned");
			
				return currentDeploy;
			}
		}
              
		internal void SetDefaultDocItem(
			int DocItemID,
			int ID
			)
		{
		}

		
		internal int DeployRooms(
			DeployFTPInfo info
			)
		{
			return -1;
		}

		internal int StartDeploy(
			int ProjectID,
			int DeploymentID,
			bool OnlyModified
			)
		{
			if (OnlyModified)
				return StartDeploy(ProjectID, DeploymentID, FileTypesToDeploy.OnlyModified);

			return StartDeploy(ProjectID, DeploymentID, FileTypesToDeploy.All);
		}

		internal int StartDeploy(
			int ProjectID,
			int DeploymentID,
			FileTypesToDeploy FileTypesToDeploy
			)
		{
			// The deployment must belong to the given project, or the run is refused before any
			// context is created.
			ValidateDeployment(ProjectID);
			
			if(GetDeployInfo(DeploymentID).ProjectID != ProjectID)
				throw new Exception("You can't deploy this project to that deployment location.");

			// Replaces any previous currentDeploy, so Context always refers to the most recently
			// started run.
			currentDeploy = new DeployStatusInternal(this,ProjectID,DeploymentID);

			Context.TypesToDeploy = FileTypesToDeploy;

			Context.DeployStatus.CurrentStage = DeployStages.Preparing;

			Context.DeployStatus.Result = DeployResult.InProgess;

			switch (Context.Deploy.OutputType)
			{
				case DeployOutputType.DynamicDotNetIWP:
					Context.DeployEngine = new DeployEngineIWP(this,ProjectID,DeploymentID,currentDeploy);
					break;
                  
				case DeployOutputType.DynamicASP:
					Context.DeployEngine = new DeployEngineASP(this,ProjectID,DeploymentID,currentDeploy);
					break;
                  
				case DeployOutputType.DynamicPHP:
					Context.DeployEngine = new DeployEnginePHP(this,ProjectID,DeploymentID,currentDeploy);
					break;

				case DeployOutputType.DynamicDotNetASPX:
					Context.DeployEngine = new DeployEngineASPX(this,ProjectID,DeploymentID,currentDeploy);
					break;

				case DeployOutputType.Static:
					Context.DeployEngine = new DeployEngineHTML(this,ProjectID,DeploymentID,currentDeploy);
					break;

				default:
					break;
			}
                
			Context.DeployEngine.Start();
			
			startedDeploys.Add(currentDeploy);
			
			// The context's hash code is the handle that GetDeployStatus and CancelDeploy later
			// match against startedDeploys.
			return currentDeploy.GetHashCode();
		}

		internal TestDeployStatus StartTestMode(
			int ProjectID
			)
		{
			return null;
		}
		 
		internal void StopTestMode(
			int ID
			)
		{
			StartTestMode(ID).Cancel = true;
		}
 
		internal void CancelDeploy(
			int AID
			)
		{
			// Cancellation only sets a flag on the run's status.
			GetDeployStatus(AID).Cancel = true;
		}

		internal DeployStatus GetDeployStatus(
			int AID
			)
		{
			DeployStatusInternal ctx = null;
			
			// Linear search for the context whose hash code equals the handle; an unknown handle
			// returns null.
			for(int i = 0; i < startedDeploys.Count; i++)
			{
				if( ((DeployStatusInternal)startedDeploys[i]).GetHashCode() == AID )
				{
					ctx = (DeployStatusInternal)startedDeploys[i];
					break;
				}
			}

			if (ctx!=null)
			{

				ctx.DeployStatus.DeployedFiles = null;

				if (ctx.DeployedFiles != null)
				{
					// Copying and clearing under the list's SyncRoot means each call returns only
					// the files and errors added since the previous call. Any other code that
					// locks the same SyncRoot cannot interleave with this step.
					lock(ctx.DeployedFiles.SyncRoot)
					{
						ctx.DeployStatus.DeployedFiles = (string[])ctx.DeployedFiles.ToArray(typeof(string));
						ctx.DeployedFiles.Clear();
					}
				}
				
				ArrayList AL;
				
				AL = ctx.DeployedErrors;
				
				if (AL!=null)
				{
					lock(ctx.DeployedErrors.SyncRoot)
					{
						ctx.DeployStatus.Errors = (string[])ctx.DeployedErrors.ToArray(typeof(string));
						ctx.DeployedErrors.Clear();
					}
				}

				return ctx.DeployStatus;

			}
			else
			{
				return null;
			}
		}
		 
		internal void AssignIndexValues(
			int FolderID,
			int[] IDs
			)
		{
			FbConnection Conn = this.OpenConnection();
			try
			{
				FbTransaction Tran = Conn.BeginTransaction();
			
				try
				{
			
					// All index values in the folder are cleared first, so documents not listed in
					// IDs end up NULL, and an empty array clears them all.
					string cmdText = "UPDATE DOC SET INDEXVALUE=NULL WHERE FOLDER = @AID";
			
					FbCommand cmdObj = new FbCommand(cmdText, Conn, Tran);

					cmdObj.Parameters.Add(string.Intern("@AID"), FbDbType.Integer);
					cmdObj.Parameters[0].Value = FolderID;

					cmdObj.ExecuteNonQuery();

					cmdObj.Dispose();
				
					cmdObj = new FbCommand("UPDATE DOC SET INDEXVALUE=@AVALUE WHERE DOC_ID = @AID", Conn, Tran);
					
					cmdObj.Parameters.Add("@AVALUE", FbDbType.Integer);
					cmdObj.Parameters.Add(string.Intern("@AID"), FbDbType.Integer);

					// Numbers follow array order starting at 1. IDs {42, 7, 19} get 1, 2 and 3
					// respectively.
					int index=1;
				
					for(int i=0;i<IDs.Length;i++)
					{
						int ID = IDs[i];
                  
						cmdObj.Parameters[0].Value = index;
						cmdObj.Parameters[1].Value = ID;
						cmdObj.ExecuteNonQuery();
                  
						index++;   
					}
                
					Tran.Commit();
				}
			
				catch
				{
					Tran.Rollback();
					throw;
				}
			
			}
			finally
			{
				CloseConnection(Conn);
			}

			// Runs only after a successful commit and outside the connection; a failure above
			// rethrows before reaching it.
			Folder_UpdateModified(FolderID,true);
		} 

	}
}
