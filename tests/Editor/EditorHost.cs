/*
 * TestProvider answers the editor's callbacks from public fields a test can set beforehand, and
 * records each Save call and the form passed to EditorOpening. EditorHost writes the given HTML to
 * a temp .htm, opens HTMLEditorForm through its static Show with that provider, and takes the form
 * from the provider. It then reaches private fields and handlers by reflection, and WhenShown
 * answers modal windows from a timer inside their own message loop. Application.DoEvents after
 * each step lets queued window messages run before the test checks the result.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Comzept.Genesis.NetRix;
using Torrerix.IntraWeb.Studio.HTMLEditor;

namespace Tests.Editor
{
    /// <summary>A host for the editor, as the Studio's DataProvider is: it answers the dialogs and records what is saved.</summary>
    public class TestProvider : DataProviderBase
    {
        /// <summary>
        /// Set by EditorOpening; EditorHost reads it right after Show, so it is null until the
        /// editor has called back.
        /// </summary>
        public HTMLEditorForm Form;
        public bool Closed;
        public string SavedContent, SavedTitle, SavedSummary;
        public bool SavedUnlock;
        public int SaveCount;
        public IDictionary Config = new Hashtable();
        /// <summary>
        /// Returned by GetHyperlinkUrl and GetImageUrl; a test changes them before triggering the
        /// insert.
        /// </summary>
        public string HyperlinkUrl = "http://example.org/", ImageUrl = "images/logo.png";
        public string Variable = "{%USER.NAME%}";
        public string Iterator = "<IMG src=\"{ITB}\" iwstype=\"it_begin\" type=\"TOC\"><IMG src=\"{ITE}\" iwstype=\"it_end\">";
        public bool SummaryPage;

        public override string GetHyperlinkUrl() { return HyperlinkUrl; }
        public override string GetHyperlinkTarget() { return "_blank"; }
        /// <summary>
        /// Reports every dialog as confirmed without showing one.
        /// </summary>
        public override bool ShowHyperlinkDialog(string ATarget, string AUrl, object[] bookmarks) { return true; }
        public override string GetImageUrl() { return ImageUrl; }
        public override bool ShowImageDialog(string AStartUrl) { return true; }
        public override void Save(string AContent, string ATitle, string ASummary, bool AUnlock)
        {
            // Only the latest save is kept; SaveCount tells how many calls there were.
            SavedContent = AContent; SavedTitle = ATitle; SavedSummary = ASummary; SavedUnlock = AUnlock; SaveCount++;
        }
        public override string Revert() { return null; }
        public override void ShowPropertiesForm() { }
        public override void EditorOpening(HTMLEditorForm AForm) { Form = AForm; }
        public override void EditorClosing() { Closed = true; }
        public override IDictionary GetConfig() { return Config; }
        public override void SetConfig(IDictionary AConfig) { Config = AConfig; }
        public override string GetDisplayName() { return "test.htm"; }
        public override string GetDocumentLanguage() { return "en"; }
        public override string GetCaption() { return "Editing test.htm"; }
        /// <summary>
        /// Rethrows, so an exception the editor hands to its host fails the test instead of being
        /// handled.
        /// </summary>
        public override bool HandleException(Exception E) { throw E; }
        public override void ShowAboutBox(Form AParent) { }
        public override bool ShouldShowSummaryPage() { return SummaryPage; }
        public override string GetTitle() { return "Title"; }
        public override string GetSummary() { return "Summary"; }
        public override string GetVariable() { return Variable; }
        public override string ShowIteratorDialog() { return Iterator; }
    }

    /// <summary>Opens the editor as the Studio does and reaches into its controls.</summary>
    public class EditorHost : IDisposable
    {
        public readonly TestProvider Provider = new TestProvider();
        public readonly HTMLEditorForm Form;
        public readonly string File;

        public EditorHost(string AHtml)
        {
            // A GUID in the name keeps concurrent tests apart; Dispose deletes the file.
            File = Path.Combine(Path.GetTempPath(), "editor-test-" + Guid.NewGuid().ToString("N") + ".htm");
            System.IO.File.WriteAllText(File, AHtml);
            // Show's own result is not used; the form comes from the EditorOpening callback.
            HTMLEditorForm.Show(Provider, File, "", null, null);
            Form = Provider.Form;
            Application.DoEvents();
        }

        public HtmlEditor Editor { get { return Field<HtmlEditor>("htmlEditor"); } }
        public string Html { get { return Editor.GetRawHtml(); } }

        public T Field<T>(string AName)
        {
            // GetField returns null for an unknown name, so a wrong name ends in a
            // NullReferenceException here.
            return (T)typeof(HTMLEditorForm).GetField(AName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>Runs one of the form's handlers, as its menu item or button does.</summary>
        public void Click(string AHandler, EventArgs AArgs = null)
        {
            MethodInfo method = typeof(HTMLEditorForm).GetMethod(AHandler, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                // The form is passed as sender, as a menu item or button event would pass it.
                method.Invoke(Form, new object[] { Form, AArgs ?? EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its original stack trace instead of
                // the reflection wrapper.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            Application.DoEvents();
        }

        /// <summary>Selects the first occurrence of a text in the document.</summary>
        public void Select(string AText, int AOffset = 0, int ALength = -1)
        {
            // Positions are counted in the raw HTML; for Html "<p>abc</p>", Select("abc", 1, 1)
            // finds pos 3 and selects one character at 4.
            int pos = Html.IndexOf(AText);
            if (pos < 0)
                throw new ArgumentException(AText + " is not in " + Html);
            Editor.TextView.Select(pos + AOffset, ALength < 0 ? AText.Length : ALength);
            Application.DoEvents();
        }

        /// <summary>
        /// Acts on the next modal window of the given kind when it shows (a timer in the message loop the
        /// modal window runs), so the test does not block on it.
        /// </summary>
        public static void WhenShown(Func<Form, bool> AMatch, Action<Form> AAction)
        {
            // A Windows Forms timer ticks on the UI thread, including inside the nested loop
            // ShowDialog runs, so the call that opens the window can stay blocked while this acts.
            // It checks every 100 ms and is stopped before the action, so the action runs once.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Visible && AMatch(form))
                    {
                        timer.Stop();
                        timer.Dispose();
                        AAction(form);
                        return;
                    }
            };
            timer.Start();
        }

        public static void WhenShown<T>(Action<T> AAction) where T : Form
        {
            WhenShown(f => f is T, f => AAction((T)f));
        }

        /// <summary>The first control of a kind (and text, when given) on a form, searched through its children.</summary>
        public static T Find<T>(Control AParent, string AText = null) where T : Control
        {
            // Depth-first: a control is checked before its children, and AText may match either
            // its Text or its Name.
            foreach (Control c in AParent.Controls)
            {
                if (c is T && (AText == null || c.Text == AText || c.Name == AText))
                    return (T)c;
                T inner = Find<T>(c, AText);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>Answers the next message box with the given button.</summary>
        public static void AnswerMessageBox(DialogResult AAnswer, Action<string> AText = null)
        {
            // Setting DialogResult on a modal window closes it and makes ShowDialog return that
            // value.
            WhenShown(f => f.GetType().Name.Contains("MessageBox"), f =>
            {
                if (AText != null)
                    AText(MessageText(f));
                f.DialogResult = AAnswer;
            });
        }

        private static string MessageText(Form AForm)
        {
            // Uses the message box's private msgbox_text field where its type has one, otherwise
            // the window's own Text.
            FieldInfo field = AForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? AForm.Text : (string)field.GetValue(AForm);
        }

        public void Dispose()
        {
            // A close handler may already have disposed the form.
            if (!Form.IsDisposed)
                Form.Dispose();
            System.IO.File.Delete(File);
        }
    }
}
