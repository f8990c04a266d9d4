/*
 * Shows a project's folders and documents as a tree in a modal dialog, filtered by document kind,
 * and returns the document the user picks. The constructor adds a root node for the project and
 * calls FillTree, which recurses through folders, adds folder nodes before document nodes and
 * pre-selects the node whose path matches the given selection. Selecting a node stores its
 * ServerDoc in FSelected and enables OK only for documents. The static PickFile overloads show the
 * dialog and return FSelected on OK, or null otherwise. The three radio buttons relabel the
 * existing document nodes through UpdateLabels without rebuilding the tree.
 */
namespace Torrerix.IntraWeb.Studio
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Torrerix.Base;
	using Torrerix.IntraWeb.Studio.DB.Logic;
	using Torrerix.IntraWeb.Studio.WebService;

	public class ProjectFilePicker : FormTemplateDialog
	{
		System.Windows.Forms.TreeView fileTree;
		Button btnOk;
		Button btnCancel;
		ServerProject FProject;
		RadioButton showNames;
		RadioButton showTitles;
		RadioButton showNamesTitles;
		/// <summary>
		/// Decides which document rows FillTree adds; folders are always added.
		/// </summary>
		PickFileDocumentType FFilter;
		// the document of the node selected last (Mono's tree drops its selection when the dialog closes)
		ServerDoc FSelected;

		private System.ComponentModel.Container components = null;

		public ProjectFilePicker(ServerProject AProject, string ASelected, PickFileDocumentType AFilter)
		{
			InitializeComponent();

			FProject = AProject;
			FFilter = AFilter;

			this.fileTree.ImageList = FileIcons.GetSmallImageList();

			this.fileTree.Nodes.Add(FProject.GetName());
			// The root carries a folder, not a document, so selecting it leaves OK disabled.
			this.fileTree.Nodes[0].Tag = FProject.GetFolders();
			FillTree(fileTree.Nodes[0], FProject.GetFolders(), ASelected.Replace("\\", "/") );
			this.fileTree.Nodes[0].Expand();
		}


		/// <summary>
		/// Walks the tree recursively through folder nodes. Only Html documents with a non-empty
		/// title get a title label; every other document falls back to its name.
		/// </summary>
		private void UpdateLabels(TreeNode ATreeNode)
		{
			foreach (TreeNode node in ATreeNode.Nodes)
			{
				if (node.Tag is ServerDoc)
				{
					ServerDoc doc = (ServerDoc) node.Tag;
					if ((showTitles.Checked || showNamesTitles.Checked) && doc.GetDocumentType() == DocumentType.Html)
					{
						string title = doc.GetDefaultDocItem().GetTitle();
						if (title != "")
						{
							if (showTitles.Checked)
								node.Text = doc.GetDefaultDocItem().GetTitle();
							else
								node.Text = doc.GetName() + " - " + doc.GetDefaultDocItem().GetTitle();
						}
						else
							node.Text = doc.GetName();
					}
					else 
						node.Text = doc.GetName();
				}
				else if (node.Tag is ServerFolder)
					UpdateLabels(node);
			}
		}

		/// <summary>
		/// ASelected holds the part of the selection path still to match below AFolder.
		/// </summary>
		private void FillTree(TreeNode ATreeNode, ServerFolder AFolder, string ASelected)
		{
			foreach (ProjectTreeDS.FolderRow row in AFolder.GetFolders())
			{
				string folderName = row.Name;
				ATreeNode.Nodes.Add(folderName);

				TreeNode folderNode = ATreeNode.LastNode;
				ServerFolder folder = AFolder.GetFolder(row.FolderID);
				folderNode.Tag = folder;

				ATreeNode.LastNode.ImageIndex = 1;
				ATreeNode.LastNode.SelectedImageIndex = 1;

				// Appending "/" to both sides makes folder "img" match a selection of "img" or
				// "img/x" but not "imgs/x".
				if ((ASelected + "/").StartsWith(folderName + "/"))
				{
					ATreeNode.LastNode.EnsureVisible();
					ATreeNode.TreeView.SelectedNode = ATreeNode.LastNode;
					// Passes on the rest of the path after "folderName/".
					FillTree(ATreeNode.LastNode, folder, (ASelected + "/").Substring(folderName.Length + 1));
					ATreeNode.LastNode.Expand();
				}
				else
					FillTree(ATreeNode.LastNode, folder, "");
			}

			foreach (ProjectTreeDS.DocumentRow row in AFolder.GetDocs())
			{
				string docName;
				ServerDoc doc = AFolder.GetDoc(row.DocumentID);
				DocumentType rowType = ServerFolder.IntToDocumentType(row.DocumentType);

				bool V = false;
				// Any filter value not listed leaves V false, so the document is skipped. Image
				// keeps only names ending in .gif or .jpg, compared without regard to case.
				switch (FFilter)
				{
					case PickFileDocumentType.All:
						V = true;
						break;
					case PickFileDocumentType.File:
						V = (rowType != DocumentType.Template) && (rowType != DocumentType.Variable);
						break;
					case PickFileDocumentType.Template:
						V = rowType == DocumentType.Template;
						break;
					case PickFileDocumentType.Variable:
						V = rowType == DocumentType.Variable;
						break;
					case PickFileDocumentType.Image:
					{
						string imageExtensions = row.Name.ToLower();
						V = rowType == DocumentType.Image &&
							(imageExtensions.EndsWith(".gif") || imageExtensions.EndsWith(".jpg")); 
						break;
					}
				}

				if (V)
				{
					docName = row.Name;
					// For "logo.gif" tipo becomes ".GIF", the key for FileIcons.GetIconId. Because
					// p must be above zero, a name such as ".htaccess" keeps its full name.
					int p = docName.LastIndexOf(".");
					string tipo = docName;
					if (p > 0)
						tipo = docName.Substring(p).ToUpper();

					// Document types not listed below keep -1.
					int image = -1;
					switch (rowType)
					{
						case DocumentType.Generic:
							image = 3;
							break;

						case DocumentType.Image:
						case DocumentType.Binary:
							image = FileIcons.GetIconId(tipo);
							break;

						case DocumentType.Template:
							image = 4;
							break;

						case DocumentType.Variable:
							image = 5;
							break;

						case DocumentType.Xml:
							image = 2;
							break;

						case DocumentType.Html:
							image = 2;

							// Uses the same labelling rule as UpdateLabels, so the initial labels
							// agree with the checked radio button.
							if ((showTitles.Checked || showNamesTitles.Checked) && doc.GetDefaultDocItem().GetTitle() != "")
							{
								if (showTitles.Checked)
									docName = doc.GetDefaultDocItem().GetTitle();
								else
									docName = doc.GetName() + " - " + doc.GetDefaultDocItem().GetTitle();
							}
							break;
					}

					TreeNode docNode = new TreeNode(docName, image, image);
					docNode.Tag = doc;
					ATreeNode.Nodes.Add(docNode);

					// The match is made on the displayed label, which for a titled Html document
					// includes its title.
					if (docName == ASelected)
					{
						ATreeNode.LastNode.EnsureVisible();
						ATreeNode.TreeView.SelectedNode = ATreeNode.LastNode;
					}
				}
			}
		}

		/// <summary>
		/// Opens with no preselection and all document types. The overloads below differ only in
		/// the filter and the initial selection they pass.
		/// </summary>
		public static ServerDoc PickFile(System.Windows.Forms.Form AParent, ServerProject AProject) 
		{
			ProjectFilePicker FFileSystemPicker = new ProjectFilePicker(AProject, "", PickFileDocumentType.All );
			if (FFileSystemPicker.ShowDialog(AParent) == DialogResult.OK)
				return FFileSystemPicker.FSelected;
			else
				return null;
		}

		public static ServerDoc PickFile(System.Windows.Forms.Form AParent, ServerProject AProject, PickFileDocumentType ADocType) 
		{
			ProjectFilePicker FFileSystemPicker = new ProjectFilePicker(AProject, "", ADocType );
			if (FFileSystemPicker.ShowDialog(AParent) == DialogResult.OK)
				return FFileSystemPicker.FSelected;
			else
				return null;
		}

		public static ServerDoc PickFile(System.Windows.Forms.Form AParent, ServerProject AProject, string ASelected) 
		{
			ProjectFilePicker FFileSystemPicker = new ProjectFilePicker(AProject, ASelected, PickFileDocumentType.All);
			if (FFileSystemPicker.ShowDialog(AParent) == DialogResult.OK)
				return FFileSystemPicker.FSelected;
			else
				return null;
		}

		public static ServerDoc PickFile(System.Windows.Forms.Form AParent, ServerProject AProject, PickFileDocumentType ADocType, string ASelected) 
		{
			ProjectFilePicker FFileSystemPicker = new ProjectFilePicker(AProject, ASelected, ADocType);
			if (FFileSystemPicker.ShowDialog(AParent) == DialogResult.OK)
				return FFileSystemPicker.FSelected;
			else
				return null;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectFilePicker));
			this.fileTree = new System.Windows.Forms.TreeView();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.showNames = new System.Windows.Forms.RadioButton();
			this.showTitles = new System.Windows.Forms.RadioButton();
			this.showNamesTitles = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// fileTree
			// 
			this.fileTree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fileTree.HideSelection = false;
			this.fileTree.ImageIndex = -1;
			this.fileTree.Location = new System.Drawing.Point(8, 8);
			this.fileTree.Name = "fileTree";
			this.fileTree.SelectedImageIndex = -1;
			this.fileTree.Size = new System.Drawing.Size(296, 360);
			this.fileTree.TabIndex = 0;
			this.fileTree.DoubleClick += new System.EventHandler(this.treeNodeDoubleClick);
			this.fileTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeNodeSelect);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOk.Location = new System.Drawing.Point(144, 392);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = StringResources.Strings["S090"];
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(232, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = StringResources.Strings["S054"];
			// 
			// showNames
			// 
			this.showNames.Location = new System.Drawing.Point(16, 392);
			this.showNames.Name = "showNames";
			this.showNames.Size = new System.Drawing.Size(104, 16);
			this.showNames.TabIndex = 4;
			this.showNames.Text = "Show names";
			this.showNames.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// showTitles
			// 
			this.showTitles.Location = new System.Drawing.Point(16, 408);
			this.showTitles.Name = "rbShowTitles";
			this.showTitles.Size = new System.Drawing.Size(104, 16);
			this.showTitles.TabIndex = 5;
			this.showTitles.Text = "Show titles";
			this.showTitles.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// showNamesTitles
			// 
			this.showNamesTitles.Checked = true;
			this.showNamesTitles.Location = new System.Drawing.Point(16, 376);
			this.showNamesTitles.Name = "rbShowNamesTitles";
			this.showNamesTitles.Size = new System.Drawing.Size(136, 16);
			this.showNamesTitles.TabIndex = 6;
			this.showNamesTitles.TabStop = true;
			this.showNamesTitles.Text = "Show names  && titles";
			this.showNamesTitles.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// ProjectFilePicker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AcceptButton = btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 429);
			this.ControlBox = false;
			this.Controls.Add(this.showNamesTitles);
			this.Controls.Add(this.showTitles);
			this.Controls.Add(this.showNames);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.fileTree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProjectFilePicker";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = StringResources.Strings["S086"];
			this.ResumeLayout(false);

		}

		/// <summary>
		/// A folder or root node sets FSelected to null and disables OK.
		/// </summary>
		private void treeNodeSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			btnOk.Enabled = e.Node.Tag is ServerDoc;
			FSelected = e.Node.Tag as ServerDoc;
		}

		/// <summary>
		/// Double-clicking a document acts like OK. On a folder it does nothing here.
		/// </summary>
		private void treeNodeDoubleClick(object sender, System.EventArgs e)
		{
			if (btnOk.Enabled)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Switching radio buttons raises this for both the unchecked and the checked button.
		/// Returning early on the unchecked one relabels the tree only once.
		/// </summary>
		private void CheckedChanged(object sender, System.EventArgs e)
		{
			if (!((RadioButton)sender).Checked)
				return;
			UpdateLabels(fileTree.Nodes[0]);
		}
	}
}
