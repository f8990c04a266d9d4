/*
 * Connects one server document item to the HTML editor. The editor calls these overrides to read
 * and write title, summary and content, and to open hyperlink, image, variable and iterator
 * dialogs; dialog choices are kept in fields that the matching getters return afterwards.
 * EditorOpening registers the provider with the main form, and EditorClosing releases the document
 * lock unless an unlocking save already ran, refreshes the document list and always deregisters.
 * GetConfig and SetConfig carry editor settings to and from StudioSettings.
 */
using System;
using Torrerix.IntraWeb.Studio.WebService;
using System.IO;
using Torrerix.IntraWeb.Studio.HTMLEditor;
using System.Windows.Forms;
using System.Text;

namespace Torrerix.IntraWeb.Studio
{
    public class DataProvider : DataProviderBase
	{
        ServerProject FProject;
        /// <summary>
        /// Passed to the hyperlink and variable wizards as context; nothing else here reads it.
        /// </summary>
        ServerFolder FFolder;

		/// <summary>
		/// These three are set only after a confirmed dialog choice, and the getters return the
		/// last stored value, or null before any choice.
		/// </summary>
		private string FImageUrl;
		private string FHyperlinkUrl;
		private string FHyperlinkTarget;

        private ServerDocItem FDocItem;
        /// <summary>
        /// Always ends with Cst.DS after construction, so ShowImageDialog can append a file name
        /// directly.
        /// </summary>
        private string FTempPath;
        private HTMLEditorForm FForm;

        public ServerDocItem DocItem
        {
            get { return FDocItem; }
        }

        public HTMLEditorForm Form
        {
            get { return FForm; }
        }

        /// <summary>
        /// A deleted document is rejected before its type is checked; otherwise only the Document
        /// and ManagedDoc types show the summary page.
        /// </summary>
        public override bool ShouldShowSummaryPage()
        {
            if (FDocItem.Doc().IsDeleted())
                return false;

            if (FDocItem.Doc().GetDocumentType() == DocumentType.Document)
            {
                return true;
            }
            else
            {
                return FDocItem.Doc().GetDocumentType() == DocumentType.ManagedDoc;
            }
        }

        public override void SetTitle(string ATitle)
        {
            FDocItem.SetTitle(ATitle);
        }

        public override string GetTitle()
        {
            return FDocItem.GetTitle();
        }

        public override void SetSummary(string ASummary)
        {
            FDocItem.SetSummary(ASummary);
        }

        public override string GetSummary()
        {
            return FDocItem.GetSummary();
        }

        /// <summary>
        /// Expanded when a summary exists or when the parent's RSS deployment flag equals publish,
        /// which is fixed to true.
        /// </summary>
        public override bool SummaryPageExpanded()
        {
            bool publish = true;//need to know if managed doc is to be published

            return (GetSummary() != "" || FDocItem.Doc().Parent.GetDeployRSS() == publish);
        }

        public override string GetDisplayName()
        {
            return FDocItem.Doc().GetHTTPRef();
        }

        public override string GetCaption()
        {
			// For a project named Intranet and an HTTP reference ending in index.html, this gives
			// Intranet, the separator, then index.
			return FProject.GetName() + Cst.TitleSeparator + System.IO.Path.GetFileNameWithoutExtension(FDocItem.Doc().GetHTTPRef());
        }

        /// <summary>
        /// Becomes true only after a Save with AUnlock set; EditorClosing then skips its own
        /// UnLock, since that save was already asked to unlock.
        /// </summary>
        bool lContentSaved = false;

        public DataProvider(ServerProject AProject, ServerFolder AFolder, ServerDocItem ADocItem, string ATempPath)
        {
            FProject = AProject;
            FFolder = AFolder;
            FDocItem = ADocItem;
			FTempPath = ATempPath;
			// Adds the separator once if it is missing; a null ATempPath throws here.
			if (!FTempPath.EndsWith(Cst.DS))
				FTempPath += Cst.DS;
        }

        public override void EditorOpening(HTMLEditorForm AForm)
        {
            FForm = AForm;

            // Both registrations are undone in EditorClosing.
            FormMain.GetFormMain().FEditors.Add(this);
            FormMain.GetFormMain().AddWindow(GetDisplayName(), this);
        }

