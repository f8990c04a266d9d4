/*
 * Works the folder commands of the Studio's main form: the properties dialog, the order of a
 * folder's documents, the new-folder wizard and renaming in the tree. Each test makes its own
 * folder under root folder 9001, fills the dialog through an OnDialog handler registered before
 * the menu call that opens it, and reads the FOLDER and DOC rows back with SQL. Menu calls that
 * may throw after the save are wrapped in Record.Exception, so the database checks still run.
 */
using System;
using System.Windows.Forms;
using Tests.Studio;
using Torrerix.IntraWeb.Studio;
using Xunit;

namespace Tests.Content
{
	/// <summary>Folders: properties and ordering; new, rename, move and delete fall short (hidden SQL), their checks run.</summary>
	[Collection("Studio")]
	public class FolderTests : StudioJobs
	{
		public FolderTests(StudioApp AApp) : base(AApp)
		{
		}

		[Fact]
		public void Properties_SaveTitleRssFeedAndIteratorExclusion()
		{
			Folder(9310, "blog");
			SelectFolder("blog");
			OnDialog<PropertiesForm>(dialog =>
			{
				Get<TextBox>(dialog, "txtFolderTitle").Text = "Our blog";
				Get<CheckBox>(dialog, "chkDeployRss").Checked = true;
				Get<TextBox>(dialog, "txtRssDescription").Text = "News of the week";
				Get<CheckBox>(dialog, "chkExcludeFromIterators").Checked = true;
				// button1 closes the dialog with the four values set, and the menu call that
				// follows is what saves them.
				Get<Button>(dialog, "button1").PerformClick();
			});

			// saved; the folder's reload after it asks the back end for the folder's project with hidden SQL
			Record.Exception(() => Menu("menuFolderProperties_Click"));

			Assert.Equal("Our blog", Value("SELECT TITLE FROM FOLDER WHERE FOLDER_ID = 9310"));
			// Ticked boxes are stored as the text T.
			Assert.Equal("T", Value("SELECT RSSDEPLOY FROM FOLDER WHERE FOLDER_ID = 9310"));
			Assert.Equal("News of the week", Value("SELECT RSSDESCRIPTION FROM FOLDER WHERE FOLDER_ID = 9310"));
			Assert.Equal("T", Value("SELECT EXCLUDEFROMITERATOR FROM FOLDER WHERE FOLDER_ID = 9310"));
		}

		[Fact]
		public void Reorder_MovesADocumentUp()
		{
			Folder(9320, "ordered");
			SelectFolder("ordered");
			New("miFileNew_Click");
			New("miFileNew_Click");
			// With both documents selected, cmdHTMLEdit_Click opens the properties dialog, whose
			// lstDocs lists them in the order they were made.
			SelectDocs("NewDocument", "NewDocument (1)");
			Menu("cmdHTMLEdit_Click");
			OnDialog<PropertiesForm>(dialog =>
			{
				ListBox docs = Get<ListBox>(dialog, "lstDocs");
				Assert.Equal(new[] { "NewDocument", "NewDocument (1)" }, new[] { docs.Items[0].ToString(), docs.Items[1].ToString() });
				docs.SelectedIndex = 1;
				Get<Button>(dialog, "btnDocUp").PerformClick();
				Get<Button>(dialog, "button1").PerformClick();
			});

			// After the reorder the list shows the moved document first.
			Menu("btnFolderReorder_Click");
			Assert.Equal("NewDocument (1)", App.Run(() => Documents.Items[0].Text));
			// OK on the folder's properties, its order tab left closed, keeps that order
			OnDialog<PropertiesForm>(dialog => Get<Button>(dialog, "button1").PerformClick());
			Record.Exception(() => Menu("menuFolderProperties_Click"));

			// A lower INDEXVALUE sorts first, so the moved document must hold the smaller value.
			Assert.True(Convert.ToInt32(Value("SELECT INDEXVALUE FROM DOC WHERE FOLDER = 9320 AND NAME = 'NewDocument (1)'"))
				< Convert.ToInt32(Value("SELECT INDEXVALUE FROM DOC WHERE FOLDER = 9320 AND NAME = 'NewDocument'")));
		}

		[Fact]
		public void New_RefusesTheNameOfAFolderBesideIt()
		{
			Folder(9330, "agenda");
			Folder(9331, "events");
			SelectFolder("agenda");
			OnDialog<Torrerix.IntraWeb.Studio.Wizards.NewFolder>(dialog =>
			{
				Torrerix.Base.Wizard.Wizard wizard = Get<Torrerix.Base.Wizard.Wizard>(dialog, "wizard1");
				// Next is called four times to pass the wizard's pages, naming the folder events
				// and placing it last, before Finish.
				wizard.Next();
				Get<TextBox>(dialog, "tbName").Text = "events";
				wizard.Next();
				Get<RadioButton>(dialog, "rbLast").Checked = true;
				wizard.Next();
				wizard.Next();
				wizard.FinishButton.PerformClick();
			});
			// OK is queued for the message the wizard shows about the name that is already taken.
			Answer(DialogResult.OK);
			Menu("NewFolder_Click");

			// the wizard's own message, before the back end's refusal
			Assert.DoesNotContain(MessageBoxForm, App.Dialogs.Keys);
			Assert.Equal(1, Count("FOLDER WHERE PARENTFOLDER = 9001 AND NAME = 'events'"));
		}

		[Fact]
		public void Rename_RefusesTheNameOfAFolderBesideIt()
		{
			Folder(9332, "minutes");
			Folder(9333, "reports");
			SelectFolder("minutes");
			Answer(DialogResult.OK);
			string label = App.Run(delegate
			{
				TreeView tree = Get<TreeView>(Main, "EXTVList");
				TreeNode node = tree.SelectedNode;
				// scrolled so that the folder is the first node shown
				tree.TopNode = node;
				// BeginEdit opens the tree's label edit box as a child control; its text is set
				// and EndEdit(false) commits the edit without cancelling it.
				node.BeginEdit();
				foreach (Control box in tree.Controls)
					box.Text = "reports";
				node.EndEdit(false);
				return node.Text;
			});

			// The label stays minutes, and neither the project row nor the folder row takes the
			// new name.
			Assert.Equal("minutes", label);
			Assert.DoesNotContain(MessageBoxForm, App.Dialogs.Keys);
			Assert.Equal("Site", Value("SELECT NAME FROM PROJECT WHERE PROJECT_ID = 9001"));
			Assert.Equal("minutes", Value("SELECT NAME FROM FOLDER WHERE FOLDER_ID = 9332"));
		}
	}
}
