/*
 * Drives FormMain as a user would, through the StudioJobs helpers on the shared studio fixture.
 * Each test makes its own folder with a distinct ID and name, which reopens Site, then selects a
 * folder and documents and invokes menu handlers on the UI thread. A dialog's behaviour must be
 * queued with OnDialog or Answer before the handler that opens it runs. Results are checked with
 * SQL on DOC and DOCITEM, and Dispose compares the error dialogs shown with ExpectedErrors.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Tests.Studio;
using Torrerix.IntraWeb.Studio;
using Xunit;

namespace Tests.Content
{
	/// <summary>Documents, from FormMain's menus and dialogs to the repository.</summary>
	[Collection("Studio")]
	public class DocumentTests : StudioJobs
	{
		public DocumentTests(StudioApp AApp) : base(AApp)
		{
		}

		[Fact]
		public void NewItem_CreatesTheDocumentWithItsTitleAtThePositionChosen()
		{
			Folder(9210, "news");
			SelectFolder("news");
			New("miFileNew_Click");
			SelectDocs("NewDocument");
			// Queued now and run when the dialog opens. rbFirst places the new document first
			// (INDEXVALUE 1); the name "About us" is stored as About_us while the title keeps its
			// space.
			OnDialog<NewItemForm>(dialog =>
			{
				Get<RadioButton>(dialog, "rbHTML").Checked = true;
				Get<TextBox>(dialog, "tbName").Text = "About us";
				Get<RadioButton>(dialog, "rbFirst").Checked = true;
				Get<Button>(dialog, "btnOK").PerformClick();
			});

			Menu("menuItemCreateNewFile_Click");

			Assert.Equal("About us", Value("SELECT DOCITEM.TITLE FROM DOC JOIN DOCITEM ON DOCITEM.DOC_ID = DOC.DOC_ID WHERE DOC.FOLDER = 9210 AND DOC.NAME = 'About_us'"));
			Assert.Equal("1", Value("SELECT INDEXVALUE FROM DOC WHERE FOLDER = 9210 AND NAME = 'About_us'"));
			Assert.NotNull(Doc("About_us"));
		}

		[Fact]
		public void QuickNew_CreatesAFileAndATextVariable()
		{
			Folder(9220, "quick");
			SelectFolder("quick");

			New("miFileNew_Click");
			New("menuItemNewTextVariable_Click");

			Assert.Equal("0", Value("SELECT DOCUMENT_TYPE FROM DOC WHERE FOLDER = 9220 AND NAME = 'NewDocument'"));
			Assert.Equal("7", Value("SELECT DOCUMENT_TYPE FROM DOC WHERE FOLDER = 9220 AND NAME = 'NewTextVariable'"));
			Assert.NotNull(Doc("NewTextVariable"));
		}

		[Fact]
		public void ChangeTypeRenameAndDelete()
		{
			Folder(9230, "misc");
			SelectFolder("misc");
			New("miFileNew_Click");
			SelectDocs("NewDocument");

			// Document type > HTML
			App.Run(() => Get<MenuItem>(Main, "miListTypeHTML").PerformClick());
			Assert.Equal("1", Value("SELECT DOCUMENT_TYPE FROM DOC WHERE FOLDER = 9230 AND NAME = 'NewDocument'"));

			// label edit of the list
			Call("lvItems_AfterLabelEdit", Documents, new LabelEditEventArgs(App.Run(() => Documents.SelectedIndices[0]), "page"));
			Assert.Equal(1, Count("DOC WHERE FOLDER = 9230 AND NAME = 'page'"));

			// Queues Yes for the delete confirmation before the menu handler asks it.
			Answer(DialogResult.Yes);
			Menu("menuFileDelete_Click");
			Assert.Equal(0, Count("DOC WHERE FOLDER = 9230"));
			Assert.Equal(0, App.Run(() => Documents.Items.Count));
		}

		[Fact]
		public void Properties_SaveDescriptionTitleAndRssFlag_AndSetTemplatePicksOne()
		{
			Folder(9250, "props");
			SelectFolder("props");
			New("miFileNew_Click");
			New("miFileNew_Click");
			SelectDocs("NewDocument");
			// After this, NewDocument appears in the template picker used further down.
			Menu("miSetTemplate_Click");
			SelectDocs("NewDocument (1)");
			Menu("cmdHTMLEdit_Click");
			OnDialog<PropertiesForm>(dialog =>
			{
				Get<TextBox>(dialog, "txtDescription").Text = "The first page";
				Get<TextBox>(dialog, "txtTitle").Text = "Welcome";
				// Unchecking the exclude box stores INCLUDEINRSSFEED as 'T'.
				Get<CheckBox>(dialog, "chkExcludeFromRss").Checked = false;
				Get<Button>(dialog, "button1").PerformClick();
			});

			Menu("menuFileProperties_Click");

			Assert.Equal("The first page", Value("SELECT DESCRIPTION FROM DOC WHERE FOLDER = 9250 AND NAME = 'NewDocument (1)'"));
			Assert.Equal("T", Value("SELECT INCLUDEINRSSFEED FROM DOC WHERE FOLDER = 9250 AND NAME = 'NewDocument (1)'"));
			Assert.Equal("Welcome", Value("SELECT DOCITEM.TITLE FROM DOC JOIN DOCITEM ON DOCITEM.DOC_ID = DOC.DOC_ID WHERE DOC.FOLDER = 9250 AND DOC.NAME = 'NewDocument (1)'"));

			// Set template... on a template: the picker lists the project's templates
			New("miFileNew_Click");
			SelectDocs("NewDocument (2)");
			Menu("miSetTemplate_Click");
			OnDialog<ExternalTemplatePicker>(dialog =>
			{
				ListBox list = Get<ListBox>(dialog, "lstTemplates");
				// Selects the entry ending in props/NewDocument; if none matches, the selection is
				// left unchanged.
				for (int i = 0; i < list.Items.Count; i++)
					if (list.Items[i].ToString().EndsWith("props/NewDocument"))
						list.SelectedIndex = i;
				Get<Button>(dialog, "btnOK").PerformClick();
			});
			Menu("btnCheckTemplate_Click");

			// The DOC_ID picked in the picker becomes the TEMPLATE_ID of NewDocument (2).
			Assert.Equal(Value("SELECT DOC_ID FROM DOC WHERE FOLDER = 9250 AND NAME = 'NewDocument'"),
				Value("SELECT TEMPLATE_ID FROM DOC WHERE FOLDER = 9250 AND NAME = 'NewDocument (2)'"));
		}

		[Fact]
		public void DragAndDrop_CopiesTheSelectedDocumentsToTheFolderDroppedOn()
		{
			Folder(9261, "from");
			Folder(9262, "to");
			SelectFolder("from");
			New("miFileNew_Click");
			SelectDocs("NewDocument");
			TreeView tree = Get<TreeView>(Main, "EXTVList");
			// Found on the UI thread: a point 2 pixels inside the "to" node, converted to screen
			// coordinates as DragEventArgs carries them, or Point.Empty if no such node exists.
			System.Drawing.Point drop = App.Run(delegate
			{
				foreach (TreeNode node in tree.Nodes[0].Nodes)
					if (node.Text == "to")
						return tree.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2));
				return System.Drawing.Point.Empty;
			});

			// Ctrl held (key state 8): copy
			Call("itemView_DragDrop", tree, new DragEventArgs(new DataObject("SelectedFilesTag", null), 8, drop.X, drop.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy));

			// A copy leaves the original in "from" and adds one with the same name in "to".
			Assert.Equal(1, Count("DOC WHERE FOLDER = 9262 AND NAME = 'NewDocument'"));
			Assert.Equal(1, Count("DOC WHERE FOLDER = 9261 AND NAME = 'NewDocument'"));
			// the copy is there, but reloading the folder asks the back end for its project with hidden SQL
			ExpectedErrors = 1;
		}

		[Fact]
		public void ImportFiles_AndAFolderIntoTheFolderOfItsName()
		{
			Folder(9240, "imported");
			// A random parent directory holds the folder "imported" and, beside it, start.html.
			// The folder's name matches folder 9240, so its file goes there.
			string dir = Path.Combine(Path.GetTempPath(), "content_import_" + Guid.NewGuid().ToString("N"), "imported");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "inner.css"), "p { color: red }");
			string page = Path.Combine(Path.GetDirectoryName(dir), "start.html");
			File.WriteAllText(page, "<p>Hello</p>");
			try
			{
				// Null selects the tree's first node, the project root.
				SelectFolder(null);
				ServerFolder root = App.Run(() => Main.GetSelectedFolder());

				Call("ImportFiles", root, new[] { page, dir });

				// The HTML file is stored in the root as type 1 under "start" without its
				// extension; the CSS file keeps its full name.
				Assert.Equal("1", Value("SELECT DOCUMENT_TYPE FROM DOC WHERE FOLDER = 9001 AND NAME = 'start'"));
				Assert.Equal(1, Count("DOC WHERE FOLDER = 9240 AND NAME = 'inner.css'"));
				Assert.Equal("<p>Hello</p>", App.Run(() => root.GetDocFromUrl("start").GetDefaultDocItem().GetContentAsString(Torrerix.IntraWeb.Studio.WebService.OutputType.Edit)));
			}
			finally
			{
				// Removes the random parent directory and everything written into it, even when an
				// assert failed.
				Directory.Delete(Path.GetDirectoryName(dir), true);
			}
		}
	}
}
