/*
 * Fills the typed dataset this class inherits with folders, documents, document items, languages
 * and deployment locations read from the database, and writes a folder's RSS settings back. Flag
 * columns hold strings such as "T", "F" or "1", and the code turns them into booleans as it copies
 * each row field by field. Document queries run twice: once with their last argument false, then
 * again with it true, and rows from the second run are always marked ShouldBeDeployed. For each
 * document, the item in a chosen default language is read first to set DefaultDocItemID, and then
 * every item of that document is added. The public load methods open a Transaction and commit only
 * after all reads succeed.
 */
using System;
using ADOPlus;
using ADOPlusGen;

namespace Torrerix.IntraWeb.Studio.DB.Logic {
	/// <summary>
	/// The Folder, Document, DocumentItem, Language and DeploymentLocation tables come from the
	/// base dataset. The methods here only append rows to them and never clear them first, so every
	/// call adds to what earlier calls loaded.
	/// </summary>
	public class ProjectTree : ProjectTreeDS  {
		public ProjectTree() {
		
		}

    /// <summary>
    /// Reads the folder row by key, overwrites its three RSS columns and writes it back. Commit
    /// comes last, so if RowByKey or Update throws, the transaction is left without a commit.
    /// </summary>
    public static void UpdateRSS( DBConnection aDB, int AFolderID , bool ARSSDeploy, string ADescription, int ADocsToDeploy ) {
      using (Transaction trans = new Transaction(aDB))
      {
        using (FOLDERTbl row = new FOLDERTbl(aDB))
        {
          FOLDERBase.Row rowData = FOLDERBase.RowByKey(aDB, AFolderID);

          rowData.RSSDESCRIPTION = ADescription;
          rowData.RSSNUMBEROFDOCSTOSHOW = ADocsToDeploy;
          rowData.FOLDER_ID = AFolderID;
          // Stored as "T"/"F". Load reads it back with an exact "T" comparison, so any other
          // stored value shows as not published.
          if( ARSSDeploy ) {
            rowData.RSSDEPLOY = "T";
          } else {
            rowData.RSSDEPLOY = "F";
          }

          row.Update(rowData);
        }

        trans.Commit();
      }
    }

