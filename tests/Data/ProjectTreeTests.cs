/*
 * Checks that ProjectTree fills its typed dataset tables from the seeded database through Load,
 * LoadDocument, LoadDocumentItem and LoadAll. It checks that a failed load raises an Exception
 * whose message names a code, and that the static UpdateRSS writes a folder's feed settings. Every
 * test opens its DBConnection through the TestDatabase fixture, which the Data collection shares,
 * so rows one test inserts (document 102, folder 13) stay in the database for the tests that run
 * after it. Several expected values differ from the raw seed columns, so the load translates them
 * rather than copying them.
 */
using System;
using System.Linq;
using ADOPlus;
using Torrerix.IntraWeb.Studio.DB.Logic;
using Xunit;

namespace Tests.Data
{
	/// <summary>
	/// Joins the Data collection, so xUnit builds one TestDatabase for the collection, passes it to
	/// the constructor and runs the collection's tests one at a time.
	/// </summary>
	[Collection("Data")]
	public class ProjectTreeTests
	{
		readonly TestDatabase DB;
		public ProjectTreeTests(TestDatabase db) { DB = db; }

		/// <summary>
		/// Finds a loaded row by key; Single fails the test when the key matches no row or more
		/// than one.
		/// </summary>
		static ProjectTreeDS.DocumentRow Doc(ProjectTree t, int id)
		{
			return ((ProjectTreeDS.DocumentRow[])t.Document.Select("DocumentID = " + id)).Single();
		}

		static ProjectTreeDS.DocumentItemRow Item(ProjectTree t, int id)
		{
			return ((ProjectTreeDS.DocumentItemRow[])t.DocumentItem.Select("DocumentItemID = " + id)).Single();
		}

		[Fact]
		public void Load_FillsTheProjectTreeForADeployTarget()
		{
			ProjectTree tree = new ProjectTree();
			using (DBConnection db = DB.Open())
				tree.Load(db, 1, 5);

			// The seeded root row has PARENTFOLDER 0, so finding it under -1 shows that the load
			// gives the root a parent of -1.
			ProjectTreeDS.FolderRow root = ((ProjectTreeDS.FolderRow[])tree.Folder.Select("ParentFolderID = -1")).Single();
			Assert.Equal(new object[] { 10, 0, true, false }, new object[] { root.FolderID, root.DefaultTemplate, root.OrderSubfoldersByName, root.OrderFilesByName });
			ProjectTreeDS.FolderRow news = ((ProjectTreeDS.FolderRow[])tree.Folder.Select("ParentFolderID = 10")).Single();
			Assert.Equal(new object[] { 11, -1, true, 5, "News" }, new object[] { news.FolderID, news.DefaultTemplate, news.PublishRSS, news.RSSDocsToPublish, news.Title });

			Assert.Equal(2, tree.Document.Count);
			// Document 100 has no DEPLOYEDDOC row for target 5, so it is expected to be deployed;
			// CSS 4 is its STYLESHEET.
			Assert.Equal(new object[] { true, 1000, true, 4 }, new object[] { Doc(tree, 100).ShouldBeDeployed, Doc(tree, 100).DefaultDocItemID, Doc(tree, 100).IncludeInRSSFeed, Doc(tree, 100).CSS });
			// Document 101 is deployed and has ALWAYSDEPLOY 'F'. Of its items 1010 (language 1)
			// and 1011 (language 2), the one in default language 1 is expected as the default.
			Assert.Equal(new object[] { false, 1010, false }, new object[] { Doc(tree, 101).ShouldBeDeployed, Doc(tree, 101).DefaultDocItemID, Doc(tree, 101).IncludeInRSSFeed });

			Assert.Equal(3, tree.DocumentItem.Count);
			// Item 1000 is locked by developer id 99, which has no DEVELOPER row, yet Admin is the
			// expected name.
			Assert.Equal(new object[] { "Admin", true, "sum A" }, new object[] { Item(tree, 1000).LockedBy, Item(tree, 1000).InSync, Item(tree, 1000).ShortSummary });
			Assert.Equal(new object[] { "joe", false }, new object[] { Item(tree, 1010).LockedBy, Item(tree, 1010).InSync });
			Assert.Equal("", Item(tree, 1011).LockedBy);

			Assert.Equal(new[] { "EN", "DE" }, tree.Language.Cast<ProjectTreeDS.LanguageRow>().Select(l => l.ISOCode));
			ProjectTreeDS.DeploymentLocationRow target = tree.DeploymentLocation[0];
			Assert.Equal(new object[] { 5, "Live", true, "http://localhost/" }, new object[] { target.DeploymentLocationID, target.Name, target.Default, target.RootUrl });
		}