        public override void EditorClosing()
        {
            try 
            {
                if (!lContentSaved)
                    FDocItem.UnLock();

                // The folders are compared by FPK, and the list is refreshed only when the edited
                // document's parent folder is the one currently selected.
                if (FDocItem.Doc().GetParentFolder().FPK == FormMain.GetFormMain().GetSelectedFolder().FPK)
                {
                    FormMain.GetFormMain().RefreshDocuments(FormMain.GetFormMain().GetSelectedFolder(), false);
                }
            }
            finally
            {
                // Deregistration runs in finally, so the main form drops this editor even if
                // unlocking or refreshing throws.
                FormMain.GetFormMain().FEditors.Remove(this);
                FormMain.GetFormMain().RemoveWindow(this);
            }
        }

        public override void ShowPropertiesForm()
        {
            PropertiesForm.Show(null, FDocItem, FProject);
        }

        public override void Save(string AContent, string ATitle, string ASummary, bool AUnlock)
        {
            try
            {
                if (FDocItem != null)
                {
                    // Content is stored as UTF-8 bytes in the Edit output form, together with
                    // title and summary; Revert reads this same form back.
                    FDocItem.SetContent_2(Encoding.UTF8.GetBytes(AContent), OutputType.Edit, ATitle, ASummary, AUnlock);

                    if (AUnlock)
						lContentSaved = true;

				} else
					throw new Exception(Cst.DocItemError);
            }
            catch (Exception E)
            {
                if (IWSException.IsIWSException(E.Message))
                    throw;
                else
				{
					throw;
				}
            }
        }

