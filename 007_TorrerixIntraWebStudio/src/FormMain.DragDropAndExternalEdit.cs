/*
 * Handles drag-and-drop into the folder tree and document list, deleting and renaming folders and
 * documents, the property dialogs, and opening documents in the internal editor, an external
 * editor or a viewer. Files dropped from the file system go through ImportFiles, which reports
 * progress and asks before replacing a document of the same name. Tree nodes and selected list
 * items dropped on a tree node are moved or copied through the server folder objects, and then the
 * folder involved is reloaded and the list refilled. Editing and viewing first write document
 * content into the shared temporary folder through ExportItem, and each target path there passes
 * through PathInTempDir. SetBusy and SetIdle wrap server calls in try/finally, so the busy count
 * stays balanced even when a call throws.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Net.Sockets;
using System.IO;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.WebService;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.HTMLEditor;


namespace Torrerix.IntraWeb.Studio
{
  public partial class FormMain : FormTemplateMain
  {
    #region treeView

    #region doDragDrop

    /// <summary>
    /// Imports each path in order into aFolder: directories through ImportFolder, files through
    /// ImportFile, and paths that are neither are skipped. The progress form is closed in finally,
    /// so it disappears even when an import throws, and the exception still goes on to the caller.
    /// </summary>
    private void ImportFiles(ServerFolder aFolder, string[] lstFiles)
    {
      ImportProgressForm frm = new ImportProgressForm(lstFiles.Length);

      try
      {
        frm.Show();

        int aCount;

        for (aCount = 0; aCount < lstFiles.Length; aCount++)
        {
          string docname = lstFiles.GetValue(aCount).ToString();
          // Progress is reported before the import, so the form shows the path being worked on.
          frm.FileDone(docname);

          if (Directory.Exists(docname))
            aFolder.ImportFolder(docname);
          else if (File.Exists(docname))
          {
            string myString = docname;
            char charToFind = Path.DirectorySeparatorChar;
            int searchPos;
            // LastIndexOf gives -1 when the path has no separator, so Substring(0) keeps the whole
            // string; a path ending in a separator and then "logo.gif" gives "logo.gif".
            searchPos = (myString.LastIndexOf(charToFind));
            
            string nameOfTheDoc = docname.Substring(searchPos+1);
            if (aFolder.GetObject(nameOfTheDoc) != null)
            {

              // The default button is No, so pressing Enter keeps the existing document; declining
              // skips only this file.
              if (MessageBox.Show(frm, "This folder already contains a file named '" + nameOfTheDoc + "'.\nDo you want to replace it?",
                 "IntraWeb Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                 MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                aFolder.ImportFile(docname);
            }
            else
            {
              aFolder.ImportFile(docname);
            }

          }

          // Cancel is checked after each path, so the path in progress is always finished before
          // the loop stops.
          if (frm.ShouldCancel())
          {
            MessageBox.Show(frm, "The operation was cancelled. Some of the files were not imported.", "Import");
            break;
          }
        }
      }
      finally
      {
        frm.Close();
      }
  }

    /// <summary>
    /// Files dropped here go into the folder selected at drop time, not the node under the pointer.
    /// Any exception from reading the drop data or importing is swallowed, and the folder is
    /// reloaded and the list refilled in both cases, so a partial import still shows.
    /// </summary>
    private void treeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      try
      {
        Array lstFiles;

        lstFiles = (Array)(e.Data.GetData(DataFormats.FileDrop));
        if (lstFiles != null)
          ImportFiles(GetSelectedFolder(), (string[])lstFiles);
      }
      catch(Exception)
      {
      }            ;

      GetSelectedFolder().Reload();
      LoadItemsFromFolder(GetSelectedFolder());
    }

    /// <summary>
    /// Only file drops from the file system are accepted; anything else shows the no-drop cursor.
    /// </summary>
    private void treeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        e.Effect = DragDropEffects.Copy;
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }

    #endregion

    private void menuFileDelete_Click(object sender, System.EventArgs e)
    {
      DeleteSelected();
    }

    /// <summary>
    /// Nothing happens when GetFolder returns null for the parent node.
    /// </summary>
    private void DeleteFolder()
    {
      TreeNode pn = EXTVList.SelectedNode.Parent;

      ServerFolder parent = GetFolder(pn);
      if (parent != null)
      {
        ServerFolder folder = GetFolder(EXTVList.SelectedNode);
        if (MessageBox.Show(this, "Are you sure you want to delete the folder\n'" + folder.GetName() + "'\nand all its contents?", "IntraWeb Studio",
          MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
          == DialogResult.Yes)
        {

          SetBusy();
          try
          {
            parent.DeleteFolder(GetFolder(EXTVList.SelectedNode));
            // The server delete runs first, so the tree node is removed only when DeleteFolder did
            // not throw.
            EXTVList.SelectedNode.Remove();
          }
          finally
          {
            SetIdle();
          }
        }
      }
    }

    /// <summary>
    /// After confirmation, collects the keys of all selected list items and deletes them in one
    /// server call. Each selected item's Tag must be a ServerDoc, or the cast throws before
    /// anything is deleted.
    /// </summary>
    private void DeleteSelected()
    {
      if (MessageBox.Show(this, "Are you sure you want to delete the selected items?", "IntraWeb Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        SetBusy();
        try
        {
          ArrayList lst = new ArrayList();

          // Runs backwards like the removal loop below, where removing at index i leaves the
          // indexes still to be visited unchanged.
          for (int i = EXLVItems.Items.Count - 1; i >= 0; i--)
            if (EXLVItems.Items[i].Selected)
              lst.Add(((ServerDoc) (EXLVItems.Items[i].Tag)).FPK);

          GetSelectedFolder().DeleteDocs((int[])lst.ToArray(typeof(int)));
          
          // List items are removed only after DeleteDocs returned without throwing.
          for (int i = EXLVItems.Items.Count - 1; i >= 0; i--)
            if (EXLVItems.Items[i].Selected)
              EXLVItems.Items.RemoveAt(i);
        }
        finally
        {
          SetIdle();
        }
      }
    }

    /// <summary>
    /// Handles three kinds of drop on the tree view passed as sender: a tree node (a folder being
    /// moved), the "SelectedFilesTag" marker set by itemView_ItemDrag (the documents selected in
    /// the list), and files from the file system. Any exception is shown through ShowException.
    /// </summary>
    private void itemView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      try
      {
        if (e.Data.GetDataPresent(typeof(TreeNode)))
        {
          System.Windows.Forms.TreeView t = (System.Windows.Forms.TreeView) sender;
          // The event gives screen coordinates; GetNodeAt needs client coordinates.
          Point p = t.PointToClient(new Point(e.X, e.Y));

          TreeNode destNode = ((System.Windows.Forms.TreeView)sender).GetNodeAt(p);

          if (destNode != null)
          {
            TreeNode selNode = (TreeNode) e.Data.GetData(typeof(TreeNode));

            if (selNode != destNode)
            {
              // Dropping a folder onto its current parent, or onto a node of the same folder,
              // changes nothing.
              if (selNode.Parent == destNode)
                return;

              if (GetFolder(selNode).FPK == GetFolder(destNode).FPK)
                return;

              // The server move runs first; the target node is then refilled and the dragged node
              // removed from its old place.
              GetFolder(selNode).MoveTo(GetFolder(destNode));

              FillFolderNode(destNode);

              selNode.Remove();
            }
          }

          return;

        }
        else if (e.Data.GetDataPresent("SelectedFilesTag", false))
        {
          System.Windows.Forms.TreeView t = (System.Windows.Forms.TreeView) sender;
          Point p = t.PointToClient(new Point(e.X, e.Y));
          TreeNode destNode = ((System.Windows.Forms.TreeView)sender).GetNodeAt(p);

          if (destNode != null)
          {
            ArrayList lst = new ArrayList();

            for (int i = EXLVItems.Items.Count - 1; i >= 0; i--)
              if (EXLVItems.Items[i].Selected)
                lst.Add(GetDoc(EXLVItems.Items[i]).FPK);

            try
            {
              // Bit 8 of KeyState is the Ctrl key: held means copy, otherwise move, the same test
              // itemView_DragEnter uses to pick the cursor.
              if ((e.KeyState & 8) == 8)
                GetSelectedFolder().CopyDocuments((int[])lst.ToArray(typeof(int)), GetFolder(destNode).FPK);
              else
                GetSelectedFolder().MoveDocuments((int[])lst.ToArray(typeof(int)), GetFolder(destNode).FPK);
            }
            finally
            {
              // Refilled in finally, so the list shows the current state even when the copy or
              // move throws.
              LoadItemsFromFolder(GetSelectedFolder());
            }
          }
          return;
        }
        else if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
        {
          Array lstFiles;

          lstFiles = (Array)(e.Data.GetData(DataFormats.FileDrop));
          if (lstFiles != null)
          {
            System.Windows.Forms.TreeView t = (System.Windows.Forms.TreeView) sender;
            Point p;

            p = t.PointToClient(new Point(e.X, e.Y));
            TreeNode destNode = ((System.Windows.Forms.TreeView)sender).GetNodeAt(p);

            if (destNode == null)
              return;

            // Unlike treeView_DragDrop, files go into the folder under the pointer, and a drop
            // outside any node is ignored.
            ImportFiles(GetFolder(destNode), (string[])lstFiles);

            GetFolder(destNode).Reload();
            RefreshSelectedFolder();
          }
        }

      }
      catch (Exception ex)
      {
        ShowException(ex);
      };
    }

    private void itemView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if ((e.KeyState & 8) == 8)
      {
        e.Effect = DragDropEffects.Copy;
      }
      else
      {
        e.Effect = DragDropEffects.Move;
      }
    }

    private void itemView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
    {
      // Only e.Item travels under the custom format; the drop handler reads the list's current
      // selection instead.
      DoDragDrop(new DataObject("SelectedFilesTag", e.Item), DragDropEffects.Move | DragDropEffects.Copy);
    }

    /// <summary>
    /// A null label means the edit was cancelled. For a child node the name must be unused in its
    /// parent folder; for the root node the label names the project, which is rejected if another
    /// project has it and otherwise renamed, returning before any folder rename. Only child nodes
    /// that pass the check reach Rename.
    /// </summary>
    private void treeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
    {
      if (e.Label != null)
      {
        // Check if root
        if (e.Node.Parent != null)
        {
          // Check if the specified folder does not exist
          ServerFolder parentFolder = GetFolder(e.Node.Parent);
          if (parentFolder.GetObject(e.Label) != null)
          {
            e.CancelEdit = true;
            ShowErrorDialog("The specified folder name already exists.");
            return;
          }
        }
        // Check if project does not exist
        else if (ServerLogic.ProjectExists(e.Label))
        {
          e.CancelEdit = true;
          ShowErrorDialog("The specified project name already exists.");
          return;
        }
        else
        {
          GetProject().SetName(e.Label);
          return;
        }

        GetFolder(e.Node).Rename(e.Label);
      }
    }

    #endregion

    private void menuFolderProperties_Click(object sender, System.EventArgs e)
    {
      // If is root, show project's properties
      if (GetSelectedFolder().FPK == GetProject().GetFolders().FPK)
      {
        PropertiesForm.Show(this, GetProject());
      }
      else
      {
        PropertiesForm.Show(this, GetSelectedFolder(), GetProject());
      }

      GetSelectedFolder().Reload();
      FillFolderNode(EXTVList.SelectedNode);
      LoadItemsFromFolder(GetSelectedFolder());
    }

    private void menuFileProperties_Click(object sender, System.EventArgs e)
    {
      PropertiesForm.Show(this, GetSelectedDoc(), GetProject());
      RefreshSelectedDocuments(false);
    }

    #region RunExternalViewer

    /// <summary>
    /// Errors from Shell.Execute are swallowed, so callers never learn of a failed launch.
    /// </summary>
    private void RunExternalViewer(string filename, string verb)
    {
      try
      {
        Shell.Execute(filename, verb);
      }
      catch(Exception)
      {
      }
    }

    #endregion

    // Combines the temporary folder with a document's file name and makes sure the result lies inside that folder
    private static string PathInTempDir(string tempDir, string fileName)
    {
      // Joined by plain concatenation, so tempDir needs a trailing separator for the file to land
      // inside it.
      string path = tempDir + fileName;
      // GetFullPath rejects an empty string, hence "."; the trailing separator keeps a base "/tmp"
      // from matching "/tmpx/a".
      string basePath = Path.GetFullPath(string.IsNullOrEmpty(tempDir) ? "." : tempDir);
      if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        basePath += Path.DirectorySeparatorChar;
      string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
      // GetFullPath resolves "..": with base "/tmp/" and name "../etc/x" the result "/etc/x" fails
      // the prefix test and throws. The unnormalised path is returned.
      if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
        throw new IOException("The document name '" + fileName + "' does not denote a file inside the temporary folder.");
      return path;
    }

    // Exports the item and its dependencies to the temporary folder
    private string ExportItem(ServerDocItem item, bool AsTemplate, out string TempDirName)
    {
      string TempDir = FormMain.TempDir;
      // Reports the folder used, which InternalEdit hands to the DataProvider.
      TempDirName = TempDir;
      string HTTPRef; // the filename inside the folder
      ServerDoc SelectedDoc = item.Doc();

      ArrayList aDependancies;
      int aCounter;
      ServerDoc aServerDoc;
      string aIWSIdentifier;
      ServerDocItem aServerDocItem;

      string aOut = SelectedDoc.GetName();

      // Export the dependencies
      aDependancies = item.GetDependencies();
      // Each non-null dependency is written in Edit form, named by its HTTP reference for template
      // views and by its IWS identifier otherwise. Files already present are not rewritten, so a
      // dependency shared by several documents is written once.
      for (aCounter = 0; aCounter < aDependancies.Count; aCounter++)
      {
        aServerDoc = (ServerDoc) (aDependancies[aCounter]);
        if (aServerDoc != null)
        {
          if (AsTemplate)
            aIWSIdentifier = PathInTempDir(TempDir, aServerDoc.GetHTTPRef());
          else
            aIWSIdentifier = PathInTempDir(TempDir, aServerDoc.GetIWSIdentifier());

          if (!File.Exists(aIWSIdentifier))
          {
            aServerDocItem = aServerDoc.GetDefaultDocItem();
            aServerDocItem.GetContentAsFile(OutputType.Edit, aIWSIdentifier);
          }
        }
      }

      // For a view with the template, the template's own dependencies are exported too, and the
      // item goes out in Deploy form under its HTTP reference; ".html" is added for Document,
      // Template and Variable types.
      if (AsTemplate)
      {
        // We need to copy the contents of the template
        ServerDoc aTemplate = item.Doc().GetTemplate();
        if (aTemplate != null)
        {
          aDependancies = aTemplate.GetDefaultDocItem().GetDependencies();
          for (aCounter = 0; aCounter < aDependancies.Count; aCounter++)
          {
            aServerDoc = (ServerDoc) (aDependancies[aCounter]);
            aIWSIdentifier = PathInTempDir(TempDir, aServerDoc.GetHTTPRef());

            if (!File.Exists(aIWSIdentifier))
            {
              aServerDocItem = aServerDoc.GetDefaultDocItem();
              aServerDocItem.GetContentAsFile(OutputType.Edit, aIWSIdentifier);
            }
          }
        }

        HTTPRef = item.GetHTTPRef();

        if (item.Doc().GetDocumentType() == DocumentType.Document || item.Doc().GetDocumentType() == DocumentType.Template || item.Doc().GetDocumentType() == DocumentType.Variable)
          HTTPRef = HTTPRef + ".html";

        HTTPRef = HTTPRef.Replace("", "");

        // Export
        string aDeployFile = PathInTempDir(TempDir, HTTPRef);
        item.GetContentAsFile(OutputType.Deploy, aDeployFile);
        return aDeployFile;
      }

      // Add the extension
      if (item.Doc().GetDocumentType() == DocumentType.Document || item.Doc().GetDocumentType() == DocumentType.Template || item.Doc().GetDocumentType() == DocumentType.Variable)
        aOut = aOut + ".html";

      // Export
      string anEditFile = PathInTempDir(TempDir, aOut);
      // For editing, the file is named after the document and written in Edit form.
      item.GetContentAsFile(OutputType.Edit, anEditFile);
      return anEditFile;
    }

    /// <summary>
    /// Exports the item in Edit form and opens the HTML editor with a DataProvider over the
    /// project, selected folder, item and temporary folder. If building the provider or showing the
    /// editor throws, EditorClosing is called and no error is reported.
    /// </summary>
    private void InternalEdit(ServerDocItem item)
    {
      DataProvider dataProvider = null;
      string anExportTempDir;
      string anExportedFile = ExportItem(item, false, out anExportTempDir);
      try
      {
        ServerProject aProject = GetProject();
        dataProvider = new DataProvider(aProject, GetSelectedFolder(), item, anExportTempDir);
        HTMLEditorForm.Show(dataProvider, anExportedFile, "", this, null);
      }
      catch
      {
        dataProvider.EditorClosing();
        return;
      }
    }

    private void EditItem(ServerDocItem item)
    {
    }

    private void ExternalEdit(ServerDocItem item)
    {
      string TempDir = FormMain.TempDir;
      string anExportedFile = TempDir + item.GetHTTPRef().Replace("", "");
      if (item.Doc().GetName().IndexOf("") == -1)
        anExportedFile = anExportedFile + "";
      // The part after the temporary folder is checked by PathInTempDir, which throws before any
      // content is written.
      anExportedFile = PathInTempDir(TempDir, anExportedFile.Substring(TempDir.Length));

      string mimeType = MimeTypes.GetMimeType(Path.GetExtension(anExportedFile));
      // With no MIME type known, ".js" and ".htm" files go to the internal editor instead.
      if (mimeType == null)
      {
        string extension = Path.GetExtension(anExportedFile).ToLower();
        if (extension == ".js" || extension == ".htm")
        {
          InternalEdit(item);
          return;
        }
      }

      // Writes the content in Edit form, launches it, and tracks the item in FExternalEditors. On
      // failure the item's lock is released, a warning is shown and the list refreshed.
      try
      {
        item.GetContentAsFile(Torrerix.IntraWeb.Studio.WebService.OutputType.Edit, anExportedFile);
        if (mimeType != null)
        {
          // The quotes keep a path with spaces together as one argument.
          RunExternalViewer(mimeType, "\"" + anExportedFile + "\"");
        }
        else
        {
          Shell.Execute(anExportedFile);
        }

        FExternalEditors.Add(item);
      }
      catch (Exception)
      {
        item.UnLock();
        MessageBox.Show(this, "An error occurred while starting the external editor.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        RefreshSelectedDocuments(false);
      }
    }

    // Tries to export the item and start the external viewer
    private void ExternalView(ServerDocItem item)
    {
      string anExportTempDir;
      // Exports with template dependencies in Deploy form and opens the file by shell association;
      // errors from the export itself are not caught here.
      string anExportedFile = ExportItem(item, true, out anExportTempDir);
      try
      {
        Shell.Execute(anExportedFile);
      }
      catch (Exception)
      {
        MessageBox.Show(this, "An error occurred when starting the external viewer.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    // Opens a document from the selection
    private void OpenDocument(ServerDocItem item)
    {
      OpenItem(item, false);
    }
  }
}
