/*
 * Exercises the HTML editor form through EditorHost, which loads a document, selects text, calls
 * the form's handlers by name, and exposes the resulting HTML, private fields and a provider that
 * records saves and closing. Dialogs that a handler opens are answered ahead of time with
 * WhenShown and AnswerMessageBox, so each answer is registered before the click that shows its
 * dialog. host.Html shows template markup such as {%USER.NAME%} as placeholder inputs, while the
 * saved content turns them back into markup.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Torrerix.IntraWeb.Studio.HTMLEditor;
using Xunit;

namespace Tests.Editor
{
    /// <summary>The HTML editor's jobs, each through HTMLEditorForm as the Studio opens it (HTMLEditorForm.Show).</summary>
    public class EditorTests
    {
        /// <summary>
        /// Page has no template markup; Template has one variable to check its placeholder.
        /// </summary>
        private const string Page = "<html><head><title>T</title></head><body><p>Hello world</p></body></html>";
        private const string Template = "<html><body><p>Dear {%USER.NAME%}</p></body></html>";

        [Fact]
        public void OpensTheDocumentWithItsTemplateMarkupAsPlaceholders()
        {
            using (EditorHost host = new EditorHost(Template))
            {
                Assert.Equal("Editing test.htm", host.Form.Text);
                // The variable becomes a text input marked iwstype="var" whose value holds the
                // variable name.
                Assert.Contains("<p>Dear <input type=\"text\" iwstype=\"var\"", host.Html);
                Assert.Contains("value=\"USER.NAME\">", host.Html);
            }
        }

        [Fact]
        public void EditsAndFormatsText()
        {
            using (EditorHost host = new EditorHost(Page))
            {
                // Selects "Hello" at offset 5 with length 0, which puts the caret just after the
                // word, so the insert gives "Hello, dear world".
                host.Select("Hello", 5, 0);
                host.Editor.TextView.SelectedText = ", dear";
                Assert.Contains("<p>Hello, dear world</p>", host.Html);
                // An edit sets the form's documentChanged flag.
                Assert.True(host.Field<bool>("documentChanged"));

                host.Select("world");
                host.Click("miBold_Click");
                host.Click("miItalics_Click");
                // Bold and then italics on the same selection nest as <b><i>.
                Assert.Contains("<b><i>world</i></b>", host.Html);

                // the status bar's element path: each link covers its tag's name; a redraw disposes the old links
                host.Select("world");
                StatusBar bar = host.Field<StatusBar>("statusBar");
                // Draws panel 2, which builds a LinkLabel holding the element path of the
                // selection.
                StatusBarDrawItemEventArgs draw = new StatusBarDrawItemEventArgs(host.Form.CreateGraphics(), bar.Font, Rectangle.Empty, 2, DrawItemState.None, bar.Panels[2]);
                host.Click("sbPanels_DrawItem", draw);
                LinkLabel path = (LinkLabel)bar.Controls[0];
                Assert.Equal("/HTML/BODY/P/B", path.Text);
                foreach (LinkLabel.Link link in path.Links)
                    Assert.Equal(((Comzept.Genesis.NetRix.WebEditing.Elements.IElement)link.LinkData).TagName, path.Text.Substring(link.Start, link.Length));
                host.Click("sbPanels_DrawItem", draw);
                // A second draw disposes the label from the first draw.
                Assert.True(path.IsDisposed);

                host.Select("Hello");
                // Registered before the click: the modal color dialog gets Red and is confirmed
                // with OK.
                EditorHost.WhenShown(f => f.Modal, f =>
                {
                    host.Field<ColorDialog>("colorDialog").Color = Color.Red;
                    EditorHost.Find<Button>(f, "OK").PerformClick();
                });
                host.Click("miForeColor_Click");
                Assert.Contains("<font color=\"Red\">Hello</font>", host.Html);

                // Centering applies to the paragraph that holds the selection.
                host.Click("miCenter_Click");
                Assert.Contains("<p align=\"center\">", host.Html);
                host.Select("dear");
                host.Click("miNewUnorderedList_Click");
                Assert.Contains("<ul><li>", host.Html);
            }
        }

        [Fact]
        public void InsertsLinkImageTableAndIterator()
        {
            using (EditorHost host = new EditorHost(Page))
            {
                host.Select("world");
                host.Click("InsertHyperlink_Click");
                Assert.Contains("<a href=\"http://example.org/\" target=\"_blank\">world</a>", host.Html);

                host.Select("Hello", 0, 0);
                // Caret at offset 0 of "Hello", so the image is inserted before the word.
                host.Click("t11_Click");
                Assert.Contains("<img src=\"images/logo.png\">Hello", host.Html);

                EditorHost.WhenShown<NewTable>(f =>
                {
                    f.Rows.Value = 2;
                    f.Cols.Value = 3;
                    EditorHost.Find<Button>(f, "&OK").PerformClick();
                });
                // Asks for 2 rows by 3 columns; splitting on a tag gives one more part than it has
                // matches, so the counts are 2 rows and 6 cells.
                host.Click("MenuItem27_Click");
                string table = host.Html.Substring(host.Html.IndexOf("<table"));
                Assert.Equal(2, table.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(6, table.Split(new[] { "<td>" }, StringSplitOptions.None).Length - 1);

                // The iterator is shown as a placeholder marked it_begin that uses the
                // It_begin.gif image.
                host.Click("mnuInsertIterator_Click");
                Assert.Contains("iwstype=\"it_begin\" type=\"TOC\">", host.Html);
                Assert.Contains("It_begin.gif", host.Html);
            }
        }

        [Fact]
        public void SwitchesToTheSourceViewAndBack()
        {
            using (EditorHost host = new EditorHost(Template))
            {
                TabControl tabs = host.Field<TabControl>("tabControl");
                QWhale.Editor.SyntaxEdit source = host.Field<QWhale.Editor.SyntaxEdit>("txtSource");

                // Tab 1 is the source view; DoEvents lets the tab change run before the source is
                // read, and the source shows the template markup again.
                tabs.SelectedIndex = 1;
                Application.DoEvents();
                Assert.Contains("<p>Dear {%USER.NAME%}</p>", source.Text);

                source.Text = source.Text.Replace("Dear", "Hello");
                // Back on tab 0 the edited source is loaded into the design view, with the
                // variable again as a placeholder.
                tabs.SelectedIndex = 0;
                Application.DoEvents();
                Assert.Contains("<p>Hello <input type=\"text\" iwstype=\"var\"", host.Html);
            }
        }

        [Fact]
        public void ReplacesTextButNotMarkup()
        {
            // With whole word on, "p" is replaced twice in the text but not in the <p> tags, and
            // the message box reports 2.
            using (EditorHost host = new EditorHost("<html><body><p>one p and p</p></body></html>"))
            {
                string message = null;
                EditorHost.WhenShown<SearchReplace>(f =>
                {
                    EditorHost.Find<TextBox>(f, "txtSearch").Text = "p";
                    EditorHost.Find<TextBox>(f, "txtReplace").Text = "q";
                    EditorHost.Find<CheckBox>(f, "Whole word").Checked = true;
                    EditorHost.AnswerMessageBox(DialogResult.OK, text => message = text);
                    EditorHost.Find<Button>(f, "&OK").PerformClick();
                });
                host.Click("OnSearchReplace");
                Assert.Equal("<html><body><p>one q and q</p></body></html>", host.Html);
                Assert.Equal("2 replace(s).", message);
            }
        }

        [Fact]
        public void ChecksSpellingAndReplacesAMisspeltWord()
        {
            using (EditorHost host = new EditorHost("<html><body><p>Hello wrold</p></body></html>"))
            {
                // With continuous checking on, the misspelt word is colored red.
                host.Click("mnuSpellContinousCheck_Clicked");
                host.Select("wrold");
                Assert.Equal(Color.Red, host.Editor.TextView.SelectionColor);

                // A caret inside the word makes the popup list the suggestion "world" first.
                host.Select("wrold", 2, 0);
                ContextMenu menu = host.Field<ContextMenu>("contextMenu");
                host.Click("contextMenu_Popup");
                Assert.Equal("world", menu.MenuItems[0].Text);
                menu.MenuItems[0].PerformClick();
                Assert.Contains("<p>Hello world</p>", host.Html);

                // On a correctly spelt word the popup hides the separator.
                host.Select("Hello", 1, 0);
                host.Click("contextMenu_Popup");
                Assert.False(host.Field<MenuItem>("mnuContextSeparator").Visible);

                // the summary's colored view keeps its lines
                RichTextBox summary = host.Field<RichTextBox>("txtSummary");
                // The timer tick recolors the summary, and its lines must stay as they were.
                summary.Text = "Hello\nwrold";
                host.Click("tmrHTMLShow_Tick");
                Assert.Equal("wrold", summary.Lines[1]);
            }
        }

        [Fact]
        public void EditsTheFrameset()
        {
            // Three rows at 20/40/40, the third being a nested two-column frameset.
            using (EditorHost host = new EditorHost("<html><frameset rows=\"20%,40%,40%\"><frame name=\"top\" src=\"top.htm\"><frame name=\"main\" src=\"main.htm\"><frameset cols=\"50%,50%\"><frame name=\"left\" src=\"left.htm\"><frame name=\"right\" src=\"right.htm\"></frameset></frameset></html>"))
            {
                host.Click("MenuItem1_Click");
                Exception removeFrameset = null;
                EditorHost.WhenShown<FrameEditor>(f =>
                {
                    TreeView tree = EditorHost.Find<TreeView>(f);
                    // Nodes[0] is the outer frameset; its children are top, main and the nested
                    // frameset.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    EditorHost.Find<TextBox>(f, "txtCaption").Text = "menu";
                    // remove on a frameset's own page acts on frames alone
                    tree.SelectedNode = tree.Nodes[0].Nodes[2];
                    // Record.Exception keeps any exception from the remove, so the test can assert
                    // afterwards that none was thrown.
                    removeFrameset = Record.Exception(() => EditorHost.Find<Button>(f, "btnSrcRemove").PerformClick());
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    // Answers No to the question the remove button asks, then removes main.
                    EditorHost.AnswerMessageBox(DialogResult.No);
                    EditorHost.Find<Button>(f, "btnRemove").PerformClick();
                    EditorHost.Find<Button>(f, "&OK").PerformClick();
                });
                host.Click("MenuItem1_Click_2");
                // Removing main drops its 40% row, leaving "20%,40%"; the first frame now has the
                // name menu.
                Assert.Contains("<FRAMESET rows=\"20%,40%\">", host.Html);
                Assert.Contains("name=\"menu\"", host.Html);
                Assert.DoesNotContain("main.htm", host.Html);
                Assert.Null(removeFrameset);

                // the frames' context menu on a page whose frames are gone is the editor's own
                TabControl tabs = host.Field<TabControl>("tabControl");
                tabs.SelectedIndex = 1;
                Application.DoEvents();
                // Replaces the source with a page that has no frames.
                host.Field<QWhale.Editor.SyntaxEdit>("txtSource").Text = Template;
                tabs.SelectedIndex = 0;
                Application.DoEvents();
                // on a variable, which has no menu
                host.Select("iwstype", 0, 0);
                // A context menu opened on the variable placeholder must hide the frames menu
                // item.
                host.Click("HtmlEditor_ShowContextMenu", new Comzept.Genesis.NetRix.Events.ShowContextMenuEventArgs(Point.Empty));
                Assert.False(host.Field<MenuItem>("e9b6a80334ba1e3e").Visible);
            }
        }

        [Fact]
        public void ShowsThePrintPreviewWithATemplate()
        {
            using (EditorHost host = new EditorHost(Page))
            {
                // The template file supplies the header shown in the preview title.
                string template = Path.Combine(Path.GetTempPath(), "editor-print-template.htm");
                File.WriteAllText(template, "<html><body>Company header</body></html>");
                string preview = null;
                bool pages = false;
                EditorHost.WhenShown<PrinterTemplates>(f =>
                {
                    EditorHost.Find<ComboBox>(f).Text = template;
                    // Registered inside the templates dialog handler so it is in place before
                    // Preview opens the preview window.
                    EditorHost.WhenShown(p => p.Text.StartsWith("Print preview"), p =>
                    {
                        preview = p.Text;
                        pages = EditorHost.Find<PictureBox>(p) != null;
                        p.Close();
                    });
                    EditorHost.Find<Button>(f, "&Preview").PerformClick();
                });
                host.Click("PageSetupAndPrint_Click");
                // Deleted before the asserts so a failing assert does not leave the file behind.
                File.Delete(template);
                Assert.Equal("Print preview - Company header", preview);
                Assert.True(pages);
            }
        }

        [Fact]
        public void SavesThroughTheProviderWithTheTemplateMarkup()
        {
            using (EditorHost host = new EditorHost(Template))
            {
                host.Select("Dear");
                host.Click("miBold_Click");
                host.Click("MenuItem2_Click");
                // Saving turns the placeholder back into {%USER.NAME%}, does not unlock the
                // document and clears documentChanged.
                Assert.Equal("<html><body><p><b>Dear</b> {%USER.NAME%}</p></body></html>", host.Provider.SavedContent);
                Assert.False(host.Provider.SavedUnlock);
                Assert.False(host.Field<bool>("documentChanged"));
            }
            // an iterator that shows a list keeps none of its look in the editor
            using (EditorHost host = new EditorHost("<html><body>{%ITERATOR TYPE=\"TOC\" DISPLAY=\"BULLETS\"%}{%/ITERATOR%}</body></html>"))
            {
                host.Click("MenuItem2_Click");
                // The bullet list display must not put a FILTER into the saved content.
                Assert.DoesNotContain("FILTER", host.Provider.SavedContent);
            }
        }

        [Fact]
        public void ClosingAModifiedDocumentAsksToSave()
        {
            using (EditorHost host = new EditorHost(Page))
            {
                host.Select("world");
                host.Click("miBold_Click");

                // Cancel keeps the form open with nothing saved; Yes then saves with unlock,
                // closes, and writes "False" for the background spelling checker to the config.
                EditorHost.AnswerMessageBox(DialogResult.Cancel);
                host.Form.Close();
                Application.DoEvents();
                Assert.False(host.Form.IsDisposed);
                Assert.Equal(0, host.Provider.SaveCount);
                Assert.False(host.Provider.Closed);

                EditorHost.AnswerMessageBox(DialogResult.Yes);
                host.Form.Close();
                Application.DoEvents();
                Assert.Contains("<b>world</b>", host.Provider.SavedContent);
                Assert.True(host.Provider.SavedUnlock);
                Assert.True(host.Provider.Closed);
                Assert.Equal("False", host.Provider.Config["BackgroundSpellingCheckerEnabled"]);
            }
        }

        [Fact]
        public void IteratorPropertiesEditTheirPlaceholder()
        {
            using (EditorHost host = new EditorHost("<html><body><IMG iwstype=\"it_begin\" src=\"It_begin.gif\" Type=\"TOC\"></body></html>"))
            {
                host.Select("iwstype", 0, 0);
                // The caret on the placeholder puts an IWSIterator into the property grid, and
                // setting its Name writes the attribute into the HTML.
                IWSIterator iterator = Assert.IsType<IWSIterator>(host.Field<PropertyGrid>("propertyGrid").SelectedObject);
                iterator.Name = "news";
                Assert.Equal("news", iterator.Name);
                Assert.Contains("Name=\"news\"", host.Html);
            }
        }
    }
}