        public override string Revert()
        {
            try
            {
                // Decodes the Edit content as UTF-8, mirroring Save; a missing item or any read
                // failure yields null instead of an exception.
                if (FDocItem != null)
                    return Encoding.UTF8.GetString(FDocItem.
                        GetContent(OutputType.Edit));
                else 
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
		}

        public override string GetHyperlinkUrl()
        {
            return FHyperlinkUrl;
        }

        public override string GetHyperlinkTarget()
        {
            return FHyperlinkTarget;
        }

        public override string GetVariable()
        {
            HTTPVariableWizard wiz = new HTTPVariableWizard(FProject, FFolder, FDocItem.Doc());

            // Returns the wizard's value on OK and null on any other result.
            if (wiz.ShowDialog() == DialogResult.OK)
                return wiz.Value;
            else
                return null;
        }

        public override bool ShowHyperlinkDialog(string ATarget, string AUrl, object[] bookmarks)
        {
            HyperlinkWizard wiz = new HyperlinkWizard(
                FProject, FFolder, FDocItem.Doc());

            // The #:IWSPath:# placeholder is replaced with Cst.OneSlash before the wizard is
            // filled.
            AUrl = AUrl.Replace("#:IWSPath:#", Cst.OneSlash);

            wiz.Fill(AUrl, ATarget);
            // The editor's bookmarks are offered to the wizard as anchors.
            wiz.Anchors = bookmarks;

            if (wiz.ShowDialog() == DialogResult.OK)
            {
                string s = wiz.Url;

                // An empty URL is treated like a cancel: the stored fields keep their old values
                // and false is returned.
                if (s != "")
                {
                    FHyperlinkUrl = s;

                    // The target is either _blank or empty, depending on the new window choice.
                    if (wiz.InNewWindow)
                        FHyperlinkTarget = "_blank";
                    else
                        FHyperlinkTarget = "";

                    return true;
                }
            }

            return false;
        }

        public override string GetImageUrl()
        {
            return FImageUrl;
        }

        public override string ShowIteratorDialog()
        {
            Torrerix.IntraWeb.Studio.Wizards.NewIterator it = new Torrerix.IntraWeb.Studio.Wizards.NewIterator();
            // The dialog is owned by the editor form, and IteratorCode is returned as the dialog
            // leaves it.
            it.ShowDialog(FForm);
            return it.IteratorCode;
        }

        public override bool ShowImageDialog(string AStartUrl)
        {
            // A non-empty start URL is resolved to a server document so the picker starts at its
            // HTTP reference; if the lookup returns null, the URL is kept as given.
            if (AStartUrl != "")
            {
                ServerDoc cDoc = ServerLogic.GetServerDoc(AStartUrl);

                if (cDoc != null)
                    AStartUrl = cDoc.GetHTTPRef();
            }

            // With no start URL, the picker opens at the document being edited.
            if (AStartUrl == "")
                AStartUrl = FDocItem.Doc().GetHTTPRef();

            ServerDoc sDoc = ProjectFilePicker.PickFile(null, FProject,
                                                        PickFileDocumentType.Image, AStartUrl);

            if (sDoc != null)
            {
                    Cursor.Current = Cursors.WaitCursor;

                    try
                    {
                        // Pending window messages are processed before the download starts.
                        Application.DoEvents();
                        // don't use light pics on editor !
                        sDoc.GetDefaultDocItem().
                            GetContentAsFile(OutputType.Edit, FTempPath +
                            sDoc.GetIWSIdentifier());

                        // The same IWS identifier names both the temp file written above and the
                        // stored image URL.
                        FImageUrl = sDoc.GetIWSIdentifier();
                    }
                    finally
                    {
                        // The wait cursor is restored even if the download throws.
                        Cursor.Current = Cursors.Default;
                    }

                    return true;
            }

            return false;
        }

        public override string GetDocumentLanguage()
        {
            return FDocItem.GetLanguageISO();
        }

        public override bool HandleException(System.Exception E)
        {
            FormMain.HandleException(E);
            // Reports the exception through the main form and returns true in every case.
            return true;
        }

        public override void ShowAboutBox(Form AParent)
        {
			new AboutForm().ShowDialog(AParent);
        }

        public override System.Collections.IDictionary GetConfig()
        {
            System.Collections.Hashtable config = new System.Collections.Hashtable();
            // Size and position are written only once a positive width is stored; otherwise only
            // the two flags are returned.
            if (StudioSettings.HTMLEditorWidth > 0)
            {
                // Each setting goes under the Cst key that SetConfig reads back into the same
                // setting: Top with DefaultTabWidthField, Left with DefaultBlockIndentField, Width
                // with RightMarginField, Height with GutterWidthField.
                config[Cst.DefaultTabWidthField] = StudioSettings.HTMLEditorTop.ToString();
                config[Cst.DefaultBlockIndentField] = StudioSettings.HTMLEditorLeft.ToString();
                config[Cst.RightMarginField] = StudioSettings.HTMLEditorWidth.ToString();
                config[Cst.GutterWidthField] = StudioSettings.HTMLEditorHeight.ToString();
            }
            // PropertiesEnabledField carries the maximized flag.
            config[Cst.PropertiesEnabledField] = StudioSettings.HTMLEditorMaximized.ToString();
            config["BackgroundSpellingCheckerEnabled"] = StudioSettings.HTMLEditorBackgroundSpellingCheckerEnabled.ToString();
            return config;
        }

        public override void SetConfig(System.Collections.IDictionary AConfig)
        {
            // Every key read here must be present and hold text that bool.Parse or int.Parse
            // accepts; otherwise this method throws.
            StudioSettings.HTMLEditorMaximized = bool.Parse
                (AConfig[Cst.PropertiesEnabledField].ToString());

			// Bounds are updated only when the editor is not maximized, so the last normal size
			// survives a maximized session.
			if (!StudioSettings.HTMLEditorMaximized)
			{
                StudioSettings.HTMLEditorTop = int.Parse
					(AConfig[Cst.DefaultTabWidthField].ToString());
                StudioSettings.HTMLEditorLeft = int.Parse
					(AConfig[Cst.DefaultBlockIndentField].ToString());
                StudioSettings.HTMLEditorWidth = int.Parse
					(AConfig[Cst.RightMarginField].ToString());
                StudioSettings.HTMLEditorHeight = int.Parse
					(AConfig[Cst.GutterWidthField].ToString());
			}

            StudioSettings.HTMLEditorBackgroundSpellingCheckerEnabled = bool.Parse
				(AConfig["BackgroundSpellingCheckerEnabled"].ToString());
        }
    }
}
