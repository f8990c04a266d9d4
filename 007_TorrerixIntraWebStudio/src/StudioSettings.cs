/*
 * Holds the studio's settings in static fields and moves them to and from an XML file via the
 * typed DataSet DSSettings. The static constructor sets the file path and some defaults.
 * LoadSettings resets a few further defaults, then copies each non-null column of the first
 * Settings row into the fields with range checks, and collects web service connections and
 * per-document-type editors. Save builds a fresh DataSet with one Settings row from the fields and
 * writes the whole file. Both also carry Singletons.UseWizards.
 */
namespace Torrerix.IntraWeb.Studio
{

using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;

class StudioSettings {
static internal string SettingsFilePath;
static internal int FolderTreeWidth;
static internal int LanguageListHeight;
static internal int WindowWidth;
static internal int WindowHeight;
static internal int WindowLeft;
static internal int WindowTop;
static internal bool WindowMaximized;
static internal string FilesView;
static internal bool LargeIcons;
static internal int FilesColumn0Width;
static internal int FilesColumn1Width;
static internal int FilesColumn2Width;
static internal int FilesColumn3Width;
static internal int FilesColumn4Width;
static internal int FilesColumn5Width;
static internal int FilesColumn6Width;
static internal int FilesColumn7Width;
/// <summary>
/// Null means the default column order; stored as comma-separated integers, so "2,0,1" loads as {2,
/// 0, 1}.
/// </summary>
static internal int[] FilesColumnOrder;
static internal string LastUsername;
static internal string LastRepository;
static internal string PendingValue;
static internal bool ShowTips;
static internal int LastTip;
static internal bool Loaded;
static internal int HTMLEditorLeft;
static internal int HTMLEditorTop;
static internal int HTMLEditorWidth;
static internal int HTMLEditorHeight;
static internal bool HTMLEditorMaximized;
static internal bool HTMLEditorBackgroundSpellingCheckerEnabled;
static internal string EMail;
/// <summary>
/// LoadSettings appends to this list without clearing it, so each call adds every stored connection
/// again.
/// </summary>
static internal ArrayList WebServiceConnections;
/// <summary>
/// Keys are lower-cased when loaded and when looked up, so "HTML" and "html" reach the same editor.
/// </summary>
static internal HybridDictionary EditorsByDocumentType;
static internal bool IsLoaded{get{return Loaded;}}

static StudioSettings() {
// The base directory and a file name returned by the helper call are joined by plain
// concatenation.
SettingsFilePath = AppDomain.CurrentDomain.BaseDirectory + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("^$err&~~+r+)/jq2",880253102));
StudioSettings.LastUsername = "";
StudioSettings.LastRepository = "";
StudioSettings.PendingValue = "";
// Loaded is set here, when the class is first used, not by LoadSettings.
StudioSettings.Loaded = true;
StudioSettings.HTMLEditorBackgroundSpellingCheckerEnabled = false;
StudioSettings.EMail = "";
StudioSettings.WebServiceConnections = new ArrayList();
StudioSettings.EditorsByDocumentType = new HybridDictionary();
}

/// <summary>
/// Returns null when no editor is registered for the type, since the HybridDictionary indexer
/// yields null for a missing key.
/// </summary>
static internal string GetEditor(string s)
{
	return (string)(EditorsByDocumentType[s.ToLower()]);
}

static internal void LoadSettings()
{
	// These defaults are reset on each call and remain in effect when the file is missing or the
	// column is null; other fields keep whatever they held before.
	WindowMaximized = true;
	LanguageListHeight = 106;
	ShowTips = true;
	LastTip = -1;
	string loaddatafrom = SettingsFilePath;
	if (File.Exists(loaddatafrom))
	{
		DSSettings tempDS;
		tempDS = new DSSettings();
		using (XmlTextReader reader = new XmlTextReader(loaddatafrom))
		{
			// With no resolver the reader does not fetch external resources such as DTDs.
			reader.XmlResolver = null;
			// IgnoreSchema reads the data into DSSettings' predefined tables and skips any inline
			// schema.
			tempDS.ReadXml(reader, System.Data.XmlReadMode.IgnoreSchema);
		}

		// Only the first Settings row is used; any further rows are ignored.
		if (tempDS.Settings.Rows.Count > 0)
		{
			DSSettings.SettingsRow settingsRow = tempDS.Settings[0];

			// Values below the minimums (350 high, 550 wide) are ignored rather than raised, so a
			// stored height of 300 leaves WindowHeight as it was, zero on a first load.
			if (!settingsRow.IsHeightNull() && settingsRow.Height >= 350)
				WindowHeight = settingsRow.Height;
			if (!settingsRow.IsWidthNull() && settingsRow.Width >= 550)
				WindowWidth = settingsRow.Width;
			if (!settingsRow.IsTopNull())
			{
				if (settingsRow.Top >= -16) // some window managers don't allow windows outside the client area,
					WindowTop = settingsRow.Top;   // -16 is a sort of critical value, it's partialy out screen top bound
			}
			if (!settingsRow.IsLeftNull())
			{
				if (settingsRow.Left >= -16)
					WindowLeft = settingsRow.Left;	
			}
			if (!settingsRow.IsMaximizedNull())
				WindowMaximized = settingsRow.Maximized;
			if (!settingsRow.IsFilesViewNull())
				FilesView = settingsRow.FilesView;
			if (!settingsRow.IsLargeIconsNull())
				LargeIcons = settingsRow.LargeIcons;
			if (!settingsRow.IsLanguageListHeightNull())
			{
				// Unlike the window size, a small value is raised: a stored 20 becomes 50.
				LanguageListHeight = settingsRow.LanguageListHeight;
				if (LanguageListHeight < 50)
					LanguageListHeight = 50;
			}
			if (!settingsRow.IsFolderTreeWidthNull())
				FolderTreeWidth = settingsRow.FolderTreeWidth;
			if (!settingsRow.IsFilesColumn0WidthNull())
				FilesColumn0Width = settingsRow.FilesColumn0Width;
			if (!settingsRow.IsFilesColumn1WidthNull())
				FilesColumn1Width = settingsRow.FilesColumn1Width;
			if (!settingsRow.IsFilesColumn2WidthNull())
				FilesColumn2Width = settingsRow.FilesColumn2Width;
			if (!settingsRow.IsFilesColumn3WidthNull())
				FilesColumn3Width = settingsRow.FilesColumn3Width;
			if (!settingsRow.IsFilesColumn4WidthNull())
				FilesColumn4Width = settingsRow.FilesColumn4Width;
			if (!settingsRow.IsFilesColumn5WidthNull())
				FilesColumn5Width = settingsRow.FilesColumn5Width;
			if (!settingsRow.IsFilesColumn6WidthNull())
				FilesColumn6Width = settingsRow.FilesColumn6Width;
			if (!settingsRow.IsFilesColumn7WidthNull())
				FilesColumn7Width = settingsRow.FilesColumn7Width;
			if (!settingsRow.IsLastTipNull())
				LastTip = settingsRow.LastTip;
			if (!settingsRow.IsShowTipsNull())
				ShowTips = settingsRow.ShowTips;
			if (!settingsRow.IsLastRepositoryNull())
				LastRepository = settingsRow.LastRepository;
			if (!settingsRow.IsLastUsernameNull())
				LastUsername = settingsRow.LastUsername;
			if (!settingsRow.IsEMailNull())
				EMail = settingsRow.EMail;
			if (!settingsRow.IsFilesColumnOrderNull())
			{
				try
				{
					// One bad entry discards the whole order: "3,1,x" fails at "x" and leaves
					// FilesColumnOrder null, as does an empty string, which splits into a single
					// empty entry.
					string[] tabOrder = settingsRow.FilesColumnOrder.Split(new char[] { ',' });
					FilesColumnOrder = new int[tabOrder.Length];
					for (int i = 0; i < tabOrder.Length; i++)
						FilesColumnOrder[i] = int.Parse(tabOrder[i]);
				}
				catch
				{
					// if an exception occurs we use default order by setting null 
					FilesColumnOrder = null;
				}
			}
			if (!settingsRow.IsHTMLEditorTopNull())
				HTMLEditorTop = settingsRow.HTMLEditorTop;
			if (!settingsRow.IsHTMLEditorLeftNull())
				HTMLEditorLeft = settingsRow.HTMLEditorLeft;
			if (!settingsRow.IsHTMLEditorWidthNull())
				HTMLEditorWidth = settingsRow.HTMLEditorWidth;
			if (!settingsRow.IsHTMLEditorHeightNull())
				HTMLEditorHeight = settingsRow.HTMLEditorHeight;
			if (!settingsRow.IsHTMLEditorMaximizedNull())
				HTMLEditorMaximized = settingsRow.HTMLEditorMaximized;
			if (!settingsRow.IsHTMLEditorBackgroundSpellingCheckerEnabledNull())
				HTMLEditorBackgroundSpellingCheckerEnabled = settingsRow.HTMLEditorBackgroundSpellingCheckerEnabled;
			if (!settingsRow.IsUseWizardsNull())
				Singletons.UseWizards = settingsRow.UseWizards;
		}

		// Web service and editor rows are read even when the Settings table has no row.
		foreach (DSSettings.WebServiceRow tempRow in tempDS.WebService)
		{
			WebServiceConnection webServiceConnection = new WebServiceConnection();
			webServiceConnection.Name = tempRow.Name;
			webServiceConnection.Url = tempRow.Url;
			WebServiceConnections.Add(webServiceConnection);
		}

		foreach (DSSettings.DocumentEditorRow tempRow in tempDS.DocumentEditor)
		{
			// A later row for the same lower-cased type overwrites an earlier one.
			EditorsByDocumentType[tempRow.DocumentType.ToLower()] = tempRow.Editor;
		}
	}
}

static internal void Save()
{
	// A fresh DataSet means the file is rewritten entirely, with exactly one Settings row.
	DSSettings tempDS = new DSSettings();
	DSSettings.SettingsRow settingsRow = tempDS.Settings.NewSettingsRow();
	settingsRow.Height = WindowHeight;
	settingsRow.Width = WindowWidth;
	settingsRow.Top = WindowTop;
	settingsRow.Left = WindowLeft;
	settingsRow.Maximized = WindowMaximized;
	// A null FilesView leaves the column null in the file, so a later load keeps the field's
	// current value.
	if (FilesView != null)
		settingsRow.FilesView = FilesView;
	settingsRow.LargeIcons = LargeIcons;
	settingsRow.LanguageListHeight = LanguageListHeight;
	settingsRow.FolderTreeWidth = FolderTreeWidth;
	settingsRow.FilesColumn0Width = FilesColumn0Width;
	settingsRow.FilesColumn1Width = FilesColumn1Width;
	settingsRow.FilesColumn2Width = FilesColumn2Width;
	settingsRow.FilesColumn3Width = FilesColumn3Width;
	settingsRow.FilesColumn4Width = FilesColumn4Width;
	settingsRow.FilesColumn5Width = FilesColumn5Width;
	settingsRow.FilesColumn6Width = FilesColumn6Width;
	settingsRow.FilesColumn7Width = FilesColumn7Width;
	settingsRow.LastTip = LastTip;
	settingsRow.ShowTips = ShowTips;
	settingsRow.LastRepository = LastRepository;
	settingsRow.LastUsername = LastUsername;
	settingsRow.EMail = EMail;
	// A null order omits the column, so loading keeps the default order; {2, 0, 1} is written as
	// "2,0,1".
	if (FilesColumnOrder != null)
	{
		string[] tabOrder = new string[FilesColumnOrder.Length];
		for (int i = 0; i < tabOrder.Length; i++)
			tabOrder[i] = FilesColumnOrder[i].ToString();
		settingsRow.FilesColumnOrder = string.Join(",", tabOrder);
	}
	settingsRow.HTMLEditorTop = HTMLEditorTop;
	settingsRow.HTMLEditorLeft = HTMLEditorLeft;
	settingsRow.HTMLEditorWidth = HTMLEditorWidth;
	settingsRow.HTMLEditorHeight = HTMLEditorHeight;
	settingsRow.HTMLEditorMaximized = HTMLEditorMaximized;
	settingsRow.HTMLEditorBackgroundSpellingCheckerEnabled = HTMLEditorBackgroundSpellingCheckerEnabled;
	settingsRow.UseWizards = Singletons.UseWizards;
	tempDS.Settings.AddSettingsRow(settingsRow);

	foreach (WebServiceConnection webServiceConnection in WebServiceConnections)
		tempDS.WebService.AddWebServiceRow(webServiceConnection.Name, webServiceConnection.Url);

	foreach (DictionaryEntry entry in EditorsByDocumentType)
		tempDS.DocumentEditor.AddDocumentEditorRow((string)entry.Key, (string)entry.Value);

	string savedatato = SettingsFilePath;
	string folder = Path.GetDirectoryName(savedatato);
	// GetDirectoryName gives an empty string for a bare file name, and then no folder is created.
	if (folder != "" && !Directory.Exists(folder))
		Directory.CreateDirectory(folder);
	// IgnoreSchema writes only the data, matching how LoadSettings reads it back into the
	// predefined tables.
	tempDS.WriteXml(savedatato, XmlWriteMode.IgnoreSchema);
}

} 
}
