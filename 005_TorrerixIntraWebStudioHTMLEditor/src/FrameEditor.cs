/*
 * Lets the user view and edit a frame layout held in an XmlDocument. SetStructure stores the
 * document and builds a tree of its frameset, frame and noframes elements, and each tree node
 * carries its XmlNode in Tag. Selecting a tree node loads that element into the matching tab and
 * records it as CurrentNode. The text-change handlers write edits straight into the document and
 * rebuild the whole tree. The remove handler deletes a frame, drops its size entry from the parent
 * frameset and can delete the file the frame referenced, and GetStructure serializes the edited
 * document back to a string.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.IO;

using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
  public partial class FrameEditor : FormTemplate
  {
    private System.Windows.Forms.TreeView tvFrameStructure;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label lblAttributes;
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.Button btnBrowseSource;
    private System.Windows.Forms.TextBox txtSource;
    private System.Windows.Forms.TextBox txtCaption;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.OpenFileDialog ofd1;
    private System.Windows.Forms.Label lblSource;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabAttributes;
    private System.Windows.Forms.TabPage tabContent;
    private System.Windows.Forms.TabPage tabSource;
    private System.Windows.Forms.TextBox txtSrcSource;
    private System.Windows.Forms.Label lblSrcAttribs;
    private System.Windows.Forms.ListBox lsbSrcContent;
    private System.Windows.Forms.Label lblSrcContent;
    private System.Windows.Forms.Button btnSrcRemove;
    private System.Windows.Forms.Label lblSrcTag;
    /// <summary>
    /// Document shared by every handler; edits change it in place, and GetStructure writes it out.
    /// </summary>
    private System.Xml.XmlDocument frameDocument;

    private System.ComponentModel.Container components = null;
    /// <summary>
    /// XmlNode behind the selected tree entry, or null while the root label or an unknown element
    /// is selected; the edit and remove handlers act on it.
    /// </summary>
    private XmlNode CurrentNode = null;
    /// <summary>
    /// Copy of CurrentNode taken in tvFrameStructure_AfterSelect; removal goes ahead only when it
    /// is non-null.
    /// </summary>
    private XmlNode MovingNode = null;

    public FrameEditor()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    public void SetStructure(XmlDocument xDoc)
    {
      frameDocument = xDoc;
      // Only element children of the top-level frameset are read; XPath names are case-sensitive,
      // so the document must use upper-case HTML and FRAMESET here.
      XmlNodeList xNodes = xDoc.SelectNodes("//HTML/FRAMESET/*");
      this.tvFrameStructure.Nodes.Clear();
      // The root label has no Tag, so selecting it leaves CurrentNode null and every editor
      // disabled.
      TreeNode tn = new TreeNode("FrameStructure");
      this.tvFrameStructure.Nodes.Add(tn);
      this.tvFrameStructure.BeginUpdate();
      setStructure(ref tn, xNodes);
      this.tvFrameStructure.EndUpdate();
    }

    public string GetStructure()
    {
      StringBuilder sb = new StringBuilder();
      StringWriter sw = new StringWriter(sb);
      if (this.frameDocument != null)
      {
        XmlTextWriter xtw = new XmlTextWriter(sw);
        // Writes the document's children without a wrapping node; with no document the method
        // returns an empty string.
        this.frameDocument.WriteContentTo(xtw);
        return sb.ToString();
      }
      else return String.Empty;
    }

    private void refreshStructure()
    {
      // Rebuilds the tree from scratch after each edit so the labels show the new attribute
      // values.
      this.SetStructure(this.frameDocument);
      tvFrameStructure.Refresh();
    }

    private void setStructure(ref TreeNode TN, XmlNodeList nodes)
    {
      foreach (XmlNode xn in nodes)
      {
        TreeNode tn;
        string nodeName;
        string s;
        string attr;
        bool hasRows;

        // Lower-casing lets frame elements match in any letter case; text and other nodes fall to
        // the default case and are skipped.
        switch (xn.Name.ToLower())
        {
          case "frame":
            // Each frame must carry name and src attributes, because a missing one gives a null
            // entry and reading its Value throws.
            nodeName = String.Format("<frame name=\'{0}\' src='{1}'/>", xn.Attributes["name"].Value, xn.Attributes["src"].Value);
            tn = new TreeNode(nodeName);
            tn.Tag = xn;
            TN.Nodes.Add(tn);
            continue;
          case "noframes":
            tn = new TreeNode("<noframes>");
            tn.Tag = xn;
            TN.Nodes.Add(tn);
            continue;
          case "frameset":
            s = String.Empty;
            hasRows = false;
            // The label shows the rows or cols list, e.g. rows='30%,*' alone gives <frameset
            // rows='30%,*'>.
            if (xn.Attributes["rows"] != null)
            {
              s = xn.Attributes["rows"].Value;
              hasRows = true;
            }
            if (xn.Attributes["cols"] != null)
              s = xn.Attributes["cols"].Value;
            if (hasRows)
              attr = "rows=\'" + s;
            else
              attr = "cols=\'" + s;
            nodeName = "<frameset " + attr + "\'>";
            tn = new TreeNode(nodeName);
            tn.Tag = xn;
            // Nested framesets recurse with this tree node as parent, so the tree mirrors the XML
            // nesting.
            if (xn.HasChildNodes)
              setStructure(ref tn, xn.ChildNodes);
            TN.Nodes.Add(tn);
            continue;
          default:
            continue;
        }
      }
      // Runs at the end of every call, nested ones included, so the whole tree shows expanded.
      tvFrameStructure.ExpandAll();
    }

    private void onBtnBrowseClick(object sender, EventArgs e)
    {
      if (ofd1.ShowDialog() == DialogResult.OK)
        this.txtSource.Text = ofd1.FileName;
    }

    private void onBtnRemoveClick(object sender, EventArgs e)
    {
      XPathNavigator nav = this.frameDocument.CreateNavigator();
      // Only a selected FRAME element can be removed, and only once MovingNode has been set.
      if (this.MovingNode == null || this.CurrentNode == null || this.CurrentNode.Name.ToUpper() != "FRAME")
        return;

      XmlNode xn = this.CurrentNode;
      string filename = xn.Attributes["src"].Value;
      // The frame is found again by its name across the whole document, and the first lower-case
      // frame element with that name is the one removed.
      XPathNodeIterator xnl = nav.Select(String.Format("//frame[@name='{0}']", xn.Attributes["name"].Value));
      if (!xnl.MoveNext())
        return;

      XmlNode xni = ((IHasXmlNode)xnl.Current).GetNode();
      XmlNode parent = xni.ParentNode;
      // The frame's position among its element siblings, used as the index of its entry in the
      // parent's rows or cols list.
      int nCount = System.Convert.ToInt32(xnl.Current.Evaluate("count(preceding-sibling::*)"));

      string[] items = new string[0];
      string[] temparr = new string[0];
      bool hasRows = false;
      bool hasCols = false;
      if (parent.Attributes["rows"] != null)
      {
        items = parent.Attributes["rows"].Value.Split(new char[1] { ',' });
        hasRows = true;
      }
      if (parent.Attributes["cols"] != null)
      {
        items = parent.Attributes["cols"].Value.Split(new char[1] { ',' });
        hasCols = true;
      }

      // Copies every entry except the one at nCount: rows='20%,*,30%' with the frame second
      // (nCount 1) gives temparr {20%, 30%}, so rows becomes '20%,30%'.
      if (items.Length > 0)
      {
        temparr = new string[items.Length - 1];
        for (int i = 0, j = 0; i < items.Length; i++)
          if (i != nCount && j < temparr.Length)
            temparr[j++] = items[i];
      }

      // The size list is rewritten right after the child is removed so the number of frames and
      // the number of size entries match again.
      parent.RemoveChild(xni);
      if (hasRows)
        parent.Attributes["rows"].Value = String.Join(",", temparr);
      if (hasCols)
      {
        XmlAttribute a = parent.Attributes["cols"];
        a.Value = String.Join(",", temparr);
      }

      string message_ = "Unable to locate an element referenced by the filename " + 
      filename + ". Delete the file?";
      string caption = "No referenced element found";
      MessageBoxButtons buttons = MessageBoxButtons.YesNo;
      // The file is deleted only when the user answers Yes; filename is the src value as stored,
      // so a relative path resolves against the current directory.
      if (MessageBox.Show(message_, caption, buttons, MessageBoxIcon.Question) == DialogResult.Yes)
        File.Delete(filename);
    }

    private void onTvFrameStructureSelect(object sender, TreeViewEventArgs e)
    {
      TreeNode TN = e.Node;
      // Every editor is disabled first and re-enabled only for the selected kind, so the change
      // handlers, which check Enabled, ignore text set while loading.
      this.txtSource.Enabled = false;
      this.txtCaption.Enabled = false;
      this.lsbSrcContent.Enabled = false;
      this.txtSrcSource.Enabled = false;
      CurrentNode = null;
      if (TN.Tag == null)
        return;
      else
      {
        XmlNode node = (XmlNode)TN.Tag;
        switch (node.Name.ToUpper())
        {
          case "FRAMESET":
            this.lsbSrcContent.Enabled = true;
            this.lsbSrcContent.Items.Clear();
            if (node.HasChildNodes)
            {
              // Lists the child XmlNodes themselves, text nodes included, shown by their Name.
              lsbSrcContent.DisplayMember = "Name";
              lsbSrcContent.ValueMember = "Value";
              XmlNodeList child_nodes = node.ChildNodes;
              foreach (XmlNode xn in child_nodes)
                this.lsbSrcContent.Items.Add(xn);
            }
            tabControl1.SelectedIndex = 0;
            break;
          case "FRAME":
            // Text is filled while the boxes are still disabled, so the change handlers don't
            // write these values back.
            txtSource.Text = node.Attributes["src"].Value;
            txtCaption.Text = node.Attributes["name"].Value;
            this.txtSource.Enabled = true;
            this.txtCaption.Enabled = true;
            tabControl1.SelectedIndex = 1;
            break;
          case "NOFRAMES":
            this.txtSrcSource.Enabled = true;
            this.txtSrcSource.Text = node.InnerText;
            tabControl1.SelectedIndex = 2;
            break;
          default:
            return;
        }
        // Reached only for the three known kinds; the default case returns and leaves CurrentNode
        // null.
        this.CurrentNode = node;
      }
    }

    private void tbSrcAttribsTextChanged(object sender, EventArgs e)
    {
      if (CurrentNode != null && this.txtSrcSource.Enabled)
      {
        // Setting InnerText replaces all content of the noframes element with plain text.
        this.CurrentNode.InnerText = txtSrcSource.Text;
        refreshStructure();
      }
    }

    private void tbAttribsTextChanged(object sender, EventArgs e)
    {
      if (CurrentNode != null && this.txtSource.Enabled)
      {
        // Each change of the text updates the document and rebuilds the tree.
        CurrentNode.Attributes["src"].Value = txtSource.Text;
        refreshStructure();
      }
    }

    private void rtfAttribsTextChanged(object sender, EventArgs e)
    {
      if (CurrentNode == null) return;
      else if (this.txtCaption.Enabled)
      {
        // Renaming changes the name that the remove handler later searches for.
        XmlAttribute xa = CurrentNode.Attributes["name"];
        xa.Value = this.txtCaption.Text;
        refreshStructure();
      }
    }

    private void tvFrameStructure_AfterSelect(object sender, EventArgs e)
    {
      this.MovingNode = CurrentNode;
    }
  };
};
