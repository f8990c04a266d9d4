/*
 * Menu and status-bar handlers of the HTML editor form that pass each command to the htmlEditor
 * control: colors, block formats, lists, inline toggles, alignment, glyph display, table editing
 * and iframe insertion. Most handlers make one call into htmlEditor.TextFormatting,
 * htmlEditor.Document or a TableFormatter. The table commands share one guard on the currentTable
 * field and stop with a message when it is null. The status-bar draw handler turns parentHierarchy
 * into a clickable tag path whose links carry the elements, so LinkClicked can load the chosen
 * element into the property grid. Inserted iframes get a double-click handler that offers to load
 * their source.
 */
namespace Torrerix.IntraWeb.Studio.HTMLEditor;

using System;
using System.Drawing;
using System.Windows.Forms;

using Torrerix.Base;

using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.Glyphs;
using Comzept.Genesis.NetRix.Events;

public partial class HTMLEditorForm : FormTemplateMain {

    /// <summary>
    /// Seeds the shared colorDialog with the current background color, so Cancel changes nothing.
    /// The picked color is applied only on OK.
    /// </summary>
    private void miBackColor_Click(object sender, EventArgs e) {
        Color color = htmlEditor.TextFormatting.BackColor;
        colorDialog.Color = color;
        if (colorDialog.ShowDialog() == DialogResult.OK)
            htmlEditor.TextFormatting.BackColor = colorDialog.Color;
    }

    /// <summary>
    /// Same pattern as the background handler, applied to the text color.
    /// </summary>
    private void miForeColor_Click(object sender, EventArgs e) {
        Color color = htmlEditor.TextFormatting.ForeColor;
        colorDialog.Color = color;
        if (colorDialog.ShowDialog() == DialogResult.OK)
            htmlEditor.TextFormatting.ForeColor = colorDialog.Color;
    }

