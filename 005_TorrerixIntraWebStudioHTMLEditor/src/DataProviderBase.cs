/*
 * Defines the abstract contract through which an HTML editor gets hyperlink and image choices,
 * saves or reverts content, handles configuration, and supplies captions and error handling. Every
 * abstract member must be implemented by a subclass, while the virtual members supply defaults so
 * a subclass overrides only what it supports.
 */
namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
    using System;
    using System.Windows.Forms;

    public abstract class DataProviderBase
    {
        protected DataProviderBase()
        {
        }

        public abstract string GetHyperlinkUrl();
        public abstract string GetHyperlinkTarget();
        public abstract bool ShowHyperlinkDialog(string ATarget, string AUrl, object[] bookmarks);
        public abstract string GetImageUrl();
        public abstract bool ShowImageDialog(string AStartUrl);
        public abstract void Save(string AContent, string ATitle, string ASummary, bool AUnlock);
        public abstract string Revert();
        public abstract void ShowPropertiesForm();
        /// <summary>
        /// Receives the editor form instance, and EditorClosing takes no arguments.
        /// </summary>
        public abstract void EditorOpening(HTMLEditorForm AForm);
        public abstract void EditorClosing();
        public abstract System.Collections.IDictionary GetConfig();
        public abstract void SetConfig(System.Collections.IDictionary AConfig);
        public abstract string GetDisplayName();
        public abstract string GetDocumentLanguage();
        public abstract string GetCaption();
        public abstract bool HandleException(Exception E);
        public abstract void ShowAboutBox(Form AParent);

        public virtual bool ShouldShowSummaryPage()
        {
            return false;
        }

        public virtual bool SummaryPageExpanded()
        {
            return false;
        }

        public virtual bool ShouldShowVars()
        {
            return true;
        }

        /// <summary>
        /// Returns null, unlike the other string defaults here, which return empty strings, so
        /// callers must handle both.
        /// </summary>
        public virtual string GetVariable()
        {
            return null;
        }

        /// <summary>
        /// The default discards the value, so the default GetSummary still returns an empty string
        /// after a call; SetTitle and GetTitle behave the same way.
        /// </summary>
        public virtual void SetSummary(string ASummary)
        {
        }

        public virtual string GetSummary()
        {
            return "";
        }

        public virtual void SetTitle(string ATitle)
        {
        }

        public virtual string GetTitle()
        {
            return "";
        }

        public virtual string ShowIteratorDialog()
        {
            return "";
        }
    }
}
