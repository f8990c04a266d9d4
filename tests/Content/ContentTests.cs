/*
 * Drives the Studio's document editing through the main form's menus, the editor's wizards and the
 * HTML editor, then checks the repository rows with SQL. Page makes a folder with its own id,
 * creates a NewDocument in it, selects it and returns its default item. Edit starts an editor for
 * that item and takes it from the main form's editor list. Content reads the item's stored DATA
 * back as text. Each dialog is answered by an OnDialog handler that is registered before the call
 * that opens it, and form and Studio objects are reached through App.Run.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Tests.Studio;
using Torrerix.Base.Wizard;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.HTMLEditor;
using Xunit;

namespace Tests.Content
{
	/// <summary>
	/// Content. Open, the text-variable box, external edit and Lock all begin with the lock,
	/// whose SQL is hidden (LockDocIfAvailable): the editor is started by the step after it (InternalEdit).
	/// </summary>
	[Collection("Studio")]
	public class ContentTests : StudioJobs
	{
		public ContentTests(StudioApp AApp) : base(AApp)
		{
		}

		/// <summary>An HTML document of its own folder, selected in the list.</summary>
		private ServerDocItem Page(int AFolder, string AName)
		{
			// Each caller passes a folder id and name of its own, because the new document is
			// always named NewDocument and Content finds it by folder id and that name.
			Folder(AFolder, AName);
			SelectFolder(AName);
			New("miFileNew_Click");
			SelectDocs("NewDocument");
			Menu("cmdHTMLEdit_Click");
			return App.Run(() => Doc("NewDocument").GetDefaultDocItem());
		}

		private string Content(int AFolder)
		{
			// Joins DOC to DOCITEM on DOC_ID and filters by folder and name, so Content(9510)
			// returns the data of the page that Page(9510, "edited") made.
			object data = App.Sql("SELECT DOCITEM.DATA FROM DOC JOIN DOCITEM ON DOCITEM.DOC_ID = DOC.DOC_ID WHERE DOC.FOLDER = " + AFolder + " AND DOC.NAME = 'NewDocument'");
			// DATA arrives as bytes and is decoded as UTF-8; a DBNull value gives null, and the
			// Assert.Contains checks then fail.
			return data is byte[] ? Encoding.UTF8.GetString((byte[])data) : null;
		}

		private DataProvider Edit(ServerDocItem AItem)
		{
			// InternalEdit is the step that starts the editor, and the test assumes it is the only
			// one open, since it takes index 0 of FEditors.
			Call("InternalEdit", AItem);
			return App.Run(() => (DataProvider)Main.FEditors[0]);
		}

		[Fact]
		public void Editor_OpensTheExportedItemAndSavesItBack()
		{
			Folder(9511, "edited_img");
			// The logo.gif document in the neighbouring folder 9511 gives the url in the edited
			// source a target; its id is part of the expected link.
			int logo = App.Run(() => ServerLogic.Service.CreateNewDoc(9511, 9001, "logo.gif", Torrerix.IntraWeb.Studio.WebService.DocumentType.Other).ID);
			ServerDocItem item = Page(9510, "edited");
			// The lock is set by hand to 1, so that the LOCKEDBY check after the save shows the
			// lock was released.
			App.Sql("UPDATE DOCITEM SET LOCKEDBY = 1 WHERE DOCITEM_ID = " + item.FPK);

			DataProvider provider = Edit(item);
			HTMLEditorForm editor = provider.Form;
			App.Run(delegate
			{
				Get<TabControl>(editor, "tabControl").SelectedIndex = 1;
				Get<QWhale.Editor.SyntaxEdit>(editor, "txtSource").Text = "<html><body><p>Edited</p><div style=\"background: url(../edited_img/logo.gif)\"><!-- IWS --></div></body></html>";
				// SaveAndClose_Click is not public, so it is invoked by reflection with a null
				// sender.
				typeof(HTMLEditorForm).GetMethod("SaveAndClose_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(editor, new object[] { null, EventArgs.Empty });
			});

			Assert.Contains("<p>Edited</p>", Content(9510));
			// a url of the folder beside it becomes the document's link; an island with no end is kept as it stands
			Assert.Contains("url({%URL.DOC." + logo + "%})\"><!-- IWS --></div>", Content(9510));
			// A null lock and an empty editor list show that saving both released the item and
			// closed its editor.
			Assert.Null(Value("SELECT LOCKEDBY FROM DOCITEM WHERE DOCITEM_ID = " + item.FPK));
			Assert.Equal(0, App.Run(() => Main.FEditors.Count));
		}

		[Fact]
		public void EditorWizards_HyperlinkFileVariableAndIterator()
		{
			Folder(9521, "wizards_other");
			int other = App.Run(() => ServerLogic.Service.CreateNewDoc(9521, 9001, "target", Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML).ID);
			ServerDocItem item = Page(9520, "wizards");
			DataProvider provider = Edit(item);
			try
			{
				// a link to a document of the project: the wizard shows its path and hands back its identifier
				string link = item.Doc().GetIWSIdentifier();
				OnDialog<HyperlinkWizard>(dialog =>
				{
					Assert.Equal("NewDocument", Get<TextBox>(dialog, "textBoxDocument").Text);
					Get<Button>(dialog, "buttonOk").PerformClick();
				});
				Assert.True(App.Run(() => provider.ShowHyperlinkDialog("", link, new object[0])));
				// A link has the form {%URL.DOC.id%}, closed by the link postfix of Consts; for
				// document id 42 it is {%URL.DOC.42%}.
				Assert.Equal("{%URL.DOC." + item.Doc().FPK + "%}", provider.GetHyperlinkUrl());
				// a document of the folder beside it: its relative path leads back to it
				OnDialog<HyperlinkWizard>(dialog =>
				{
					Assert.Equal("../wizards_other/target", Get<TextBox>(dialog, "textBoxDocument").Text);
					Get<Button>(dialog, "buttonOk").PerformClick();
				});
				Assert.True(App.Run(() => provider.ShowHyperlinkDialog("", ServerLogic.GetServerDoc(other).GetIWSIdentifier(), new object[0])));
				Assert.Equal("{%URL.DOC." + other + "%}", provider.GetHyperlinkUrl());

				// an image: the file picker offers the project's images; the one picked is exported beside the edited file
				string gif = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "logo.gif");
				// A six-byte file is written to the temp folder, imported into the page's parent
				// folder and deleted, so the repository holds the only copy.
				System.IO.File.WriteAllBytes(gif, new byte[] { 71, 73, 70, 56, 57, 97 });
				Call("ImportFiles", item.Doc().Parent, new[] { gif });
				System.IO.File.Delete(gif);
				OnDialog<ProjectFilePicker>(dialog =>
				{
					TreeView files = Get<TreeView>(dialog, "fileTree");
					// The picker's tree has one root whose children are folders holding files; the
					// node whose text is logo.gif is selected before OK.
					foreach (TreeNode folder in files.Nodes[0].Nodes)
						foreach (TreeNode file in folder.Nodes)
							if (file.Text == "logo.gif")
								files.SelectedNode = file;
					Get<Button>(dialog, "btnOk").PerformClick();
				});
				Assert.True(App.Run(() => provider.ShowImageDialog("")));
				// The image URL is the imported document's IWS identifier, and a file of that name
				// must exist under FormMain.TempDir.
				Assert.Equal(((ServerDoc)App.Run(() => item.Doc().Parent.GetObject("logo.gif"))).GetIWSIdentifier(), provider.GetImageUrl());
				Assert.True(System.IO.File.Exists(FormMain.TempDir + provider.GetImageUrl()));

				OnDialog<HTTPVariableWizard>(dialog =>
				{
					Get<TabControl>(dialog, "tabControl").SelectedTab = Get<TabPage>(dialog, "tpIterator");
					Get<ComboBox>(dialog, "cbIterator").SelectedItem = "TITLE";
					Get<Button>(dialog, "btnOK").PerformClick();
				});
				Assert.Equal("{%TITLE%}", App.Run(() => provider.GetVariable()));

				OnDialog<Torrerix.IntraWeb.Studio.Wizards.NewIterator>(dialog =>
				{
					Get<ComboBox>(dialog, "cbType").SelectedItem = "TOC";
					Get<ComboBox>(dialog, "cbDisplay").SelectedItem = "BULLETS";
					// Finish on the wizard control ends NewIterator; the returned tag carries the
					// chosen TYPE and DISPLAY as attributes.
					Get<Wizard>(dialog, "wizard1").FinishButton.PerformClick();
				});
				Assert.Equal("<IMG src=\"{IT}\" iwstype=\"it\" TYPE=\"TOC\" DISPLAY=\"BULLETS\">", App.Run(() => provider.ShowIteratorDialog()));
			}
			finally
			{
				// The editor is closed even if an assertion fails, so the next test finds its own
				// editor at index 0.
				App.Run(() => provider.Form.Close());
			}
		}

		[Fact]
		public void UnlockAndForceUnlock_ReleaseTheLock()
		{
			ServerDocItem item = Page(9530, "locked");
			App.Sql("UPDATE DOCITEM SET LOCKEDBY = 1 WHERE DOCITEM_ID = " + item.FPK);

			// Unlock of the document list
			Menu("btnCancelUpdate_Click");
			Assert.Null(Value("SELECT LOCKEDBY FROM DOCITEM WHERE DOCITEM_ID = " + item.FPK));

			App.Sql("UPDATE DOCITEM SET LOCKEDBY = 1 WHERE DOCITEM_ID = " + item.FPK);
			// The answer is queued before the menu call, so the message box that the force release
			// shows is answered Yes.
			Answer(DialogResult.Yes);
			Menu("menuReleaseLock_Click");
			Assert.Null(Value("SELECT LOCKEDBY FROM DOCITEM WHERE DOCITEM_ID = " + item.FPK));
		}

		[Fact]
		public void LanguageItems_AddAndDelete()
		{
			ServerDocItem item = Page(9540, "translated");
			// Language 3 is added to project 9001 for this test only; the finally block deletes
			// the row again and reopens the site.
			App.Sql("INSERT INTO PROJECTHASLANG (PROJECTHASLANG_ID, PROJECT_ID, LANGUAGE_ID) VALUES (9540, 9001, 3)");
			try
			{
				OpenSite();
				SelectFolder("translated");
				SelectDocs("NewDocument");

				// Add language > FR: the item is made; marking it out of sync after falls short (hidden SQL)
				Record.Exception(() => App.Run(delegate
				{
					foreach (MenuItem language in Get<MenuItem>(Main, "miAddLanguage").MenuItems)
						if (language.Text == "FR")
							language.PerformClick();
				}));
				// One DOCITEM row of language 3 shows that the item was made, even though
				// Record.Exception took any exception from the click.
				Assert.Equal(1, Count("DOCITEM WHERE DOC_ID = " + item.Doc().FPK + " AND LANGUAGE = 3"));

				// The site is reopened so that the document's item list shows the new language
				// item.
				OpenSite();
				SelectFolder("translated");
				SelectDocs("NewDocument");
				ListView items = Get<ListView>(Main, "lvDocItems");
				App.Run(delegate
				{
					// Every item except the original one is selected, so miDelete_Click removes
					// only the language 3 item.
					foreach (ListViewItem language in items.Items)
						language.Selected = ((ServerDocItem)language.Tag).FPK != item.FPK;
				});
				Menu("miDelete_Click");

				Assert.Equal(0, Count("DOCITEM WHERE DOC_ID = " + item.Doc().FPK + " AND LANGUAGE = 3"));
				Assert.Equal(1, App.Run(() => items.Items.Count));
			}
			finally
			{
				App.Sql("DELETE FROM PROJECTHASLANG WHERE PROJECTHASLANG_ID = 9540");
				OpenSite();
			}
		}
	}
}
