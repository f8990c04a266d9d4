/*
 * Client-side handle for one server document, identified by FPK. Reads go through GetDocInfo to
 * the project's cached project tree row, or straight to the web service. Writes call the service
 * and then Touch, which flags the ID in the project's FNeedsRefresh map. The class also creates
 * and deletes the document's items and fetches its reference and variable lists as
 * IWSStringDictionary objects.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio.WebService;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio
{
	public class ServerDoc : FileFolderServer
	{
		/// <summary>
		/// Document ID: passed to every service call and used as the key into the project tree and
		/// the refresh map.
		/// </summary>
		public int FPK;

		/// <summary>
		/// A document counts as deleted once the cached project tree has no row for its ID.
		/// </summary>
		public bool IsDeleted()
		{
			return GetDocInfo() == null;
		}

		/// <summary>
		/// Copies the cached row into a DocInfo; a null Index or CSS, or one of zero or less,
		/// becomes -1 so callers test for -1 only. Returns null when the row is missing.
		/// </summary>
		private DocInfo GetDocInfo()
		{
			ProjectTreeDS.DocumentRow doc = ServerProject.GetProjectTreeDocumentRow(FPK);

			if (doc != null)
			{
				DocInfo res = new DocInfo();
				res.ID = doc.DocumentID;

				if (!doc.IsIndexNull())
				{
					if (doc.Index > 0)
						res.Index = doc.Index;
					else
						res.Index = -1;
				}
				else
				{
					res.Index = -1;
				}

				if (!doc.IsCSSNull())
				{
					if (doc.CSS > 0)
					{
						res.CSS = doc.CSS;
					}
					else
					{
						res.CSS = -1;
					}
				}
				else
				{
					res.CSS = -1;
				}

				res.DefaultDocItemID = doc.DefaultDocItemID;
				
				res.ParentFolderID = doc.FolderID;
				res.Name = doc.Name;

				res.Template = doc.Template;

				res.DocumentType = ServerFolder.IntToDocumentType(doc.DocumentType);
				res.IncludeInRSSFeed = doc.IncludeInRSSFeed;
				res.ShouldBeDeployed = doc.ShouldBeDeployed;
				res.DefaultLanguage = doc.DefaultLanguage;

				return res;
			}

			return null;
		}

		/// <summary>
		/// With no parent given, the parent folder is looked up from the document row's folder ID,
		/// so the row must exist; a null project falls back to the parent's project.
		/// </summary>
		public ServerDoc(ServerProject AProject, ServerFolder AParent, int AFileID)
		{
			FPK = AFileID;
			FProject = AProject;

			if (AParent != null)
			{
				FParent = AParent;
			}
			else
			{
				int parentID = GetDocInfo().ParentFolderID;
				FParent = ServerLogic.GetServerFolder(parentID);
			}

			if (FProject == null)
				FProject = FParent.Project;
		}

		public ServerFolder GetParentFolder()
		{
			return FParent;
		}

		public override string GetName()
		{
			return GetDocInfo().Name;
		}

		public string GetIWSIdentifier()
		{
			// For FPK 42 this gives "{%URL.DOC.42%}".
			return "{%URL.DOC." + FPK.ToString() + "%}";
		}

		public void SetDefaultLanguage(int ALangID)
		{
			// The finally block flags the document for refresh even if the service call throws.
			try
			{
				ServerLogic.Service.SetDocumentDefaultLanguage(FPK, ALangID);
			}
			finally
			{
				Touch();
			}
		}

		public ServerDoc GetCSS()
		{
			DocInfo doc = GetDocInfo();
			// -1 means GetDocInfo found no stylesheet ID above zero.
			if (doc.CSS == -1)
				return null;

			return ServerLogic.GetServerDoc(doc.CSS);
		}

		public void SetCSS(int ACSSID)
		{
			try
			{
				ServerLogic.Service.SetDocumentCSS(FPK, ACSSID);
			}
			finally
			{
				Touch();
			}
		}

		/// <summary>
		/// The first two columns of each row in every returned table become key and value; Add
		/// throws if the same key appears twice.
		/// </summary>
		public IWSStringDictionary GetReferencedBy()
		{
			DataSet data;

			IWSStringDictionary result = new IWSStringDictionary();

			data = ServerLogic.Service.GetReferencedByHttpItems(FPK);

			foreach (DataTable table in data.Tables)
			{
				foreach (DataRow row in table.Rows)
				{
					result.Add(row[0].ToString(), row[1].ToString());
				}

			}

			return result;
		}

		public IWSStringDictionary GetReferences()
		{
			DataSet data;

			IWSStringDictionary result = new IWSStringDictionary();

			data = ServerLogic.Service.GetReferencesFromHttpItems(FPK);

			foreach (DataTable table in data.Tables)
			{
				foreach (DataRow row in table.Rows)
				{
					result.Add(row[0].ToString(), row[1].ToString());
				}

			}

			return result;
		}

		public override void Rename(string AValue)
		{
			try
			{
				ServerLogic.Service.RenameDocument(FPK, AValue);
			}
			finally
			{
				Touch();
			}
		}

		public void SetTemplate(ServerDoc ATemplate)
		{
			try
			{
				// A null template is sent to the service as -1.
				if (ATemplate != null)
				{
					ServerLogic.Service.SetTemplate(FPK, ATemplate.FPK);
				}
				else
				{
					ServerLogic.Service.SetTemplate(FPK, -1);
				}
			}
			finally
			{
				Touch();
			}
		}

		public int GetTemplateID()
		{
			return GetDocInfo().Template;
		}

		public ServerDoc GetTemplate()
		{
			int temp = GetDocInfo().Template;
			// Template IDs of zero or less mean no template.
			if (temp > 0)
				return ServerLogic.GetServerDoc(temp);

			return null;
		}

		public bool GetNeedsDeployment()
		{
			return GetDocInfo().ShouldBeDeployed;
		}

		/// <summary>
		/// The service move runs first, so if it throws, FParent stays unchanged; afterwards the
		/// document and both folders are flagged so each refreshes.
		/// </summary>
		public override void MoveTo(ServerFolder ANewParent)
		{
			ServerFolder old = FParent;

			ServerLogic.Service.MoveDocument(FPK, ANewParent.FPK);
			FParent = ANewParent;

			this.Touch();
			old.Touch();
			ANewParent.Touch();
		}

		public string GetDescription()
		{
			return ServerLogic.Service.GetDocumentDescription(FPK);
		}

		public string GetShortDescription()
		{
			return ServerLogic.Service.GetDocumentInfo(FPK).ShortDescription;
		}

		public void SetDescription(string AValue)
		{
			ServerLogic.Service.SetDocumentDescription(FPK, AValue);
			Touch();
		}

		public bool GetIncludeInRSSFeed()
		{
			// True only when the flag is set and the type is HTMLDoc or ManagedDoc.
			if (GetDocInfo().IncludeInRSSFeed)
			{
				if (GetDocInfo().DocumentType == DocumentType.HTMLDoc || GetDocInfo().DocumentType == DocumentType.ManagedDoc)
					return true;
			}

			return false;
		}

		public void SetIncludeInRSSFeed(bool AInclude)
		{
			ServerLogic.Service.SetDocumentIncludeInRSSFeed(FPK, AInclude);
			Touch();
		}

		/// <summary>
		/// Items in any language other than the project default are marked out of sync with the
		/// main item; GetSize is then called so the item's size is updated.
		/// </summary>
		public ServerDocItem AddDocItem(int ALangID)
		{
			DocItemInfo di = ServerLogic.Service.AddDocumentItem(this.FPK, FProject.FPK, ALangID);
			ServerDocItem res = ServerLogic.GetServerDocItem(this, di.ID);
			if (ALangID != this.FProject.GetDefaultLang())
				res.MarkOutSync();

			res.GetSize(); // update size
			return res;
		}

		public ServerDocItem AddDocItem()
		{
			return AddDocItem(this.FProject.GetDefaultLang());
		}

		public void MarkForDeployment()
		{
			ServerLogic.Service.MarkDocumentForDeployment(FPK);
			Touch();
		}

		/// <summary>
		/// Removes the item from both the service and the cached project tree, but never the
		/// document's default item; the document itself is not touched.
		/// </summary>
		public void DeleteDocItem(ServerDocItem ADocItem)
		{
			// we dont want to delete the main doc item
			if (ADocItem.FPK != this.GetDefaultDocItem().FPK)
			{
				ServerLogic.Service.DeleteDocumentItem(ADocItem.FPK);
				ServerProject.ProjectTreeRemoveDocItem(ADocItem.FPK);
			}
		}

		public DocumentType GetDocumentType()
		{
			return GetDocInfo().DocumentType;
		}

		public void SetDocumentType(DocumentType AType)
		{
			ServerLogic.Service.SetDocumentType(FPK, AType);
			Touch();
		}

		public int GetIndex()
		{
			// Folders sorted alphabetically have no manual order, so the index is reported as -1.
			if (FParent.GetFileOrderAlphabetical())
				return -1;

			return GetDocInfo().Index;
		}
	
		/// <summary>
		/// Keyed by document item ID with the item's language name as value, built from the cached
		/// tree instead of a service call.
		/// </summary>
		public IWSStringDictionary GetDocItemList()
		{
			IWSStringDictionary result = new IWSStringDictionary();

			// we fetch from the projecttree because it's much faster
			ProjectTreeDS.DocumentItemDataTable di = ServerProject.FProjectTree.DocumentItem;

			ProjectTreeDS.DocumentItemRow[] docs = (ProjectTreeDS.DocumentItemRow[]) di.Select("DocumentID = " + this.FPK);
			foreach(ProjectTreeDS.DocumentItemRow dirow in docs)
			{
				result[dirow.DocumentItemID] = ServerProject.GetProjectTreeLanguageRow(dirow.Language).Name;
			}

			return result;
		}

		public IWSStringDictionary GetBuildInVariables()
		{
			DataSet data;
			IWSStringDictionary result = new IWSStringDictionary();

			data = ServerLogic.Service.GetVariablesBuildin();

			foreach (DataTable table in data.Tables)
			{
				foreach (DataRow row in table.Rows)
				{
					// Indexer assignment lets a later row with the same key overwrite an earlier
					// one instead of throwing as Add would.
					result[row[0].ToString()] = row[1].ToString();
				}

			}

			return result;
		}

		public IWSStringDictionary GetPageVariables()
		{
			DataSet data;
			IWSStringDictionary result = new IWSStringDictionary();

			data = ServerLogic.Service.GetVariables(FPK);

			foreach (DataTable table in data.Tables)
			{
				foreach (DataRow row in table.Rows)
				{
					// Same overwrite rule as for the built-in variables, applied to this
					// document's variables.
					result[row[0].ToString()] = row[1].ToString();
				}

			}

			return result;
		}

		public ServerDocItem GetDocItem(int ADocItemID)
		{
			return ServerLogic.GetServerDocItem(this, ADocItemID);
		}

		public ServerDocItem GetDefaultDocItem()
		{
			// The default item ID comes from the cached row, so it reflects the tree as of its
			// last refresh.
			int id = GetDocInfo().DefaultDocItemID;
			return ServerLogic.GetServerDocItem(this, id);
		}
		
		public bool GetIsHidden()
		{
			return ServerLogic.Service.GetDocumentInfo(FPK).IsHidden;
		}
		
		public void SetIsHidden(bool AHidden)
		{
			ServerLogic.Service.SetDocumentIsHidden(FPK, AHidden);
			Touch();
		}

		internal void Touch()
		{
			// Repeated calls rewrite the same entry, so the document is queued once however many
			// changes are made.
			ServerProject.FNeedsRefresh[FPK] = "doc";
		}
	}
}
