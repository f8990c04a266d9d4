/*
 * Runs deployments of project 9001 in the shared back-end repository and checks the files they
 * write. Each test makes its own temp folder with NewDir and adds a DEPLOY row with SQL under its
 * own ID (9101 to 9107), since rows stay in the repository between tests. It creates pages through
 * the web service, then starts a deployment through ServerProject.StartDeploy and polls
 * ServerLogic.GetDeployStatus until the job leaves InProgess. DeployCleanup, a collection fixture,
 * deletes every folder registered in Dirs and closes StudioHost once all tests of the collection
 * are done.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.WebService;
using Tests.BackEnd;
using Xunit;

namespace Tests.Deploy
{
	/// <summary>
	/// xUnit creates both fixtures once for the collection and disposes them after its last test,
	/// so the cleanup runs only then.
	/// </summary>
	[CollectionDefinition("Deploy")]
	public class DeployCollection : ICollectionFixture<BackEndRepository>, ICollectionFixture<DeployCleanup> {}

	/// <summary>
	/// Closes the main window the Studio tests of this collection share (StudioHost) when the collection ends, and
	/// deletes the folders its tests made.
	/// </summary>
	public class DeployCleanup : IDisposable
	{
		/// <summary>
		/// Static so the static NewDir can register folders without a fixture instance.
		/// </summary>
		public static readonly System.Collections.Generic.List<string> Dirs = new System.Collections.Generic.List<string>();

		public void Dispose()
		{
			// Close only disposes a window when one was made, so this is also fine for runs that
			// never opened the main window.
			StudioHost.Close();
			foreach (string dir in Dirs)
				Directory.Delete(dir, true);
			// Emptied so a later dispose does not try to delete folders that are already gone.
			Dirs.Clear();
		}
	}

	/// <summary>
	/// Deployments of project 9001 through ServerProject.StartDeploy and the status calls, as
	/// DeployForm drives them. A location is put in with SQL: saving one falls short (emptied
	/// INSERT pieces in DatabaseAdapter.DbSaveDeploy).
	/// </summary>
	[Collection("Deploy")]
	public class DeployTests
	{
		readonly BackEndRepository R;
		IntraStudioWebService S { get { return R.Service; } }

		public DeployTests(BackEndRepository repository)
		{
			R = repository;
		}

		static string NewDir()
		{
			// The Guid in "N" form makes every folder name unique across tests and runs.
			string dir = Path.Combine(Path.GetTempPath(), "deploy_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			DeployCleanup.Dirs.Add(dir);
			return dir;
		}

		// A local location (type 1) with the given output type (0 static, 2 ASPX, 3 PHP).
		int LocalLocation(int id, string dir, int outputType, string extension)
		{
			// FIELD1 carries the target folder of a local location, which is where the tests look
			// for the written files.
			R.Sql("INSERT INTO DEPLOY (DEPLOY_ID, DEPLOY_TYPE, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE, FIELD1, OUTPUTTYPE, EXTENSION) VALUES ("
				+ id + ", 1, 9001, 'Local " + id + "', '0', 'http://localhost/', '" + dir + "', " + outputType + ", '" + extension + "')");
			return id;
		}

		DocInfo Page(string name, string body)
		{
			// Every page goes into project 9001. Its content is a minimal HTML shell, saved raw to
			// the document's default item.
			DocInfo doc = S.CreateNewDoc(9001, 9001, name, DocumentType.HTML);
			S.SetContent(doc.DefaultDocItemID, Encoding.UTF8.GetBytes("<html><head></head><body>" + body + "</body></html>"), OutputType.Raw);
			return doc;
		}

		static DeployStatus Deploy(int location, FileTypesToDeploy types)
		{
			// A new ServerProject per call, so each deployment starts from the repository's
			// current rows.
			return WaitFor(new ServerProject(9001, 9001).StartDeploy(location, types));
		}

		static DeployStatus WaitFor(int job)
		{
			DeployStatus status = ServerLogic.GetDeployStatus(job);
			// At most 300 polls of 100 ms, about 30 seconds. After that the last status is
			// returned even if it is still InProgess, so the caller's assertion fails instead of
			// waiting forever.
			for (int i = 0; i < 300 && status.Result == DeployResult.InProgess; i++)
			{
				Thread.Sleep(100);
				status = ServerLogic.GetDeployStatus(job);
			}
			return status;
		}

		[Fact]
		public void LocalDeploy_StaticPagesAndTheFeedArrive()
		{
			string dir = NewDir();
			int location = LocalLocation(9101, dir, 0, ".html");
			// two pages that link to each other in both tag forms, a stylesheet, the feed, and a second language
			DocInfo contact = Page("contact", "");
			DocInfo home = Page("Home_page", "Hello <a href=\"{%URL.DOC." + contact.ID + "%}\">Contact</a><a href=\"{%URL.RSS.9001%}\">News</a>");
			// This link lacks the closing % before the brace; the assertion on contact.de.html
			// shows it is still resolved.
			S.SetContent(contact.DefaultDocItemID, Encoding.UTF8.GetBytes("<html><head></head><body><a href=\"{%URL.DOC." + home.ID + "}\">Home</a></body></html>"), OutputType.Raw);
			S.SetDocumentCSS(home.ID, S.CreateNewDoc(9001, 9001, "site.css", DocumentType.Other).ID);
			// the last page: a link to the next one, outside an anchor, has no target
			Page("zzz_last", "Next: {%URL.NEXT%} <a href=\"#top\">Top</a> {%URL.NEXT%}<a href=\"#end\">End</a>");
			// The home page goes into the feed and the project's feed is switched on, so rss.xml
			// is written and {%URL.RSS.9001%} has a target.
			S.SetDocumentIncludeInRSSFeed(home.ID, true);
			S.SetRSSFlag(9001, true, "News", 10);
			ServerProject project = new ServerProject(9001, 9001);
			// With language 2 added, every page is also written in that language with a .de
			// suffix, for example contact.de.html and Home_de_page.de.html.
			project.AddLanguage(2);
			try
			{
				Assert.Equal(DeployResult.Finished, Deploy(location, FileTypesToDeploy.All).Result);
			}
			finally
			{
				// Undone in finally so later deployments of the shared project run with one
				// language and no feed, even if this one fails.
				project.RemoveLanguage(2);
				S.SetRSSFlag(9001, false, "", 0);
			}

			string[] written = Directory.GetFiles(dir).Select(Path.GetFileName).ToArray();
			// The tags become relative file names: the document tag becomes contact.html and the
			// feed tag becomes rss.xml.
			Assert.Contains("<body>Hello <a href=\"contact.html\">Contact</a><a href=\"rss.xml\">News</a></body>", File.ReadAllText(Path.Combine(dir, "Home_page.html")));
			Assert.Contains("<a href=\"Home_de_page.de.html\">Home</a>", File.ReadAllText(Path.Combine(dir, "contact.de.html")));
			// Each {%URL.NEXT%} on the last page becomes empty text, which leaves the double space
			// after "Next:".
			Assert.Contains("<body>Next:  <a href=\"#top\">Top</a> <a href=\"#end\">End</a></body>", File.ReadAllText(Path.Combine(dir, "zzz_last.html")));
			// Every href in the four pages must name a file this deployment wrote, so no link
			// points to a missing file.
			foreach (string page in new[] { "Home_page.html", "Home_de_page.de.html", "contact.html", "contact.de.html" })
				foreach (System.Text.RegularExpressions.Match link in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Path.Combine(dir, page)), "href=\"([^\"]*)\""))
					Assert.Contains(link.Groups[1].Value, written);
			// The feed's item link is the location's HTTPBASE followed by the page's file name.
			Assert.Contains("<link>http://localhost/Home_page.html</link>", File.ReadAllText(Path.Combine(dir, "rss.xml")));

			// Replace template puts a template inside the one it replaces: that template is its own now, and
			// the deployment of a page in it stops with an error; saving the template ends
			DocInfo outer = S.CreateNewDoc(9001, 9001, "outer", DocumentType.Template), inner = S.CreateNewDoc(9001, 9001, "inner", DocumentType.Template);
			S.SetTemplate(inner.ID, outer.ID);
			S.SetTemplate(Page("looped", "Looped").ID, outer.ID);
			S.ReplaceDefaultTemplate(9001, outer.ID, inner.ID, false);
			try
			{
				DeployStatus status = Deploy(location, FileTypesToDeploy.All);
				Assert.Equal(DeployResult.Failed, status.Result);
				Assert.Contains("Recursive templates detected", string.Join(" ", status.Errors));
				S.SetContent(inner.DefaultDocItemID, Encoding.UTF8.GetBytes("<html><body>{%CONTENT%}</body></html>"), OutputType.Edit);
			}
			finally
			{
				// Clearing inner's template breaks the loop again, so the later deployments of
				// this project in the collection can finish.
				S.SetTemplate(inner.ID, 0);
			}
		}

		[Fact]
		public void CancelDeploy_StopsAfterTheCurrentDocument()
		{
			string dir = NewDir();
			int location = LocalLocation(9102, dir, 0, ".html");
			for (int i = 0; i < 4; i++)
				Page("many" + i, "Page " + i);

			// Cancelled right after the start, while the four new pages and the earlier ones are
			// still queued.
			int job = new ServerProject(9001, 9001).StartDeploy(location, FileTypesToDeploy.All);
			ServerLogic.CancelDeploy(job);
			Assert.Equal(DeployResult.Cancelled, WaitFor(job).Result);
			// Fewer than four of the pages written shows that the run stopped before the end.
			Assert.True(Directory.GetFiles(dir, "many*.html").Length < 4);
		}

		[Fact]
		public void OnlyModified_SkipsDeployedDocumentsUntilTheyAreMarked()
		{
			string dir = NewDir();
			int location = LocalLocation(9103, dir, 0, ".html");
			DocInfo sent = Page("sent", "Sent before");
			DocInfo fresh = Page("fresh", "New");
			// What an earlier deployment to this location recorded (the code that records it has emptied names).
			R.Sql("INSERT INTO DEPLOYEDDOC (DEPLOYEDDOC_ID, DOC_ID, DEPLOY_ID) VALUES (9103, " + sent.ID + ", " + location + ")");

			Assert.Equal(DeployResult.Finished, Deploy(location, FileTypesToDeploy.OnlyModified).Result);
			Assert.True(File.Exists(Path.Combine(dir, "fresh.html")));
			Assert.False(File.Exists(Path.Combine(dir, "sent.html")));

			// Marking the document makes it count as modified again, so the next OnlyModified run
			// writes it.
			S.MarkDocumentForDeployment(sent.ID);
			Assert.Equal(DeployResult.Finished, Deploy(location, FileTypesToDeploy.OnlyModified).Result);
			Assert.True(File.Exists(Path.Combine(dir, "sent.html")));
		}

		[Fact]
		public void MarkFolderForDeployment_AsyncAction()
		{
			DocInfo doc = S.CreateNewDoc(9002, 9001, "marked", DocumentType.HTML);
			// A deployed record for location 1, which action kind 3 on folder 9002 is expected to
			// remove.
			R.Sql("INSERT INTO DEPLOYEDDOC (DEPLOYEDDOC_ID, DOC_ID, DEPLOY_ID) VALUES (9104, " + doc.ID + ", 1)");

			int action = S.StartMaintenanceAction(3, 9002);
			while (S.GetActionStatus(action) != 1)
				Thread.Sleep(50);
			// No DEPLOYEDDOC rows left means the document will be deployed by the next
			// OnlyModified run.
			Assert.Equal(0, Convert.ToInt32(R.Sql("SELECT COUNT(*) FROM DEPLOYEDDOC WHERE DOC_ID = " + doc.ID)));
		}

		[Fact]
		public void AsyncActions_RelinkRebuildsReferences_CheckAndRepairComplete()
		{
			DocInfo target = Page("linked", "Target");
			DocInfo source = Page("linking", "");
			S.SetContent(source.DefaultDocItemID, Encoding.UTF8.GetBytes("<a href=\"{%URL.DOC." + target.ID + "}\">x</a>"), OutputType.Raw);
			// A raw save stores the link without recording it as a reference, so the dependency
			// table is empty at first.
			Assert.Empty(S.GetDependencies(source.DefaultDocItemID).Tables[0].Rows);

			foreach (int kind in new[] { 0, 1, 2 })
			{
				// Kinds 0, 1 and 2 run one after another, each polled up to 300 times at 50 ms,
				// about 15 seconds, until its status reads 1.
				int action = S.StartMaintenanceAction(kind, 9001);
				for (int i = 0; i < 300 && S.GetActionStatus(action) != 1; i++)
					Thread.Sleep(50);
				Assert.Equal(1, S.GetActionStatus(action));
			}
			Assert.Equal(1, S.GetActionStatus(-1));
			// After the actions, the target page is among the source's dependencies, so the
			// references were rebuilt from the content.
			Assert.Contains(target.ID, S.GetDependencies(source.DefaultDocItemID).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
		}

		[Fact]
		public void DynamicTargets_WriteTheirStubsAndCopyTheRuntime()
		{
			string dir = NewDir();
			int aspx = LocalLocation(9105, dir, 2, ".aspx");
			Page("dyn", "Dynamic");

			// Without the runtime files of the ASPX engine the deployment fails and says which one is missing.
			DeployStatus failed = Deploy(aspx, FileTypesToDeploy.All);
			Assert.Equal(DeployResult.Failed, failed.Result);
			Assert.Contains("Engine.aspx", string.Join(" ", failed.Errors));

			// With them (placeholders here) in the program's folder, the site receives them and Solbevio.Sockets.dll.
			string[] runtime = { "Engine.aspx", "IntraWeb.Dll", "license.xml" };
			foreach (string name in runtime)
				File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), name);
			try
			{
				Assert.Equal(DeployResult.Finished, Deploy(aspx, FileTypesToDeploy.All).Result);
			}
			finally
			{
				foreach (string name in runtime)
					File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
			}
			// The ASPX stub written for the page names the page's data file, dyn.data.aspx.
			Assert.Contains("fileName=\"dyn.data.aspx\"", File.ReadAllText(Path.Combine(dir, "dyn.aspx")));
			Assert.True(File.Exists(Path.Combine(dir, "bin", "Solbevio.Sockets.dll")));
			Assert.True(File.Exists(Path.Combine(dir, "bin", "IntraWeb.Dll")));

			// PHP's engine (a resource of the program) is not in the repository: the deployment fails.
			Assert.Equal(DeployResult.Failed, Deploy(LocalLocation(9106, NewDir(), 3, ".php"), FileTypesToDeploy.All).Result);
		}

		[Fact]
		public void FtpDeploy_FilesArriveOnTheServer_AndTheTestDeployListsThem()
		{
			using (FtpServer server = new FtpServer())
			{
				// The location's remote folder (FIELD5) is "site" below the server root. Host,
				// port, user and password match the values FtpServer started with.
				Directory.CreateDirectory(Path.Combine(server.Root, "site"));
				R.Sql("INSERT INTO DEPLOY (DEPLOY_ID, DEPLOY_TYPE, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE, FIELD1, FIELD2, FIELD3, FIELD4, FIELD5, FIELD6, OUTPUTTYPE, EXTENSION) VALUES "
					+ "(9107, 2, 9001, 'FTP', '0', 'http://localhost/', '127.0.0.1', '" + server.Port + "', 'deployer', 'secret', 'site', 'Y', 0, '.html')");
				Page("remote", "Over FTP");

				Assert.Equal(DeployResult.Finished, Deploy(9107, FileTypesToDeploy.All).Result);
				Assert.Contains("Over FTP", File.ReadAllText(Path.Combine(server.Root, "site", "remote.html")));

				// A test run against the same location, which lists the files on the server.
				int test = ServerLogic.StartTestDeploy(new ServerProject(9001, 9001).GetDeploy(9107));
				TestDeployStatus status = ServerLogic.GetTestDeployStatus(test);
				for (int i = 0; i < 100 && status.Result == DeployResult.InProgess; i++)
					Thread.Sleep(100);
				Assert.Equal(DeployResult.Finished, status.Result);
				// The listing includes remote.html, written by the deployment just before.
				Assert.Contains("remote.html", status.Listing.Cast<string>());
			}
		}
	}
}