		[Fact]
		public void LoadDocument_LoadsTheDocumentAndItsItems()
		{
			ProjectTree tree = new ProjectTree();
			using (DBConnection db = DB.Open())
			{
				// Both calls load into one tree, so the rows add up: two documents, and three
				// items from 100's one and 101's two.
				tree.LoadDocument(db, 100, 5);
				tree.LoadDocument(db, 101, 5);
			}
			// Not yet deployed to target 5: to be deployed; deployed: follows ALWAYSDEPLOY.
			Assert.True(Doc(tree, 100).ShouldBeDeployed);
			Assert.False(Doc(tree, 101).ShouldBeDeployed);
			Assert.Equal(1010, Doc(tree, 101).DefaultDocItemID);
			Assert.Equal(3, tree.DocumentItem.Count);
		}

		[Fact]
		public void LoadDocument_WithoutItemInTheDefaultLanguage_FailsWithCode2()
		{
			// Document 102 has default language 2, but its only item is in language 1. It sits in
			// project 2, so LoadAll of project 1 leaves it out even when this test runs first.
			DB.Sql("INSERT INTO DOC (DOC_ID, FOLDER, NAME, PROJECT, DEFAULTLANGUAGE) VALUES (102, 99, 'c.html', 2, 2)");
			DB.Sql("INSERT INTO DOCITEM (DOCITEM_ID, DOC_ID, LANGUAGE) VALUES (1020, 102, 1)");
			ProjectTree tree = new ProjectTree();
			using (DBConnection db = DB.Open())
			{
				Exception e = Assert.Throws<Exception>(() => tree.LoadDocument(db, 102, 5));
				Assert.Contains("code 2", e.Message);
			}
			Assert.Equal(0, tree.Document.Count);
		}

		[Fact]
		public void LoadDocumentItem_LoadsOneItem_AndFailsWithCode3WhenMissing()
		{
			ProjectTree tree = new ProjectTree();
			using (DBConnection db = DB.Open())
			{
				tree.LoadDocumentItem(db, 1011);
				Assert.Equal(1, tree.DocumentItem.Count);
				Exception e = Assert.Throws<Exception>(() => tree.LoadDocumentItem(db, 4711));
				Assert.Contains("code 3", e.Message);
			}
			ProjectTreeDS.DocumentItemRow item = tree.DocumentItem[0];
			Assert.Equal(new object[] { 101, 2, 30, new DateTime(2020, 1, 2, 3, 4, 5) }, new object[] { item.DocumentID, item.Language, item.Size, item.Modified });
		}

		[Fact]
		public void LoadFolder_LoadsTheFolderDocuments()
		{
			ProjectTree all = new ProjectTree(), feed = new ProjectTree();
			using (DBConnection db = DB.Open())
			{
				// With both flags off, every document of folder 11 is loaded; with both on, only
				// feed documents are kept, and document 100 alone has INCLUDEINRSSFEED 'T'.
				all.Load(db, 11, 5, false, false);
				feed.Load(db, 11, 5, true, true);
			}
			Assert.Equal(new object[] { false, true }, new object[] { Doc(all, 101).ShouldBeDeployed, Doc(all, 100).ShouldBeDeployed });
			Assert.Equal(3, all.DocumentItem.Count);
			// In stored order, one pass, only documents that may appear in a feed.
			Assert.Equal(1, feed.Document.Count);
			Assert.Equal(100, feed.Document[0].DocumentID);
		}

		[Fact]
		public void LoadAll_LoadsEveryDocumentOfTheProject()
		{
			ProjectTree tree = new ProjectTree();
			using (DBConnection db = DB.Open())
				tree.LoadAll(db, 1, 5);
			// Sorted so the check does not depend on the order in which LoadAll adds rows.
			Assert.Equal(new[] { 100, 101 }, tree.Document.Cast<ProjectTreeDS.DocumentRow>().Select(d => d.DocumentID).OrderBy(i => i));
			Assert.Equal(1000, Doc(tree, 100).DefaultDocItemID);
			Assert.Equal(3, tree.DocumentItem.Count);
		}

		[Fact]
		public void UpdateRSS_SavesTheFolderFeedSettings()
		{
			DB.Sql("INSERT INTO FOLDER (FOLDER_ID, NAME, RSSDEPLOY, PROJECT) VALUES (13, 'feed', 'F', 9)");
			using (DBConnection db = DB.Open())
				ProjectTree.UpdateRSS(db, 13, true, "All news", 7);
			Assert.Equal("T", DB.Sql("SELECT RSSDEPLOY FROM FOLDER WHERE FOLDER_ID = 13"));
			Assert.Equal("All news", DB.Sql("SELECT RSSDESCRIPTION FROM FOLDER WHERE FOLDER_ID = 13"));
			Assert.Equal(7, DB.Sql("SELECT RSSNUMBEROFDOCSTOSHOW FROM FOLDER WHERE FOLDER_ID = 13"));
			// The name stays as inserted: only the feed columns change.
			Assert.Equal("feed", DB.Sql("SELECT NAME FROM FOLDER WHERE FOLDER_ID = 13"));
		}
	}
}
