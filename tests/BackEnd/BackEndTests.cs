/*
 * Tests the back-end web service by calling it directly, with no window involved. Every test gets
 * the one shared BackEndRepository: project 9001 with folders 9001 and 9002, logged in as Admin.
 * The test calls IntraStudioWebService, then checks the result through the service's own getters
 * or through raw SQL via R.Sql. The fixture outlives each test, so tests that log off, break the
 * licence or rename the project restore that state before they end. Documents are made in root
 * folder 9001 under names that no other test uses.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.WebService;
using Xunit;

namespace Tests.BackEnd
{
	[Collection("BackEnd")]
	public class BackEndTests
	{
		readonly BackEndRepository R;
		/// <summary>
		/// Read anew on every use from the static ServerLogic.FService rather than kept in the
		/// test, so it is whatever service the static field holds at that moment.
		/// </summary>
		IntraStudioWebService S { get { return R.Service; } }

		public BackEndTests(BackEndRepository repository)
		{
			R = repository;
		}

		/// <summary>
		/// Takes column 0 of the first table as ints. For example, rows holding 9001 and 9002 give
		/// { 9001, 9002 }; Convert.ToInt32 accepts whatever numeric type the column has.
		/// </summary>
		static int[] Ids(DataSet ds)
		{
			return ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
		}

		/// <summary>
		/// The fixture's project and its root folder both have ID 9001, so every document made here
		/// lands in the root folder.
		/// </summary>
		DocInfo NewDoc(string name, DocumentType type)
		{
			return S.CreateNewDoc(9001, 9001, name, type);
		}

		[Fact]
		public void OpenRepository_LaysDownTheSchemaOnAnEmptyDatabase()
		{
			// The schema version laid down must equal the version the checker expects, and the
			// stored build version must equal what the server reports.
			Assert.Equal(Torrerix.IntraWeb.Studio.DBCheck.DBChecker.ExpectedDBVersion, Convert.ToInt32(R.Sql("SELECT SYSTEMVER FROM SYSTEMINFO")));
			Assert.Equal(S.GetServerVersion(), R.Sql("SELECT BUILDVERSION FROM SYSTEMINFO"));
			Assert.Equal("Admin", R.Sql("SELECT USERNAME FROM DEVELOPER"));
			Assert.Contains("English", S.GetLanguageList().Tables[0].Rows.Cast<DataRow>().Select(r => r[1]));
			// Opening it again changes nothing.
			new ServerLogic(R.ConnectionString);
			Assert.Equal(1, Convert.ToInt32(R.Sql("SELECT COUNT(*) FROM DEVELOPER")));
			// Logs in again through the fixture's ServerLogic so that later tests run with a
			// session.
			R.Logic.Login("Admin", "Admin");
		}

		[Fact]
		public void LoginAndLogOff()
		{
			// Login gives 1 for the Admin account, and GetIsDBAdmin reports 1 for it.
			Assert.Equal(1, R.Logic.Login("Admin", "Admin"));
			Assert.Equal(1, ServerLogic.GetIsDBAdmin());
			ServerLogic.LogOff();
			Assert.False(S.IsLoggedIn());
			// Logs back in before the test ends, leaving the shared fixture logged in.
			Assert.Equal(1, R.Logic.Login("Admin", "Admin"));
			Assert.True(S.IsLoggedIn());
		}

		[Fact]
		public void Licence_RefusesLoginWhenTheTrialIsOverOrTheRegistrationInvalid()
		{
			try
			{
				// Pushes the developer's creation date back two months using Firebird's DATEADD,
				// so the trial counts as over: login throws FatalLicenseException and
				// DaysUntilExpired is zero or less.
				R.Sql("UPDATE DEVELOPER SET CREATED = DATEADD(-2 MONTH TO CURRENT_TIMESTAMP)");
				Assert.Throws<FatalLicenseException>(() => R.Logic.Login("Admin", "Admin"));
				Assert.True(ServerLogic.GetRegistrationInfo().DaysUntilExpired <= 0);
				// Makes the trial valid again, so the next refusal comes from the registration
				// alone.
				R.Sql("UPDATE DEVELOPER SET CREATED = CURRENT_TIMESTAMP");

				// A registration holding only an edition is refused with LicenseException, and its
				// edition reads as "Invalid".
				LicenseManager.SaveRegistration("<registration><edition>Studio.Personal</edition></registration>");
				Assert.Throws<LicenseException>(() => R.Logic.Login("Admin", "Admin"));
				Assert.Equal("Invalid", ServerLogic.GetRegistrationInfo().Edition);
			}
			finally
			{
				// Runs even when an assert above fails: restores the date, clears the registration
				// and logs in again, so other tests are not locked out.
				R.Sql("UPDATE DEVELOPER SET CREATED = CURRENT_TIMESTAMP");
				LicenseManager.SaveRegistration("");
				R.Logic.Login("Admin", "Admin");
			}
			Assert.Equal("Personal", ServerLogic.GetRegistrationInfo().Edition);
		}

		[Fact]
		public void Projects_ListInfoAndProperties()
		{
			Assert.Contains(9001, Ids(S.GetProjectsList(3)));
			S.SetProjectName(9001, "Site 2");
			S.SetProjectShortName(9001, "site2");
			S.SetProjectDescription(9001, "About the site");
			ProjectInfo p = S.GetProjectInfo(9001);
			// Comparing object arrays checks all four fields in one assert and shows them all when
			// it fails.
			Assert.Equal(new object[] { "Site 2", "site2", 9001, 1 }, new object[] { p.Name, p.ShortName, p.RootFolderID, p.DefaultLanguage });
			Assert.Equal("About the site", S.GetProjectDescription(9001));
			// Puts the name back to "Site"; the short name and description keep their new values.
			S.SetProjectName(9001, "Site");
		}

		[Fact]
		public void Folders_PropertiesAndOrder()
		{
			DocInfo template = NewDoc("folder-template", DocumentType.Template);
			S.SetFolderTitle(9002, "News");
			S.SetIsHiddenFlag(9002, true);
			S.SetFolderDefaultTemplate(9002, template.ID);
			// 7 is read back as RSSNumberOfDocs, and the text as RSSDescription.
			S.SetRSSFlag(9002, true, "All the news", 7);
			S.SetExcludeFromIterators(9002, true);
			S.SetDocsOrderInFolderAlphabetical(9002, true);
			FolderInfo f = S.GetFolderInfo(9002);
			Assert.Equal(new object[] { "News", true, template.ID, true, "All the news", 7, true, true },
				new object[] { f.Title, f.IsHidden, f.DefaultTemplate, f.DeployAsRSS, f.RSSDescription, f.RSSNumberOfDocs, f.ExcludeFromIterators, f.OrderFilesByName });
			// -1 clears the default template and is read back as -1; the alphabetical order is
			// switched off again.
			S.SetFolderDefaultTemplate(9002, -1);
			S.SetDocsOrderInFolderAlphabetical(9002, false);
			Assert.Equal(-1, S.GetFolderInfo(9002).DefaultTemplate);

			// Folder 9003 starts with INDEXVALUE 2 after 9002's 1. SetFolderOrdering then numbers
			// the folders by array position from 1, so 9003 becomes 1 and 9002 becomes 2.
			R.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, INDEXVALUE, PROJECT, DEFAULTLANGUAGE) VALUES (9003, 9001, 'about', 'F', 'F', 2, 9001, 1)");
			S.SetFolderOrdering(9001, new[] { 9003, 9002 });
			Assert.Equal(new[] { 1, 2 }, new[] { S.GetFolderInfo(9003).Index, S.GetFolderInfo(9002).Index });
		}

		[Fact]
		public void Documents_CreateCopyRenameTypeAndDelete()
		{
			// The title goes onto the document's default item, and the new document gets a
			// positive index.
			DocInfo doc = S.CreateDocWithTitle(9001, 9001, "page", DocumentType.HTML, "The page", -1);
			Assert.Equal("The page", S.GetDocItem(doc.DefaultDocItemID).Title);
			Assert.True(doc.Index > 0);

			S.RenameDocument(doc.ID, "home");
			Assert.Equal("home", S.GetDocumentInfo(doc.ID).Name);

			// A copy into the same folder is named "Copy of " plus the original name and keeps the
			// item's title.
			S.CopyDocsTo(new[] { doc.ID }, 9001);
			DocInfo copy = S.GetDocumentInfo(S.GetDocument(9001, "Copy of home", true).ID);
			Assert.Equal("The page", S.GetDocItem(copy.DefaultDocItemID).Title);

			S.SetDocumentType(copy.ID, DocumentType.ManagedDoc);
			Assert.Equal(DocumentType.ManagedDoc, S.GetDocumentInfo(copy.ID).DocumentType);

			S.DeleteDocument(copy.ID);
			Assert.Null(S.GetDocument(9001, "Copy of home", true));
			// Deleting a document removes its items too; this is checked with SQL because no item
			// ID is at hand.
			Assert.Equal(0, Convert.ToInt32(R.Sql("SELECT COUNT(*) FROM DOCITEM WHERE DOC_ID = " + copy.ID)));
			NewDoc("taken", DocumentType.HTML);
			// Renaming a document to a name already used in the same folder throws
			// ObjectAlreadyExistsException.
			Assert.Throws<ObjectAlreadyExistsException>(() => S.RenameDocument(NewDoc("free", DocumentType.HTML).ID, "taken"));
		}

		[Fact]
		public void Documents_Properties()
		{
			DocInfo template = NewDoc("master", DocumentType.Template);
			DocInfo css = NewDoc("style.css", DocumentType.Other);
			DocInfo doc = NewDoc("article", DocumentType.HTML);
			S.SetTemplate(doc.ID, template.ID);
			S.SetDocumentCSS(doc.ID, css.ID);
			S.SetDocumentIncludeInRSSFeed(doc.ID, false);
			S.SetDocumentIsHidden(doc.ID, true);
			S.SetDocumentDescription(doc.ID, "An article");
			DocInfo d = S.GetDocumentInfo(doc.ID);
			Assert.Equal(new object[] { template.ID, css.ID, false, true, "An article" },
				new object[] { d.Template, d.CSS, d.IncludeInRSSFeed, d.IsHidden, S.GetDocumentDescription(doc.ID) });
		}

		[Fact]
		public void DocumentItems_LanguagesTitleSummaryContentAndReferences()
		{
			DocInfo target = NewDoc("target", DocumentType.HTML);
			DocInfo doc = NewDoc("source", DocumentType.HTML);
			int item = doc.DefaultDocItemID;
			S.SetTitle(item, "Source");
			S.SetSummary(item, "Short");
			string html = "<html><body><a href=\"{%URL.DOC." + target.ID + "}\">target</a></body></html>";
			// Stored as Raw and read back as Edit, the text is unchanged. Size equals html.Length
			// because the text is ASCII, so bytes and chars match.
			S.SetContent(item, Encoding.UTF8.GetBytes(html), OutputType.Raw);
			Assert.Equal(html, Encoding.UTF8.GetString(S.GetContent(item, 9001, OutputType.Edit)));
			DocItemInfo info = S.GetDocItem(item);
			Assert.Equal(new object[] { "Source", "Short", html.Length }, new object[] { info.Title, info.ShortDescription, info.Size });

			// The dependency and reference checks follow this Edit save of the {%URL.DOC.id} link:
			// the source item depends on target, and target's item is referenced by source.
			S.SetContent(item, Encoding.UTF8.GetBytes(html), OutputType.Edit);
			Assert.Equal(new[] { target.ID }, Ids(S.GetDependencies(item)));
			Assert.Equal(new[] { doc.ID }, Ids(S.GetReferences(target.DefaultDocItemID)));

			// Adds an item in language 2 to the document; it carries the same content as the
			// default item.
			DocItemInfo german = S.AddDocumentItem(doc.ID, 9001, 2);
			Assert.Equal(new object[] { 2, html }, new object[] { german.Language, Encoding.UTF8.GetString(S.GetContent(german.ID, 9001, OutputType.Raw)) });
			S.DeleteDocumentItem(german.ID);
			Assert.Null(S.GetDocItem(german.ID));

			// Marks the item locked by developer 1 directly in SQL. Changing the document's type
			// then throws, and UnLock clears LockedBy to an empty string.
			R.Sql("UPDATE DOCITEM SET LOCKEDBY = 1 WHERE DOCITEM_ID = " + item);
			Assert.Throws<ActionNotPossibleOnLockedFileException>(() => S.SetDocumentType(doc.ID, DocumentType.ManagedDoc));
			S.UnLock(item);
			Assert.Equal("", S.GetDocItem(item).LockedBy);
		}

		[Fact]
		public void Languages_ListGetSetAndProjectLanguages()
		{
			LanguageInfo danish = new LanguageInfo { EnglishName = "Danish", NationalName = "Dansk", ISOCode = "da" };
			S.SetLanguage(danish);
			// The ISO code given as "da" is read back in upper case as "DA"; danish.ID is filled
			// in by SetLanguage.
			Assert.Equal(new object[] { "Danish", "Dansk", "DA" }, new object[] { S.GetLanguage(danish.ID).EnglishName, S.GetLanguage(danish.ID).NationalName, S.GetLanguage(danish.ID).ISOCode });
			Assert.Contains(danish.ID, Ids(S.GetLanguageList()));

			S.AddProjectLanguage(9001, danish.ID);
			Assert.Contains(danish.ID, Ids(S.GetProjectLanguageList(9001)));
			// With a second language added, the project counts as multi-language.
			Assert.True(S.GetProjectInfo(9001).IsMultiLanguage);
			Assert.Equal("Danish", S.GetProjectLanguage(danish.ID).EnglishName);
			S.RemoveProjectLanguage(9001, danish.ID);
			Assert.DoesNotContain(danish.ID, Ids(S.GetProjectLanguageList(9001)));
		}

		[Fact]
		public void Developers_GetSaveAndList()
		{
			// -1 gives the logged-in Admin here, whose real ID is then used. IsRepositoryAdmin is
			// false even though GetIsDBAdmin gave 1.
			DeveloperInfo admin = S.GetDeveloper(-1);
			Assert.Equal(new object[] { "Admin", "Admin", "Admin", false }, new object[] { admin.Username, admin.Name, admin.Email, admin.IsRepositoryAdmin });
			admin.Name = "Ann Admin";
			admin.Email = "ann@example.org";
			admin.Password = "Admin";
			// The password "Admin" is refused; the longer one is saved and read back unchanged.
			Assert.Throws<InvalidNewPasswordException>(() => S.SaveDeveloper(admin));
			admin.Password = "longer-secret";
			S.SaveDeveloper(admin);
			DeveloperInfo saved = S.GetDeveloper(admin.ID);
			Assert.Equal(new object[] { "Ann Admin", "ann@example.org", "longer-secret" }, new object[] { saved.Name, saved.Email, saved.Password });
			Assert.Equal(new[] { admin.ID }, Ids(S.GetUsersList()));
		}

		[Fact]
		public void SearchAndTreeLoads()
		{
			DocInfo doc = NewDoc("searched", DocumentType.HTML);
			S.SetContent(doc.DefaultDocItemID, Encoding.UTF8.GetBytes("<p>A Needle here</p>"), OutputType.Raw);
			// Searching CONTENT for "needle" finds "Needle", so the match ignores case; the result
			// is an array of document IDs.
			Assert.Equal(new[] { doc.ID }, S.SearchDocuments(9001, "CONTENT", "needle"));

			Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS tree = S.GetProjectTree(9001);
			Assert.Contains(doc.ID, tree.Document.Rows.Cast<DataRow>().Select(r => (int)r["DocumentID"]));
			Assert.Contains(9002, tree.Folder.Rows.Cast<DataRow>().Select(r => (int)r["FolderID"]));
			// The partial trees built from document IDs and from an item ID each hold the document
			// as their first row.
			Assert.Equal(doc.ID, (int)S.GetDocumentTreeFromIDs(new[] { doc.ID }, -1).Document.Rows[0]["DocumentID"]);
			Assert.Equal(doc.ID, (int)S.GetDocumentItemTree(doc.DefaultDocItemID).DocumentItem.Rows[0]["DocumentID"]);
		}
	}
}