    private void miParagraph_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.P);
    }
    private void miPre_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.Pre);
    }
    /// <summary>
    /// Despite the name, this applies a blockquote block format. miPre2 applies address and miPre3
    /// applies div.
    /// </summary>
    private void miPre1_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.Blockquote);
    }
    private void miPre2_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.Address);
    }
    private void miPre3_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.Div);
    }

    private void miHeader1_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.H1);
    }
    private void miHeader2_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.H2);
    }
    private void miHeader3_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.H3);
    }
    private void miHeader4_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.H4);
    }
    private void miHeader5_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.H5);
    }
    private void miHeader6_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.H6);
    }
    private void miListItem_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.Li);
    }

    /// <summary>
    /// Turns the current selection into an ordered list through the document, not the text
    /// formatter.
    /// </summary>
    private void miNewOrderedList_Click(object sender, EventArgs e) {
        htmlEditor.Document.CreateOrderedList();
    }
    private void miNewUnorderedList_Click(object sender, EventArgs e) {
        htmlEditor.Document.CreateUnorderedList();
    }

    private void miBold_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.ToggleBold();
    }
    private void miItalics_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.ToggleItalics();
    }
    private void miUnderline_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.ToggleUnderline();
    }
    private void miStike_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.ToggleStrikethrough();
    }
    private void miSubscript_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.ToggleSubscript();
    }
    private void miSuperscript_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.ToggleSuperscript();
    }

    private void miLeft_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetAlignment(Alignment.Left);
    }
    private void miCenter_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetAlignment(Alignment.Center);
    }
    private void miRight_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.SetAlignment(Alignment.Right);
    }
    private void miIndent_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.Indent();
    }
    private void miUnindent_Click(object sender, EventArgs e) {
        htmlEditor.TextFormatting.UnIndent();
    }
    /// <summary>
    /// miGlyphClick always sets GlyphsVisible to true, so the hide must come after it. Swapping
    /// these two lines would leave glyphs shown. The call still moves the check mark to ip.
    /// </summary>
    private void miOff_Click(object sender, EventArgs e) {
        miGlyphClick(ip);
        htmlEditor.GlyphsVisible = false;
    }
    /// <summary>
    /// Works as a radio group: it clears Checked on all seven glyph items, checks only the one
    /// passed in, and turns glyphs on. Each glyph-kind handler sets GlyphKind first and then calls
    /// this.
    /// </summary>
    private void miGlyphClick(MenuItem sender) {
        ip.Checked = false;
        gb.Checked = false;
        gc.Checked = false;
        gd.Checked = false;
        ge.Checked = false;
        cf52b649c51ea091.Checked = false;
        da6713eadcaedd7d.Checked = false;
        sender.Checked = true;
        htmlEditor.GlyphsVisible = true;
    }
    private void miAll_Click(object sender, EventArgs e) {
        htmlEditor.GlyphKind = HtmlGlyphsKind.AllTags;
        miGlyphClick(gb);
    }
    private void miBlockGlyph_Click(object sender, EventArgs e) {
        // The menu names do not match the kinds: this item selects script tags, and the next three
        // select style, comment and area tags.
        htmlEditor.GlyphKind = HtmlGlyphsKind.ScriptTags;
        miGlyphClick(gc);
    }
    private void miInline_Click(object sender, EventArgs e) {
        htmlEditor.GlyphKind = HtmlGlyphsKind.StyleTags;
        miGlyphClick(gd);
    }
    private void miTable_Click(object sender, EventArgs e) {
        htmlEditor.GlyphKind = HtmlGlyphsKind.CommentTags;
        miGlyphClick(ge);
    }
    private void miOverlap_Click(object sender, EventArgs e) {
        htmlEditor.GlyphKind = HtmlGlyphsKind.AreaTags;
        miGlyphClick(cf52b649c51ea091);
    }
    private void miUnknownGlyph_Click(object sender, EventArgs e) {
        htmlEditor.GlyphKind = HtmlGlyphsKind.UnknownTags;
        miGlyphClick(da6713eadcaedd7d);
    }

    private void miRemoveCaption_Click(object sender, EventArgs e) {
        htmlEditor.TableFormatter.RemoveCaption();
    }
    /// <summary>
    /// Adds a caption to the current table and gives it placeholder content that the user can
    /// select and edit.
    /// </summary>
    private void miAddCaption_Click(object sender, EventArgs e) {
        CaptionElement caption = htmlEditor.TableFormatter.AddCaption();
        caption.Content = "[Add Caption]";
    }
    /// <summary>
    /// Each table command below needs currentTable. When it is null the user gets a message and the
    /// document is left as is. Cell merge, split, insert and delete go through
    /// htmlEditor.TableFormatter.
    /// </summary>
    private void miMergeCellUp_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.MergeUp();
    }
    private void miMergeCellDown_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.MergeDown();
    }
    private void miDeleteCell_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.DeleteCell();
    }
    private void miInsertCell_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.InsertCell();
    }
    private void miSplitCellsVertically_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.SplitVertical();
    }
    private void miMergeCellRight_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.MergeRight();
    }
    private void miSplitCellsHorizontally_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.SplitHorizontal();
    }
    /// <summary>
    /// Row and column commands use the formatter of currentTable itself rather than the editor's
    /// formatter.
    /// </summary>
    private void miDeleteRow_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        currentTable.TableFormatter.DeleteTableRow();
    }
    private void miDeleteColumn_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        currentTable.TableFormatter.DeleteTableColumn();
    }
    private void miInsertRow_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        currentTable.TableFormatter.InsertTableRow();
    }
    private void miInsertColumn_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        currentTable.TableFormatter.InsertTableColumn();
    }
    /// <summary>
    /// Uses its own message because merging works on a selected block of cells, not a single
    /// clicked cell.
    /// </summary>
    private void miMergeCells_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must select a valid block of table cells to access this functionality");
            return;
        }

        htmlEditor.TableFormatter.MergeCells();
    }
    private void miMergeCellLeft_Click(object sender, EventArgs e) {
        if (currentTable == null) {
            MessageBox.Show("You must click a table cell to access this functionality");
            return;
        }
        htmlEditor.TableFormatter.MergeLeft();
    }

    /// <summary>
    /// Paints the element path into the status bar on each owner-draw, and does nothing while
    /// parentHierarchy is null.
    /// </summary>
    private void sbPanels_DrawItem(object sender, StatusBarDrawItemEventArgs ea) {
        if (parentHierarchy != null) {

            // Get count of panels that come before the info panel
            int panelCount = statusBar.Panels.IndexOf(sbpPath);

            // Initialize location for the first label
            int x = 4;
            // x starts 4 pixels in and adds the width of every panel before sbpPath. With
            // preceding widths of 100 and 150, x becomes 254. If sbpPath is not in the collection,
            // IndexOf gives -1 and x stays 4.
            for (int nPanel = 0; nPanel < panelCount; nPanel++)
                x += statusBar.Panels[nPanel].Width;

            // The draw Graphics is used only to measure the label text.
            Graphics gfx = ea.Graphics;

            // The loop below disposes Controls[0] until none remain. Disposing a control removes
            // it from its parent's collection, so the label from the previous draw is gone before
            // a new one is added.
            Font f = statusBar.Font;

            // We have to recreate the controls each time the node is changed
            while (statusBar.Controls.Count > 0)
                statusBar.Controls[0].Dispose();
            // Add the navigation links dynamically
            LinkLabel l = new LinkLabel();
            // One LinkLabel holds the whole path. Each tag is its own link region whose LinkData
            // is the element, which LinkClicked reads back.
            l.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkClicked);

            int linkStart = 0;
            // loop through at most 6 elements starting at last
            const int MAX_TAGS = 6;
            // Shows at most six entries, from index min(6, Count)-1 down to 0, so the highest
            // index is written first. With an empty hierarchy this is -1, the loop is skipped, and
            // an empty label is still added.
            int numOfTagsToDisplay = Math.Min(MAX_TAGS, parentHierarchy.Count) - 1;

            for (int i = numOfTagsToDisplay; i >= 0; i--) {
                IElement cur = (IElement)parentHierarchy[i];

                l.Text += string.Format("/{0}", cur.TagName);
                // keep tacking onto the existing links collection
                l.Links.Add(linkStart + 1, cur.TagName.Length, cur);
                // Each segment is "/" plus the tag name, and the link skips the slash. For TABLE
                // then TR, the first link starts at 1 with length 5 and linkStart becomes 6. The
                // second link starts at 7 with length 2 in "/TABLE/TR".
                linkStart += cur.TagName.Length + 1;
            }

            // Size the control and add it to the status bar
            l.Font = f;

            l.Location = new System.Drawing.Point(x, 4);

            // The label is sized to the measured text, rounded up to whole pixels in both
            // directions.
            int cX = (int)System.Math.Ceiling(gfx.MeasureString(l.Text, f).Width);
            int cY = (int)System.Math.Ceiling(gfx.MeasureString(l.Text, f).Height);
            l.Size = new System.Drawing.Size(cX, cY);

            statusBar.Controls.Add(l);
        }
    }

    /// <summary>
    /// The link data set in sbPanels_DrawItem is the element. This shows its tag name and loads it
    /// into the property grid.
    /// </summary>
    private void LinkClicked(object sender,
        LinkLabelLinkClickedEventArgs e) {
        IElement element = (IElement)e.Link.LinkData;
        lblElement.Text = element.TagName;
        SetPropertyGrid(element);
    }

    private void statusBarPanel3_Click(object sender, StatusBarPanelClickEventArgs e) {
    }
    /// <summary>
    /// Inserts an iframe only if a file was chosen, and the dialog's file name becomes its src. The
    /// double-click hook lets iframe_OnDoubleClick offer to open that file.
    /// </summary>
    private void miInsertIFrame_Click(object sender, EventArgs e) {
        if (dlgIFrameSource.ShowDialog() == DialogResult.OK) {
            IFrameElement f = (IFrameElement)this.htmlEditor.Document.InsertIFrame();
            // Set the url on the iframe to the inserted node
            f.src = dlgIFrameSource.FileName;

            // Hook the doubleclick event of the node
            ((Element)f).OnDblClick += new DocumentEvent(iframe_OnDoubleClick);
        }
    }

    /// <summary>
    /// Handles both iframe and frame elements. For any other source, p stays empty and the prompt
    /// names no target. The editor loads p only when the user answers Yes.
    /// </summary>
    private void iframe_OnDoubleClick(DocumentEventArgs args) {
        // Ask before navigating to the source of the frame
        string p = string.Empty;

        if (args.SrcElement is IFrameElement) {
            IFrameElement fe = (IFrameElement)args.SrcElement;
            p = fe.src;
        }
        if (args.SrcElement is FrameElement) {
            FrameElement fe = (FrameElement)args.SrcElement;
            p = fe.src;
        }

        DialogResult dr = MessageBox.Show("Kick off navigation to " + p + "?", "Confirm", MessageBoxButtons.YesNo);

        if (dr == DialogResult.Yes)
            htmlEditor.LoadUrl(p);
    }
}
