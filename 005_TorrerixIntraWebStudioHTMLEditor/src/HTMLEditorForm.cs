/*
 * Hosts the HTML editor form's handlers that connect toolbar buttons, menu items and dialogs to
 * the htmlEditor control and the Provider dialogs. Most handlers read a button's pushed state or a
 * menu item's checked state and copy it onto an editor property, so the visible UI and the editor
 * settings stay in step. The hyperlink dialog routes on the runtime type name of the edited object
 * and returns a DialogResult. Dispose also releases the form's share of a word list held in a
 * shared cache with use counts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using Comzept.Genesis.NetRix;
using WebEditing = Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
  //---------------------------------------------------------------------
  public partial class HTMLEditorForm : Torrerix.Base.FormTemplateMain
  {
    /// <summary>
    /// Bit masks tested against the integer value of the editor's connection state in
    /// GetConnectionState; several can be set at once.
    /// </summary>
    private const int ConnectionModem      = 1;
    private const int ConnectionLan        = 2;
    private const int ConnectionProxy      = 4;
    private const int ConnectionOffline    = 32;
    private const int ConnectionConfigured = 64;
    //---------------------------------------------------------------------
    private DialogResult ShowHyperlinkDialog(
      ITypeDescriptorContext e, ref string hyperlink)
    {
      // Cancel is the default, so closing any dialog without confirming leaves the caller with
      // Cancel.
      DialogResult Result = DialogResult.Cancel;

      // anstatt die Reverse Proxy zu konfigurieren :
      hyperlink = hyperlink.Replace( "%7B", "{" ).Replace( "%7D", "}" ).Replace( "%25", "%" );

      // Routing compares the full runtime type name string, so a subclass of a handled element
      // type falls through to the file dialog branch.
      string typeName = e.Instance.GetType().ToString();
      if (typeName == "Comzept.Genesis.NetRix.WebEditing.Elements.AnchorElement")
      {
        WebEditing.Elements.AnchorElement anchor =
          (WebEditing.Elements.AnchorElement)e.Instance;
        // The anchor's current target, the decoded URL and the list from ListOfAnchors seed the
        // dialog; the URL and target are read back only if the dialog reports true.
        if (Provider.ShowHyperlinkDialog(
          anchor.target, hyperlink, ListOfAnchors()))
        {
          hyperlink = Provider.GetHyperlinkUrl();
          anchor.target = Provider.GetHyperlinkTarget();
          Result = DialogResult.OK;
        }
      }
      else if (typeName == string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1892029295))
        || typeName == string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1625681322))
        || typeName == string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 908313030)))
      {
        // These three types get Ignore, which tells the caller no dialog was shown and the value
        // was left alone.
        Result = DialogResult.Ignore;
      }
      else if (typeName == string.Intern(
        Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 642345703)))
      {
        if (Provider.ShowImageDialog(hyperlink))
        {
          hyperlink = Provider.GetImageUrl();
          Result = DialogResult.OK;
        }
      }
      else
      {
        // Fallback for any other type: the chosen local file path becomes the hyperlink.
        dlgOpenHtml.Filter = string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1002723799));
        if (dlgOpenHtml.ShowDialog() == DialogResult.OK)
        {
          hyperlink = dlgOpenHtml.FileName;
          Result = DialogResult.OK;
        }
      }

      return Result;
    }
    //---------------------------------------------------------------------
    protected override void Dispose( bool disposing )
    {
      // Managed components are freed only on explicit disposal; the word-list release below runs
      // on every path, finalization included.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      // Any exception from base disposal is caught, so the shared word-list count is still
      // decremented.
      try
      {
        base.Dispose( disposing );
      }
      catch{}

      if (dictionaryName != null)
      {
        // Each form holding a dictionary adds one to Usage; the last form to release it disposes
        // the word list and drops the cache entry. Example: two forms share an entry with Usage 2;
        // the first Dispose leaves 1 and keeps the list, the second reaches 0 and removes it.
        IWSWordListEntry entry = ((IWSWordListEntry)wordListCache[dictionaryName]);
        if (entry != null)
        {
          entry.Usage--;
          if (entry.Usage == 0) 
          {
            if (entry.WordList != null)
            {
              entry.WordList.Dispose();
              entry.WordList = null;
            }
            wordListCache.Remove(dictionaryName);
          }
        }
        // Clearing the name makes a second Dispose call skip this block, so the count is not
        // decremented twice.
        dictionaryName = null;
        wordDictionary = null;
      }
    }
    private string GetConnectionState()
    {
      string state;

      // The result is a prefix, the raw flag number and a period, then one text per set bit in a
      // fixed order: LAN, modem, proxy, then Online or Offline.
      InternetConnectState connection = htmlEditor.GetConnectionState();
      int flags = (int)connection;
      state = string.Intern(
        Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 410916541))
        + flags + ".";
      if ((flags & ConnectionLan) != 0)
        state = state + string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 856130076));
      if ((flags & ConnectionModem) != 0)
      {
        state = state + string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 149475533));
        // The configured bit matters only for a modem. Example: flags 65 (modem 1 plus configured
        // 64) gives the modem text, the configured variant, then " Online".
        if ((flags & ConnectionConfigured) != 0)
          state = state + string.Intern(
            Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1050252748));
        else
          state = state + string.Intern(
            Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1691306870));
      }
      if ((flags & ConnectionProxy) != 0)
        state = state + string.Intern(
          Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 116094943));

      // Online or Offline is always appended, decided only by the offline bit.
      if ((flags & ConnectionOffline) != 0)
        state = state + " Offline";
      else
        state = state + " Online";

      return state;
    }
    //---------------------------------------------------------------------
    private void BeAbsoluteMenu_Click(object sender, EventArgs e)
    {
      // Flipping the menu check first and then copying it keeps the menu item and the editor
      // setting the same.
      gi.Checked = !gi.Checked;
      htmlEditor.AbsolutePositioningEnabled = gi.Checked;
    }
    //---------------------------------------------------------------------
    private void SwitchChecked(object sender, System.EventArgs e)
    {
      ((MenuItem)sender).Checked = !((MenuItem)sender).Checked;
    }
    //---------------------------------------------------------------------
    private void SetEditMenu( bool state )
    {
      // Menus, design mode and the formatting toolbar buttons are switched together, so formatting
      // commands are never enabled while the document is not in design mode.
      mnuEdit.Enabled                  = state;
      mnuFormat.Enabled                  = state;
      mnuInsert.Enabled                  = state;
      df02672978c33467.Enabled    = state;

      htmlEditor.DesignModeEnabled        = state;

      tbSuperscript.Enabled                  = state;
      tbSubscript.Enabled    = state;
      tbAlignLeft.Enabled                  = state;
      tbAlignCenter.Enabled                  = state;
      ky.Enabled                  = state;
      tbAlignRight.Enabled    = state;
      kz.Enabled                  = state;
      tbNumberedList.Enabled    = state;
      lf.Enabled                  = state;
      c0424b3bb12df3ba.Enabled    = state;
      tbBulletedList.Enabled                  = state;
      tbIndent.Enabled                  = state;
      tbOutdent.Enabled                  = state;
      tbInsertTable.Enabled                  = state;
    }
    //---------------------------------------------------------------------
    private void toolBarRightClick(object sender, 
      ToolBarButtonClickEventArgs e)
    {
      // Dispatch uses the lower-cased button tag, so tags match case-insensitively; an unknown tag
      // does nothing.
      switch ((string)e.Button.Tag.ToString().ToLower())
      {
        case "show_html":
          // The pushed state of the HTML toggle decides whether editing is turned on or off as a
          // whole.
          if (e.Button.Pushed)
            SetEditMenu(true);
          else
            SetEditMenu(false);
          break;
        case "show_grid":
          htmlEditor.GridVisible = e.Button.Pushed;
          // Snapping depends on the grid. Hiding the grid also releases the snap button, assumed
          // to be Buttons[3], and turns snapping off.
          if (!e.Button.Pushed)
          {
            b44c7c15d45d98f2.Buttons[3].Pushed = false;
            htmlEditor.SnapEnabled = false;
          }
          break;
        case "snap_grid":
          htmlEditor.SnapEnabled = e.Button.Pushed;
          if (e.Button.Pushed)
          {
            // Turning snapping on forces the grid button, assumed to be Buttons[2], and the grid
            // itself on. Reordering these toolbar buttons would break both couplings.
            b44c7c15d45d98f2.Buttons[2].Pushed = true;
            htmlEditor.GridVisible = true;
          }
          break;
        case "show_border":
          htmlEditor.BordersVisible = e.Button.Pushed;
          break;
        case "element_helpline":
          // Which handler runs depends on which menu item is checked, tested in this order; if
          // neither is checked the button does nothing.
          if (ip.Checked)
            menuItem29_Click(sender, new System.EventArgs());
          else if (gb.Checked)
            menuItemActivateHelpLine_Click(sender, new System.EventArgs());
          break;
        case "show_helpline":
          if (e.Button.Pushed)
          {
            WebEditing.Behaviors.HelpLine.HelpLine helpLine = htmlEditor.HelpLine;
            // Snap options are set before activation so the help line starts with snapping in
            // effect.
            helpLine.SnapElements = true;
            helpLine.SnapEnabled = true;
            htmlEditor.ActivateHelpLine();
          }
          else
          {
            htmlEditor.DeactivateHelpLine();
          }
          break;
        case "element_multisel":
          htmlEditor.MultipleSelectionEnabled = e.Button.Pushed;
          break;
        case "element_abs":
          htmlEditor.AbsolutePositioningEnabled = e.Button.Pushed;
          break;
        case "element_linkcss":
          htmlEditor.LinkedStylesheetsEnabled = e.Button.Pushed;
          break;
        case "element_table":
          if (e.Button.Pushed)
          {
            // construct table-designer properties 
            TableDesignerProperties tdprops = new TableDesignerProperties();

            // The options are read from the menu items each time the designer is activated, so a
            // change to those items takes effect only on the next activation.
            tdprops.WithCellSelection = hw.Checked;
            tdprops.CellSelectionColor = Color.LightGray;
            tdprops.CellSelectionBorderColor = Color.Black;
            tdprops.SliderAddMode = hx.Checked;
            tdprops.SliderActivated = io.Checked;
            tdprops.ProcessTABKey = true; // Enable the TAB-Key for the table-control

            htmlEditor.ActivateTableDesigner(tdprops);
          }
          else
          {
            htmlEditor.DeactivateTableDesigner();
          }
          break;
        case "element_autourl":
          htmlEditor.AutoUrlModeEnabled = e.Button.Pushed;
          break;
      }
    }
    //---------------------------------------------------------------------
    private void toolBarLeftClick(object sender, ToolBarButtonClickEventArgs e)
    {
      ToolBarButton button = e.Button;
      // A button without a tag becomes an empty string, so the comparisons below do not throw on
      // null.
      string command     = (button.Tag != null) ? button.Tag.ToString() : string.Empty;

      // Only the first matching command runs; a tag that matches none of them is ignored.
      if (command == 
        string.Intern(Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f(
        "", 1833727741))
       ) htmlEditor.Redo();
      else if (command == 
        string.Intern(Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f(
        "", 631463501))
        ) htmlEditor.Delete();
      else if (command == 
        string.Intern(Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f(
        "", 1765088402))
        ) menuItem36_Click(sender, new
        System.EventArgs());
    }
    //---------------------------------------------------------------------
    private void toolBarButton4_Click(object sender, System.EventArgs e)
    {
      // Redo is attempted only when the editor reports something to redo.
      if (htmlEditor.CanRedo)
        htmlEditor.Redo();
    }
    //---------------------------------------------------------------------
    private void toolBarButton13_Click(object sender, System.EventArgs e)
    {
      htmlEditor.Selection.ClearSelection();
    }
    //---------------------------------------------------------------------
    private void toolBarButton14_Click(object sender, System.EventArgs e)
    {
      htmlEditor.Delete();
    }
    //---------------------------------------------------------------------
    private void menuItemFind_Click(object sender, System.EventArgs e)
    {
      // Find runs only when the first tab is selected, and only after the search dialog has been
      // created; otherwise the call does nothing.
      if (tabControl.SelectedIndex == 0)
      {
        if (searchReplaceDialog != null)
        {
          // Search text, case matching, whole-word and direction all come from the last state of
          // the search dialog.
          bool found = htmlEditor.Find(searchReplaceDialog.Search, 
            searchReplaceDialog.Match, searchReplaceDialog.Word, 
            searchReplaceDialog.Up);
          if (!found)
          {
            string NotFound = string.Intern(
              Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f(
              "", 2049241170)) + searchReplaceDialog.Search + 
              string.Intern(Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs.c57a6315d050c928.dd0a22b50fc46e2f(
              "", 1932414396));
            MessageBox.Show(NotFound);
          }
        }
      }
    }
    //---------------------------------------------------------------------
    private void toolBarButtonAttribEditor_Click(object sender, System.EventArgs e)
    {
      
      // The editor dialog gets the selection's full outer HTML, and it is written back only on OK,
      // so cancelling leaves the document unchanged.
      EditTag attributeEditor = new EditTag();

      string sOuterHtml = htmlEditor.Selection.GetOuterHtml();
      attributeEditor.HtmlText = sOuterHtml;
      if (attributeEditor.ShowDialog() == DialogResult.OK)
      {
        sOuterHtml = attributeEditor.HtmlText;
        htmlEditor.Selection.SetOuterHtml(sOuterHtml);
      }
    }
    //---------------------------------------------------------------------
    private void toolBarButton6_Click(object sender, System.EventArgs e)
    {
      MetaTag MetaTagEditor = new MetaTag();
      // Meta tags follow the same pattern: they are copied into the dialog and assigned back only
      // when the user confirms.
      MetaTagEditor.MetaElements = htmlEditor.DocumentProperties.NamedMetaTags;
      if (MetaTagEditor.ShowDialog() == DialogResult.OK)
        htmlEditor.DocumentProperties.NamedMetaTags = MetaTagEditor.MetaElements;
    }
    //---------------------------------------------------------------------
    private void toolBarButton2_Click(object sender, System.EventArgs e)
    {
      Provider.ShowPropertiesForm();
    }
    //---------------------------------------------------------------------
    private void edit_OnModifyAppletData(
      Comzept.Genesis.NetRix.Events.DocumentEventArgs e)
    {
      // The source element must be an anchor; any other element makes this cast throw an
      // InvalidCastException.
      WebEditing.Elements.AnchorElement anchor
        = ((WebEditing.Elements.AnchorElement)e.SrcElement);

      // The anchor's href is passed as it stands, without the percent decoding that
      // ShowHyperlinkDialog applies, and both href and target change only on confirmation.
      if (Provider.ShowHyperlinkDialog(anchor.target, anchor.href, ListOfAnchors()))
      {
        anchor.href  = Provider.GetHyperlinkUrl();
        anchor.target = Provider.GetHyperlinkTarget();
      }
    }
  }
}