		/// <summary>
		/// Builds the whole tree of one project. Folders come first, then documents in two passes,
		/// then document items, all languages, and finally the project's deployment locations.
		/// </summary>
		public void Load(DBConnection aDB, int aProjectID, int ADeployID){
			using (Transaction trans = new Transaction(aDB)){
				PROJECTBase.Row rowProject = PROJECTBase.
							RowByKey(aDB,aProjectID);
				using (FOLDERTbl rowFolders = 
							new FOLDERTbl (aDB)){
					rowFolders.SelectProject(aProjectID);
					FOLDERBase.Row rowFolder;
					FolderRow row;
					foreach (object tmpRow in rowFolders){
						rowFolder = (FOLDERBase.Row)tmpRow;
						row = Folder.NewFolderRow();
						row.FolderID = rowFolder.FOLDER_ID;

						row.Name = rowFolder.NAME;
						// A PARENTFOLDER of 0 marks a top-level folder in the table, and the
						// dataset uses -1 for that. For example, a row with PARENTFOLDER 0 gets
						// ParentFolderID -1, and a row with 7 keeps 7.
						if(rowFolder.PARENTFOLDER == 0){
							row.ParentFolderID = -1;
						}else{
							row.ParentFolderID = rowFolder.PARENTFOLDER;
						}
						// In the dataset, -1 means the folder inherits its template. A stored
						// DEFAULT_TEMPLATE of -1 on a non-inheriting folder therefore becomes 0,
						// so it is not read as inheriting. INHERITTEMPLATE "T" gives -1, "F" with
						// -1 gives 0, and "F" with 12 gives 12. Any value other than "F" counts as
						// inheriting.
						if(rowFolder.INHERITTEMPLATE == "F"){
							if(rowFolder.DEFAULT_TEMPLATE == -1){
								row.DefaultTemplate = 0;
							}else{
								row.DefaultTemplate = rowFolder.DEFAULT_TEMPLATE;
							}
						}else{
							row.DefaultTemplate = -1;
						}
						row.Title = "";
						row.Title = rowFolder.TITLE;
						row.Index = rowFolder.INDEXVALUE;
                        row.OrderSubfoldersByName = rowFolder.ORDERSUBFOLDERSBYNAME != "F";
                        row.OrderFilesByName = rowFolder.ORDERFILESBYNAME != "F";
            // A folder that has never stored an RSS count publishes 20 documents.
            if( rowFolder.IsNull[FOLDERBase.ColIdx.RSSNUMBEROFDOCSTOSHOW] )
              row.RSSDocsToPublish = 20;
            else
                row.RSSDocsToPublish = rowFolder.RSSNUMBEROFDOCSTOSHOW;
                        row.PublishRSS = rowFolder.RSSDEPLOY == "T";
                        row.RSSStreamDescription = rowFolder.RSSDESCRIPTION;

            // A null column is treated the same as "F", so the folder is not excluded.
            if( rowFolder.IsNull[FOLDERBase.ColIdx.EXCLUDEFROMITERATOR] )
              row.ExcludeFromIterators = false;
            else
              row.ExcludeFromIterators = rowFolder.EXCLUDEFROMITERATOR == "T";

                        row.DefaultLanguage = rowFolder.DEFAULTLANGUAGE;

						Folder.AddFolderRow(row);
					}
				}
				using (DocDetailQry rowDoc = new DocDetailQry (aDB)){

					// First pass, with the final argument false. Here ShouldBeDeployed follows
					// only the document's ALWAYSDEPLOY flag.
					rowDoc.SelectProject(aProjectID,ADeployID,false);
					DocDetailBase.Row rowData;
					DocumentRow row;
					foreach (object tmpRow in rowDoc){
						rowData = (DocDetailBase.Row)tmpRow;
						row = Document.NewDocumentRow();
						row.DocumentID = rowData.DOC_ID;
						row.Name = rowData.NAME;
						row.FolderID = rowData.FOLDER;
						row.DocumentType = rowData.DOCUMENT_TYPE;
						row.Template = rowData.TEMPLATE_ID;
						row.UniqueRef = rowData.UNIQUEREF;
						row.Index = rowData.INDEXVALUE;

            if( rowData.ALWAYSDEPLOY == "T")
              row.ShouldBeDeployed = true;
            else
              row.ShouldBeDeployed = false;

            // Starts as true and is cleared only when the column is exactly "F", so a null or any
            // other value keeps the document in the feed.
            row.IncludeInRSSFeed = true;
            row.CSS = rowData.STYLESHEET;
            row.DefaultLanguage = rowData.DEFAULTLANGUAGE;
            if( rowData.INCLUDEINRSSFEED == "F" )
              row.IncludeInRSSFeed = false;

						// Here the default item ID comes straight from the query row. The other
						// loaders instead look it up with a separate item query per document.
						row.DefaultDocItemID = rowData.DOCITEM_ID;
						row.ProjectID = rowData.PROJECT;
            Document.AddDocumentRow(row);
					}

					// Second pass with the final argument true. Every row it returns is marked for
					// deployment whatever its ALWAYSDEPLOY value is.
					rowDoc.SelectProject(aProjectID,ADeployID,true);
					foreach (object tmpRow in rowDoc){
						rowData = (DocDetailBase.Row)tmpRow;
						row = Document.NewDocumentRow();
						row.DocumentID = rowData.DOC_ID;
						row.Name = rowData.NAME;
						row.FolderID = rowData.FOLDER;
						row.DocumentType = rowData.DOCUMENT_TYPE;
						row.Template = rowData.TEMPLATE_ID;
						row.UniqueRef = rowData.UNIQUEREF;
						row.Index = rowData.INDEXVALUE;

            row.ShouldBeDeployed = true;

            row.IncludeInRSSFeed = true;
            row.CSS = rowData.STYLESHEET;
            row.DefaultLanguage = rowData.DEFAULTLANGUAGE;
            if( rowData.INCLUDEINRSSFEED == "F" )
              row.IncludeInRSSFeed = false;

						row.DefaultDocItemID = rowData.DOCITEM_ID;
						row.ProjectID = rowData.PROJECT;
            Document.AddDocumentRow(row);
					}
				}
        // Loads the items of every document in the project in one query, separate from the
        // documents loaded above.
        using (DocItemDetailQry rowDocItems = new DocItemDetailQry(aDB))
				{
					rowDocItems.SelectProject(aProjectID);
					foreach (object tmpRow in rowDocItems)
					{
						DocItemDetailBase.Row rowData = (DocItemDetailBase.Row)tmpRow;
						DocumentItemRow row = DocumentItem.NewDocumentItemRow();
						row.DocumentID = rowData.DOC_ID;
						row.DocumentItemID = rowData.DOCITEM_ID;
						row.Title = rowData.TITLE;
						row.Language = rowData.LANGUAGE;
            row.InSync = rowData.ISINSYNC != "F";
						row.Modified = rowData.MODIFIED;
						row.Size = rowData.DATASIZE;
						row.LockedBy = "";
						// A translation with no LOCKEDBY but with LOCKEDBYID set is shown as
						// locked by "Admin". When both are null, LockedBy stays empty.
						if(rowData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBY]){
							if(!rowData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBYID])
								row.LockedBy = "Admin";
						}else{
							row.LockedBy = rowData.LOCKEDBY;
						}
            row.ShortSummary = rowData.SUMMARY;
						DocumentItem.AddDocumentItemRow(row);
					}                	
				}
				// No filter is applied here, so every language in the table is loaded, whichever
				// project is being loaded.
				using (LANGUAGETbl rowLanguage = new LANGUAGETbl (aDB)){
					LANGUAGEBase.Row rowData;
					LanguageRow row;
					foreach (object tmpRow in rowLanguage){
						rowData = (LANGUAGEBase.Row)tmpRow;
						row = Language.NewLanguageRow();
						row.LanguageID = rowData.LANGUAGE_ID; 
						row.Name = rowData.ENGLISHNAME; 
						row.ISOCode = rowData.ISOCODE; 
						Language.AddLanguageRow(row);
					}
				}
				// Loads the project's deployment targets. The default location is marked by the
				// string "1", not the "T"/"F" used elsewhere.
				using (DEPLOYTbl rowDeployLoc = new DEPLOYTbl (aDB)){
					DEPLOYBase.Row rowData;
					DeploymentLocationRow row;
					rowDeployLoc.SelectByProjectID(aProjectID);
					foreach (object tmpRow in rowDeployLoc){
						rowData = (DEPLOYBase.Row)tmpRow;
						row = DeploymentLocation.NewDeploymentLocationRow();
						row.DeploymentLocationID = rowData.DEPLOY_ID; 
						row.Name = rowData.DESCRIPTION; 
						row.Default = rowData.DEPLOY_DEFAULT == "1"; 
						row.ProjectID = rowData.PROJECT_ID; 
						row.RootUrl = rowData.HTTPBASE; 
						DeploymentLocation.AddDeploymentLocationRow(row);
					}
				}
				// Reached only if every query above succeeded. An exception anywhere skips the
				// commit, but rows already added to the dataset stay there.
				trans.Commit();
			}
		}
		/// <summary>
		/// Loads one document and its items inside a transaction. The document-selection rules are
		/// in LoadDocumentBase.
		/// </summary>
		public void LoadDocument(DBConnection aDB, int aDocID,
					int ADeployID){
			using (Transaction trans = new Transaction(aDB)){
				LoadDocumentBase(aDB, aDocID,ADeployID);
				trans.Commit();
			}
		}
    /// <summary>
    /// Adds the single item with the given ID. If the query returns no row, it throws code 3 before
    /// anything is added or committed.
    /// </summary>
    public void LoadDocumentItem(DBConnection aDB, int aDocItemID) {
      using (Transaction trans = new Transaction(aDB))
      {
        using (DocItemDetailQry rowDocItems = new DocItemDetailQry(aDB))
        {
          rowDocItems.SelectByKey(aDocItemID);
          DocItemDetailBase.Row data;
          data = rowDocItems.Read();
          if (null == data)
            throw new Exception("An error ( code 3) has been detected in the database.");
          DocumentItemRow row = DocumentItem.NewDocumentItemRow();
          row.DocumentID = data.DOC_ID;
          row.DocumentItemID = data.DOCITEM_ID;
          row.Title = data.TITLE;
          row.Language = data.LANGUAGE;
          row.InSync = data.ISINSYNC != "F";
          row.Modified = data.MODIFIED;
          row.Size = data.DATASIZE;
          // Same lock rule as in Load: a null LOCKEDBY with a LOCKEDBYID set gives "Admin", and
          // both null leave the value empty.
          row.LockedBy = "";
          if (data.IsNull[DocItemDetailBase.ColIdx.LOCKEDBY])
          {
            if (!data.IsNull[DocItemDetailBase.ColIdx.LOCKEDBYID])
              row.LockedBy = "Admin";
          }
          else
          {
            row.LockedBy = data.LOCKEDBY;
          }
          row.ShortSummary = data.SUMMARY;
          DocumentItem.AddDocumentItemRow(row);
        }
        trans.Commit();
      }
    }
		/// <summary>
		/// Tries the true variant of the query first. If it returns any row, those rows are loaded
		/// with deployAll set. Otherwise the false variant is loaded, and deployment depends only
		/// on ALWAYSDEPLOY.
		/// </summary>
		private void LoadDocumentBase(DBConnection aDB, int aDocID,
					int ADeployID){
			using (DOCTbl rowDoc = new DOCTbl (aDB)){
				bool deployAll = false;
				rowDoc.SelectByDocID(aDocID,ADeployID,true);
				bool data = false;
				// This loop only checks whether at least one row exists. The query is issued again
				// below before the rows are read for real.
				foreach (object tmpRow in rowDoc){
					data = true;
				}
				if(data){
					rowDoc.SelectByDocID(aDocID,ADeployID,true);
					deployAll = true;
				}else{
					deployAll = false;
					rowDoc.SelectByDocID(aDocID,ADeployID,false);
				}
				DOCBase.Row rowData;
				foreach (object tmpRow in rowDoc){
					rowData = (DOCBase.Row)tmpRow;
					DocumentRow row = Document.NewDocumentRow();
					row.DocumentID = rowData.DOC_ID;
					row.Name = rowData.NAME;
					row.FolderID = rowData.FOLDER;
					row.DocumentType = rowData.DOCUMENT_TYPE;
					row.Template = rowData.TEMPLATE_ID;
					row.UniqueRef = rowData.UNIQUEREF;
					row.Index = rowData.INDEXVALUE;
          // For example, a document found by the true query is deployed even when its ALWAYSDEPLOY
          // is "F". One found only by the false query is deployed only when ALWAYSDEPLOY is "T".
          if( rowData.ALWAYSDEPLOY == "T")
            row.ShouldBeDeployed = true;
          else
            row.ShouldBeDeployed = deployAll;
          row.IncludeInRSSFeed = true;
          row.CSS = rowData.STYLESHEET;
					row.DefaultLanguage = rowData.DEFAULTLANGUAGE;
          if( rowData.INCLUDEINRSSFEED == "F" )
              row.IncludeInRSSFeed = false;
					row.ProjectID = rowData.PROJECT;
					using (DocItemDetailQry rowDocItems = new DocItemDetailQry(aDB)){
						// Uses the document's own DEFAULTLANGUAGE, whereas LoadDocuments uses the
						// project's default language. If no item exists in that language, code 2
						// is thrown. In that case this document is not added, but rows added for
						// earlier documents stay.
						rowDocItems.SelectDocItem(rowData.DOC_ID,row.DefaultLanguage);
						DocItemDetailBase.Row defaultItem;
						defaultItem = rowDocItems.Read();
						if(null == defaultItem){
							throw new Exception("An error ( code 2) has been detected in the database.");
						}
						row.DefaultDocItemID = defaultItem.DOCITEM_ID;
						// Same query object, now selecting every item of the document, whatever
						// its language.
						rowDocItems.SelectDocItem(rowData.DOC_ID);
						foreach (object tmpItem in rowDocItems){
							DocItemDetailBase.Row docItemData = (DocItemDetailBase.Row)tmpItem;
							DocumentItemRow docitem = DocumentItem.NewDocumentItemRow();
							docitem.DocumentID = docItemData.DOC_ID;
							docitem.DocumentItemID = docItemData.DOCITEM_ID;
              docitem.InSync = docItemData.ISINSYNC != "F";
							docitem.Language = docItemData.LANGUAGE;
							docitem.LockedBy = "";
							if(docItemData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBY]){
								if(!docItemData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBYID])
									docitem.LockedBy = "Admin";
							}else{
								docitem.LockedBy = docItemData.LOCKEDBY;
							}
							docitem.Size = docItemData.DATASIZE;
							docitem.Title = docItemData.TITLE;
							docitem.Modified = docItemData.MODIFIED;
							docitem.ShortSummary = docItemData.SUMMARY;
							DocumentItem.AddDocumentItemRow(docitem);
						}
					}
					// The document row is added only after all of its items, so a failure partway
					// through leaves items with no matching document row.
					Document.AddDocumentRow(row);
				}
			}
		}
    /// <summary>
    /// Loads the documents of one folder, where aID is the folder ID. Setting AOrderByOrder
    /// switches to the ordered query and drops the second pass.
    /// </summary>
    public void Load(DBConnection aDB, int aFolderID,int ADeployID,
          bool AOrderByOrder, bool AOnlyDocsInRSS) {
      LoadDocuments(aDB,aFolderID,AOrderByOrder,false,AOnlyDocsInRSS,ADeployID);
    }

    /// <summary>
    /// Loads every document of a project, with both passes and no RSS filter.
    /// </summary>
    public void LoadAll(DBConnection aDB, int aProjectID,int ADeployID) {
      LoadDocuments(aDB,aProjectID,false,true,false,ADeployID);
    }

    /// <summary>
    /// Forwards the call with AOnlyAlwaysDeploy set to false, so no document is skipped for its
    /// ALWAYSDEPLOY value.
    /// </summary>
    private void LoadDocuments(DBConnection aDB, int aID,bool AOrderByOrder,
        bool ALoadProject,bool AOnlyDocsInRSS,int ADeployID) {
      LoadDocuments(aDB,aID,AOrderByOrder,ALoadProject,AOnlyDocsInRSS,ADeployID,false);
    }

    private void LoadDocuments(DBConnection aDB, int aID,bool AOrderByOrder,
        bool ALoadProject,bool AOnlyDocsInRSS,int ADeployID,
        bool AOnlyAlwaysDeploy) {

      // -1 means not yet read. The first row fetches its project's default language, and every
      // later row in the same pass reuses that value.
      int defaultProjectLanguage = -1;
      using (DOCTbl rows = new DOCTbl(aDB)) {
        // ALoadProject wins over AOrderByOrder. The ordered folder query takes no deploy ID and
        // has no true/false variant.
        if(ALoadProject) {
          rows.SelectProject(aID,ADeployID,false);
        } else if(AOrderByOrder) {
          rows.SelectFolderOrderByOrder(aID);
        } else {
          rows.SelectFolder(aID,ADeployID,false);
        }
        foreach (DOCBase.Row rowData in rows) {
          if(defaultProjectLanguage == -1) {
            using (PROJECTTbl proj = new PROJECTTbl(aDB)) {
              proj.SelectByKey(rowData.PROJECT);
              PROJECTBase.Row project = proj.Read();
              defaultProjectLanguage = project.DEFAULTLANGUAGE;
            }
          }

          // This filter applies only to the first pass. Rows from the second pass are never
          // skipped for ALWAYSDEPLOY.
          if( AOnlyAlwaysDeploy && rowData.ALWAYSDEPLOY != "T" )
            continue;

          // For RSS, a document must not be marked "F" and must have DOCUMENT_TYPE 1 or 6. For
          // example, a type-3 document is skipped even if it is included in the feed.
          if(AOnlyDocsInRSS) {
            if(rowData.INCLUDEINRSSFEED == "F")
              continue;
            if(rowData.DOCUMENT_TYPE != 1 && rowData.DOCUMENT_TYPE != 6)
              continue;
          }

          DocumentRow row = Document.NewDocumentRow();
          row.DocumentID = rowData.DOC_ID;
          row.Name = rowData.NAME;
          row.FolderID = rowData.FOLDER;
          row.DocumentType = rowData.DOCUMENT_TYPE;
          row.Template = rowData.TEMPLATE_ID;
          row.UniqueRef = rowData.UNIQUEREF;
          row.Index = rowData.INDEXVALUE;
          if( rowData.ALWAYSDEPLOY == "T")
            row.ShouldBeDeployed = true;
          else
            row.ShouldBeDeployed = false;
          row.IncludeInRSSFeed = true;

          row.CSS = rowData.STYLESHEET;

          row.DefaultLanguage = rowData.DEFAULTLANGUAGE;

          if (rowData.INCLUDEINRSSFEED == "F" )
            row.IncludeInRSSFeed = false;

          row.ProjectID = rowData.PROJECT;
          using (DocItemDetailQry rowDocItems = new DocItemDetailQry(aDB)) {
            DocItemDetailBase.Row data;
            // The default item is looked up in the project's default language. A document with no
            // item in that language throws code 1 and stops the whole load.
            rowDocItems.SelectDocItem(rowData.DOC_ID,defaultProjectLanguage);
            data = rowDocItems.Read();

            if (null == data) {
              throw new Exception("An error (code 1) has been detected in the database.");
            } else {
              row.DefaultDocItemID = data.DOCITEM_ID;
              rowDocItems.SelectDocItem(rowData.DOC_ID);
              foreach (object tmpRow in rowDocItems) {
                DocItemDetailBase.Row docItemData = (DocItemDetailBase.Row)tmpRow;
                DocumentItemRow docitem = DocumentItem.NewDocumentItemRow();
                docitem.DocumentID = docItemData.DOC_ID;
                docitem.DocumentItemID = docItemData.DOCITEM_ID;
                docitem.InSync = docItemData.ISINSYNC != "F";
                docitem.Language = docItemData.LANGUAGE;
                docitem.LockedBy = "";
                if (docItemData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBY]) {
                  if (!docItemData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBYID])
                    docitem.LockedBy = "Admin";
                } else {
                  docitem.LockedBy = docItemData.LOCKEDBY;
                }
                docitem.Size = docItemData.DATASIZE;
                docitem.Title = docItemData.TITLE;
                docitem.Modified = docItemData.MODIFIED;
                docitem.ShortSummary = docItemData.SUMMARY;
                DocumentItem.AddDocumentItemRow(docitem);
              }
            }
          }

          Document.AddDocumentRow(row);
        }
      }

      // The second pass runs for a project load, or for a folder load that is not ordered. Load
      // with AOrderByOrder true therefore returns only the ordered first-pass rows.
      if(ALoadProject || !AOrderByOrder) {
        // Reset so that the project language is read again from the first row of this pass.
        defaultProjectLanguage = -1;
        using (DOCTbl rows = new DOCTbl(aDB)) {
          if(ALoadProject) {
            rows.SelectProject(aID,ADeployID,true);
          } else {
            rows.SelectFolder(aID,ADeployID,true);
          }
          foreach (DOCBase.Row rowData in rows) {
            if(defaultProjectLanguage == -1) {
              using (PROJECTTbl proj = new PROJECTTbl(aDB)) {
                proj.SelectByKey(rowData.PROJECT);
                PROJECTBase.Row project = proj.Read();
                defaultProjectLanguage = project.DEFAULTLANGUAGE;
              }
            }

            if(AOnlyDocsInRSS) {
              if(rowData.INCLUDEINRSSFEED == "F")
                continue;
              if(rowData.DOCUMENT_TYPE != 1 && rowData.DOCUMENT_TYPE != 6)
                continue;
            }

            DocumentRow row = Document.NewDocumentRow();
            row.DocumentID = rowData.DOC_ID;
            row.Name = rowData.NAME;
            row.FolderID = rowData.FOLDER;
            row.DocumentType = rowData.DOCUMENT_TYPE;
            row.Template = rowData.TEMPLATE_ID;
            row.UniqueRef = rowData.UNIQUEREF;
            row.Index = rowData.INDEXVALUE;
            // Every row of the true variant is marked for deployment, whatever its ALWAYSDEPLOY
            // flag.
            row.ShouldBeDeployed = true;
            row.IncludeInRSSFeed = true;

            row.CSS = rowData.STYLESHEET;

            row.DefaultLanguage = rowData.DEFAULTLANGUAGE;

            if (rowData.INCLUDEINRSSFEED == "F" )
              row.IncludeInRSSFeed = false;

            row.ProjectID = rowData.PROJECT;
            using (DocItemDetailQry rowDocItems = new DocItemDetailQry(aDB)) {
              DocItemDetailBase.Row data;
              rowDocItems.SelectDocItem(rowData.DOC_ID,defaultProjectLanguage);
              data = rowDocItems.Read();

              if (null == data) {
                throw new Exception("An error (code 1) has been detected in the database.");
              } else {
                row.DefaultDocItemID = data.DOCITEM_ID;
                rowDocItems.SelectDocItem(rowData.DOC_ID);
                foreach (object tmpRow in rowDocItems) {
                  DocItemDetailBase.Row docItemData = (DocItemDetailBase.Row)tmpRow;
                  DocumentItemRow docitem = DocumentItem.NewDocumentItemRow();
                  docitem.DocumentID = docItemData.DOC_ID;
                  docitem.DocumentItemID = docItemData.DOCITEM_ID;
                  docitem.InSync = docItemData.ISINSYNC != "F";
                  docitem.Language = docItemData.LANGUAGE;
                  docitem.LockedBy = "";
                  if (docItemData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBY]) {
                    if (!docItemData.IsNull[DocItemDetailBase.ColIdx.LOCKEDBYID])
                      docitem.LockedBy = "Admin";
                  } else {
                    docitem.LockedBy = docItemData.LOCKEDBY;
                  }
                  docitem.Size = docItemData.DATASIZE;
                  docitem.Title = docItemData.TITLE;
                  docitem.Modified = docItemData.MODIFIED;
                  docitem.ShortSummary = docItemData.SUMMARY;
                  DocumentItem.AddDocumentItemRow(docitem);
                }
              }
            }

            Document.AddDocumentRow(row);
          }
        }
      }
    }
	}
}
