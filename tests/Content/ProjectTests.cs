/*
 * Drives the Project menu of the Studio against project 9001: its properties, its list of
 * languages and replacing a template across its documents. The constructor reopens the site, so
 * each test starts from the project view. Each dialog is filled by an OnDialog handler registered
 * before the menu call that shows it, and the results are read back with SQL.
 */
using System;
using System.Windows.Forms;
using Tests.Studio;
using Torrerix.IntraWeb.Studio;
using Xunit;

namespace Tests.Content
{
	/// <summary>Projects: properties, languages, replace template; new project falls short (hidden SQL).</summary>
	[Collection("Studio")]
	public class ProjectTests : StudioJobs
	{
		public ProjectTests(StudioApp AApp) : base(AApp)
		{
			OpenSite();
		}

		[Fact]
		public void Properties_SaveNameShortNameDescriptionAndRootTitle()
		{
			OnDialog<PropertiesForm>(dialog =>
			{
				Get<TextBox>(dialog, "txtProjectName").Text = "Next site 2";
				Get<TextBox>(dialog, "txtShortName").Text = "nextsite2";
				Get<TextBox>(dialog, "txtProjectDescription").Text = "The company's site";
				Get<TextBox>(dialog, "txtFolderTitle").Text = "Home";
				Get<Button>(dialog, "button1").PerformClick();
			});
			try
			{
				// Project/Properties...
				Menu("miProjectProperties_Click");

				Assert.Equal("Next site 2", Value("SELECT NAME FROM PROJECT WHERE PROJECT_ID = 9001"));
				Assert.Equal("nextsite2", Value("SELECT SHORTNAME FROM PROJECT WHERE PROJECT_ID = 9001"));
				Assert.Equal("The company's site", Value("SELECT DESCRIPTION FROM PROJECT WHERE PROJECT_ID = 9001"));
				Assert.Equal("Home", Value("SELECT TITLE FROM FOLDER WHERE FOLDER_ID = 9001"));
			}
			finally
			{
				// Restores the name Site and short name site, because the repository is shared by
				// the collection and other tests check the project's name.
				App.Sql("UPDATE PROJECT SET NAME = 'Site', SHORTNAME = 'site' WHERE PROJECT_ID = 9001");
			}
		}

		private void CheckLanguage(string AName, bool AChecked)
		{
			OnDialog<ProjectLanguagesForm>(dialog =>
			{
				CheckedListBox languages = Get<CheckedListBox>(dialog, "clbLanguages");
				// IndexOf gives -1 for a name not in the list, and SetItemChecked then throws, so
				// the name must match the list's text exactly.
				languages.SetItemChecked(languages.Items.IndexOf(AName), AChecked);
				Get<Button>(dialog, "ProjBtn1").PerformClick();
			});
			// Project/Languages...
			Menu("miLanguages_Click");
		}

		[Fact]
		public void Languages_AddAndRemoveAProjectLanguage()
		{
			CheckLanguage("German", true);
			// German is stored as LANGUAGE_ID 2, and one PROJECTHASLANG row for it shows the
			// language was added.
			Assert.Equal(1, Count("PROJECTHASLANG WHERE PROJECT_ID = 9001 AND LANGUAGE_ID = 2"));
			// the add-language menu of the document items offers it now
			Assert.Equal(2, App.Run(() => Get<MenuItem>(Main, "miAddLanguage").MenuItems.Count));

			CheckLanguage("German", false);
			Assert.Equal(0, Count("PROJECTHASLANG WHERE PROJECT_ID = 9001 AND LANGUAGE_ID = 2"));
		}

		[Fact]
		public void ReplaceTemplate_GivesTheDocumentsOfTheOldTemplateTheNewOne()
		{
			Folder(9410, "templates");
			SelectFolder("templates");
			New("miFileNew_Click");
			New("miFileNew_Click");
			New("miFileNew_Click");
			SelectDocs("NewDocument", "NewDocument (1)");
			// The two selected documents are set as templates; NewDocument (2) is then linked to
			// the old template by SQL, so it has something to replace.
			Menu("miSetTemplate_Click");
			int oldTemplate = Doc("NewDocument").FPK, newTemplate = Doc("NewDocument (1)").FPK;
			App.Sql("UPDATE DOC SET TEMPLATE_ID = " + oldTemplate + " WHERE FOLDER = 9410 AND NAME = 'NewDocument (2)'");
			OnDialog<ReplaceTemplateForm>(dialog =>
			{
				// The template ids are set on the dialog directly instead of being picked in its
				// lists.
				dialog.OldTemplateID = oldTemplate;
				dialog.NewTemplateID = newTemplate;
				Get<Button>(dialog, "btnOk").PerformClick();
			});

			// replaced; showing the project again after it asks the back end for the root folder's project (hidden SQL)
			Record.Exception(() => Menu("menuItemReplaceTemplate_Click"));

			// NewDocument (2) now points at the new template.
			Assert.Equal(newTemplate.ToString(), Value("SELECT TEMPLATE_ID FROM DOC WHERE FOLDER = 9410 AND NAME = 'NewDocument (2)'"));
		}
	}
}
