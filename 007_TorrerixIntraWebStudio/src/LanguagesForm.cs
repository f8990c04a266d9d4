/*
 * A dialog that lists the languages loaded from the server and lets the user add or edit one.
 * FLangs holds the list from the last load, and a list box selection maps to a language ID through
 * it. Add and Edit open LanguageDetailForm, save a confirmed result with ServerLogic.SetLanguage,
 * and then reload the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio.WebService;
using Torrerix.IntraWeb.Studio.DB.Logic;

using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio
{
  public partial class LanguagesForm : FormTemplateDialog
  {
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonRefresh;
    private System.Windows.Forms.ListBox listBoxLanguages;

    private IWSStringDictionary FLangs;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public LanguagesForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Maps the list box selection to an ID through FLangs, so the selection is only meaningful
    /// while FLangs comes from the same load that filled the list box.
    /// </summary>
    private int GetLangID()
    {
      return FLangs.GetIDByIndex(listBoxLanguages.SelectedIndex);
    }

    private void RefreshLangs()
    {
      // FLangs is replaced before the list box is refilled so that list box indexes keep matching
      // FLangs.
      FLangs = ServerLogic.GetLanguageList();
      FLangs.AddToListBox(listBoxLanguages);
    }

    private void buttonRefresh_Click(object sender, EventArgs e)
    {
      RefreshLangs();
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
      LanguageInfo lang = LanguageDetailForm.Add();
      if (lang!=null)
      {
        // The new language still carries ID -1 from LanguageDetailForm.Add when it is passed to
        // SetLanguage.
        ServerLogic.SetLanguage(lang);
        RefreshLangs();
      }
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
      int id = GetLangID();
      // IDs of zero or below skip editing entirely.
      if (id>0)
      {
        // The record is read fresh from the server, and Edit keeps its ID, so SetLanguage receives
        // the existing ID.
        LanguageInfo langEdited = LanguageDetailForm.Edit(ServerLogic.GetLanguage(id));
        if (langEdited!=null)
        {
          ServerLogic.SetLanguage(langEdited);
          RefreshLangs();
        }
      }
    }
  }
}
