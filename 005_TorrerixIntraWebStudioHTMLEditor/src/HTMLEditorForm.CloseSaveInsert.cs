/*
 * Runs the editor form's close-and-save flow and its table, element-inspector, clipboard and
 * insert commands, all driven through `htmlEditor` and `Provider`. Closing decides whether to
 * save, discard or cancel from the form's `DialogResult` and the `documentChanged` flag. It saves
 * through `Provider`, then stores window geometry and the spell-check setting. Commands that set
 * `DialogResult` to Yes before calling `Close` get a save without a prompt. Table events keep
 * `selectedFramesCount` and `currentTable` up to date, and the table menu's enabled items are
 * computed from them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.Base;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;
using Comzept.Genesis.NetRix.Events;
using QWhale.Editor;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public partial class HTMLEditorForm : Torrerix.Base.FormTemplateMain
	{
		
		/// <summary>
		/// Resolves R to Yes (save), No (discard) or Cancel (keep open); a failed save is treated
		/// like Cancel, so the form stays open.
		/// </summary>
		private void HTMLEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
      DialogResult R = DialogResult;
      bool OK = true;
      try
      {
	    if (Provider.ShouldShowSummaryPage())
	    {
	      // Edits to title or summary count as changes even when the HTML body is untouched.
	      if ((Provider.GetTitle() != txtTitle.Text) || (Provider.GetSummary() != txtSummary.Text))
	        documentChanged = true;
	    }

        // Example: the user closes with the window button and nothing changed, so DialogResult is
        // None, R becomes No and the form closes without a prompt.
        if (!documentChanged && (R != DialogResult.Yes)) R = DialogResult.No;

        // Only an undecided result, such as None with pending changes, reaches the Yes/No/Cancel
        // prompt.
        if ((R != DialogResult.Yes) && (R != DialogResult.No))
        {
          R = MessageBox.Show(this, "", Text, MessageBoxButtons.YesNoCancel);
        }

        if (R == DialogResult.Cancel)
          OK = false;
        else if (R == DialogResult.Yes)
        {
          try 
          {
            // Disables the form and shows a wait cursor, then pumps messages so both take effect
            // before the save blocks.
            Enabled = false;
            Cursor  = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {                                                                                                     
              string RH;
              // Index 1 is treated as the source tab, so its text is saved verbatim; otherwise the
              // designer's raw HTML goes through `cleanWordSpecificTags` first.
              if (tabControl.SelectedIndex == 1)
                RH = txtSource.Text;
              else
              	RH = cleanWordSpecificTags(htmlEditor.GetRawHtml());
              
			  // Title and summary are passed only when the summary page is shown; otherwise nulls
			  // are sent.
			  if (Provider.ShouldShowSummaryPage())
			    Provider.Save(RH, txtTitle.Text, txtSummary.Text, true);
			  else
			    Provider.Save(RH, null, null, true);

              documentChanged = false;
            }
            finally              
            {
              Cursor = Cursors.Default;
            }
          } 
          catch(Exception e2) 
          {
			// Re-enables the form because it stays open after a failed save.
			Enabled = true;
			Provider.HandleException(new Exception("Error saving file! " + e2.Message, e2));
			OK = false;
          }
          // If the save failed, OK is false and the finally block overwrites this with None.
          DialogResult = DialogResult.OK;
        }
        else if (R == DialogResult.No) 
          DialogResult = DialogResult.Cancel;
      }
      finally
      {
        // Config is stored only when the close goes ahead. All values are strings, for example
        // Maximized becomes "True" or "False".
        if (OK)
        {
          Hashtable config = new Hashtable();
          config.Add("Top", Top.ToString());
          config.Add("Left", Left.ToString());
          config.Add("Width", Width.ToString());
          config.Add("Height", Height.ToString());
          
          if (WindowState == FormWindowState.Maximized)
	          config.Add("Maximized", true.ToString());
          else
	          config.Add("Maximized", false.ToString());
          
		  config.Add("BackgroundSpellingCheckerEnabled", nf.Checked.ToString());
		  
          Provider.SetConfig(config);
          Provider.EditorClosing();
          StartBackgoundSpellingCheck(false);
        }
        else 
        {
          // Resetting to None makes the next close attempt start undecided again, so it re-prompts
          // if changes remain.
          DialogResult = DialogResult.None;
          e.Cancel = true;
        }
      }
		}
		
		/// <summary>
		/// Opens the editor non-modally and returns at once, so the result is always null.
		/// </summary>
		public static string Show(DataProviderBase AProvider, string AFile, string ASource, Form AParent, string ARoot)
		{
		 HTMLEditorForm P = new HTMLEditorForm(AProvider, AFile, ASource, ARoot);
		 P.Show();
		 return null;
		}

		private void SaveAndClose_Click(object sender, System.EventArgs e)
		{
      // Yes makes the closing handler save without asking.
      DialogResult = DialogResult.Yes;
      Close();
		}
		
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
      // Each toolbar button is routed to its matching handler; any other button does nothing.
      if (e.Button == tbSaveAndClose)
        SaveAndClose_Click(sender, e);
      else if (e.Button == tbProp)
        mProp_Click(sender, e);
      else if (e.Button == tbPropertiesForm)
	    Provider.ShowPropertiesForm();
		}
		
		private void inspectorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
      // Flips the check mark first, then shows or hides the inspector to match the new state.
      mnuInspector.Checked = !mnuInspector.Checked;
      if (mnuInspector.Checked) 
        mShowInspector_Click(sender, new EventArgs());
      else 
        mHideInspector_Click(sender, new EventArgs());
		}
		
		private void tbRevert_Click(object sender, System.EventArgs e)
		{
		String S;
      // A null result means nothing could be reverted. Otherwise the returned content is reloaded
      // and both change flags are cleared.
      S = Provider.Revert();
      
      if (S != null)
      {
        htmlEditor.ReLoadUrl(S, true);
        designChanged = false;
        documentChanged = false;
      }
      else 
        MessageBox.Show("");
		}
		
		private void InsertHtml(string AHtml)
		{
      htmlEditor.Document.InsertHtml(AHtml);
		}
		
		private void InsertHtml_Click(object sender, EventArgs e)
		{
      // The menu item's tag is wrapped as a start tag; for example, a tag of "br" inserts "<br>".
      if (sender is MenuItemWithTag)
		    InsertHtml("<" + ((MenuItemWithTag)sender).Tag.ToString() + ">");
	    else
		    InsertHtml("");
		}
		
    private void MenuItem2_Click_1(object sender, System.EventArgs e)
    {
		 // Swaps the clipboard's "HTML Fragment" text in as plain data, pastes it, then restores
		 // the previous clipboard contents. If that format is absent, nothing happens.
		 IDataObject OldData = Clipboard.GetDataObject();
		 string      NewData  = (string) OldData.GetData("HTML Fragment");
		 if (NewData != null)
		 {
		   Clipboard.SetDataObject(new DataObject(NewData));
		 
      htmlEditor.Paste();
		 
		   Clipboard.SetDataObject(OldData);
		 }
    }

    private void MenuItem75_Popup(object sender, System.EventArgs e)
    {
      // Merging a selection needs at least two selected cells. Directional merges and splits need
      // no multi-cell selection (a count of 0).
      mnuMergeCells.Enabled = selectedFramesCount >= 2;

      mnuMergeLeft.Enabled = htmlEditor.TableFormatter.CanMergeLeft && selectedFramesCount == 0;
      mnuMergeRight.Enabled = htmlEditor.TableFormatter.CanMergeRight && selectedFramesCount == 0;
      mnuMergeUp.Enabled = htmlEditor.TableFormatter.CanMergeUp && selectedFramesCount == 0;
      mnuMergeDown.Enabled = htmlEditor.TableFormatter.CanMergeDown && selectedFramesCount == 0;

      mnuSplitHorizontal.Enabled = htmlEditor.TableFormatter.CanSplitHorizontal && selectedFramesCount == 0; 
      mnuSplitVertical.Enabled = htmlEditor.TableFormatter.CanSplitVertical && selectedFramesCount == 0; 

      // Row and column edits and the property dialogs only need a current cell.
      mnuInsertRowAbove.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
      mnuDeleteRow.Enabled = htmlEditor.TableFormatter.CanDeleteTableRow; 
      mnuInsertRowBelow.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
      mnuInsertColumnLeft.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
      mnuInsertColumnRight.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
      mnuDeleteColumn.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
      mnuCellProperties.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
      mnuRowProperties.Enabled = (htmlEditor.TableFormatter.CurrentCell != null);
    }


    /// <summary>
    /// `currentTable` tracks the table the designer is attached to; it is cleared on unload.
    /// </summary>
    private void TableFormatter_TableLoaded(TableEventArgs e)
    {
      tbTable.Enabled = true;
      currentTable    = e.TableElement;
    }
    

    private void TableFormatter_TableUnloaded(TableEventArgs e)
    {
      tbTable.Enabled = true;
      currentTable    = null;
    }

		/// <summary>
		/// The selected cell count is kept in `selectedFramesCount` for the table menu's popup
		/// logic.
		/// </summary>
		private void TableFormatter_CellSelectionChanged(object sender, TableCellSelectionEventArgs e)
		{
      propertyGrid.SelectedObjects = (object[])e.TableCellCollection;
      lblElement.Text = e.CellCount.ToString() + " cell(s) selected";
      selectedFramesCount = e.CellCount;
      PropertyGridChanged = true;
    }

    private void TableFormatter_CellsMerged(object sender, TableCellSelectionEventArgs e)
    {
      selectedFramesCount = e.CellCount;
    }

    /// <summary>
    /// Turns on the table designer once the document has loaded, with cell selection, sliders and
    /// Tab-key handling.
    /// </summary>
    private void htmlEditor_Loaded(object sender, LoadEventArgs e)
    {
      TableDesignerProperties tdp = new TableDesignerProperties();
      tdp.WithCellSelection   = true;
      tdp.CellSelectionColor  = Color.LightGray;
      tdp.CellSelectionBorderColor = Color.Black;
      tdp.SliderAddMode       = false;
      tdp.SliderActivated     = true;
      tdp.ProcessTABKey       = true;

      htmlEditor.ActivateTableDesigner(tdp);
    }

    /// <summary>
    /// Collects named anchors (`a` elements with a non-empty name) for the hyperlink dialog's
    /// target list.
    /// </summary>
    private object[] ListOfAnchors()
    {
      ArrayList A = new ArrayList();
      foreach(AnchorElement E in htmlEditor.DocumentProperties.GetElementCollection("a"))
        if (E.name != null) 
          if (E.name.Length > 0)
            A.Add(E.name);
      return A.ToArray();
    }

    private void cbElement_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The index is checked against `parentHierarchy` because the combo may hold more entries
      // than the list.
      if (cbElements.Enabled && (cbElements.SelectedIndex < parentHierarchy.Count))
      {
        IElement E = parentHierarchy[cbElements.SelectedIndex] as IElement;
        if (E != null) 
        {
          try 
          {
            // If the element cannot be selected, the error is ignored so the property grid and
            // label still update.
            htmlEditor.Document.SetActiveElement(E, true);
          } 
          catch (Comzept.Genesis.NetRix.WebEditing.Exceptions.SelectionNotPossibleException){};
          SetPropertyGrid(E);
          lblElement.Text = E.TagName;
        }
      }
    }


    private void cbInspector_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Same as the parent combo, but it picks from `childHierarchy`.
      if (cbInspector.Enabled && (cbInspector.SelectedIndex < childHierarchy.Count))
      {
        IElement E = childHierarchy[cbInspector.SelectedIndex] as IElement;
        if (E != null) 
        {
          try 
          {
            htmlEditor.Document.SetActiveElement(E, true);
          } 
          catch (Comzept.Genesis.NetRix.WebEditing.Exceptions.SelectionNotPossibleException){};
          SetPropertyGrid(E);
          lblElement.Text = E.TagName;
        }
      }
    }

    private void InsertHyperlink_Click(object sender, System.EventArgs e)
    {
      string Href   = "";
      string Target = "";
      AnchorElement A = null;
      bool IsNew = false;

      // Walks up from the selection to edit an enclosing link. Otherwise it inserts a new link and
      // walks up from the inserted element to find its anchor.
      IElement E = htmlEditor.Selection.Element;
      while ((E != null) && !(E is AnchorElement))
        E = E.GetParent();

      if (E is AnchorElement)
      {
        A      = (AnchorElement) E;
        Target = A.target;
        Href   = A.href;
      }
      else
      {
        try
        {
          E = htmlEditor.Document.InsertHyperlink();
          while ((E != null) && !(E is AnchorElement))
            E = E.GetParent();
          if (E is AnchorElement)
            A = (AnchorElement) E;
          else
            A = null;
        }
        catch (Exception) {};
        if (A == null)
        {
          MessageBox.Show("");
          return;
        }
        IsNew = true;
      }

      // Decodes encoded braces and percent signs for display. %25 is handled last, so "%257B"
      // shows as "%7B" rather than "{".
      Href = Href.Replace("%7B", "{").Replace("%7D", "}").Replace("%25", "%");
      // If the user cancels, a link created just now is removed; an existing link is left
      // unchanged.
      if (Provider.ShowHyperlinkDialog(Target, Href, ListOfAnchors()))
      {
        A.target = Provider.GetHyperlinkTarget();
        try
        {
          A.href = Provider.GetHyperlinkUrl();
        }
        catch (Exception) {};
        // Newly created anchors get the double-click handler.
        if (IsNew)
          A.OnDblClick += new DocumentEvent(edit_OnModifyAppletData);
      }
      else if (IsNew)
        htmlEditor.Selection.RemoveHyperlink();
    }

    private void tImage_Click(object sender, System.EventArgs e)
    {
    }

    private void MenuItem15_Click(object sender, System.EventArgs e)
    {
    }

    private void t11_Click(object sender, System.EventArgs e)
    {
      // The image is inserted only after the dialog is confirmed; its src is then set from the
      // provider.
      if (Provider.ShowImageDialog(""))
      {
        ImageElement A = (ImageElement) htmlEditor.Document.InsertImage();
        A.src = Provider.GetImageUrl();
      };
    }

    private void MenuItem18_Click(object sender, System.EventArgs e)
    {
    }

    private void MenuItem27_Click(object sender, System.EventArgs e)
    {
      NewTable F = new NewTable();
      if (F.ShowDialog() == DialogResult.OK)
      {
        int Rw = (int) F.Rows.Value;
        int C  = (int) F.Cols.Value;
        int B  = (int) F.Border.Value;
        int W  = (int) F.TableWidth.Value;
        // The table is created with width "600", then border and a pixel width from the dialog are
        // applied.
        TableElement T = (TableElement)htmlEditor.Document.InsertTable(Rw, C, "600");
        T.border = B;
        T.width  = System.Web.UI.WebControls.Unit.Pixel(W);
      }
    }

    private void MenuItem42_Click(object sender, System.EventArgs e)
    {
    }

    private void MenuItem21_Click(object sender, System.EventArgs e)
    {
    }

    private void MenuItem48_Click(object sender, System.EventArgs e)
    {
      htmlEditor.Document.InsertHorizontalRule();
    }

    private void MenuItem43_Click(object sender, System.EventArgs e)
    {
      // Copy is sent to whichever control type matches the active control first; other controls
      // are ignored.
      if (ActiveControl is TextBox)
	      ((TextBox)ActiveControl).Copy();
	   else
      if (ActiveControl is SyntaxEdit)
        ((SyntaxEdit)ActiveControl).Selection.Copy();
	   else
	   if (ActiveControl is HtmlEditor)
	      ((HtmlEditor)ActiveControl).Copy();
	   else
	   if (ActiveControl is RichTextBox)
	      ((RichTextBox)ActiveControl).Copy();
    }
	}
}
