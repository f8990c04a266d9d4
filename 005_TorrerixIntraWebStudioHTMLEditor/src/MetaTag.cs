/*
 * Dialog that loads name and content pairs into a two-column grid and hands them back as an
 * ordered dictionary. The setter clears and refills the grid. The getter builds a new dictionary
 * from the grid on every read.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	/// <summary>
	/// Edits the document's named meta tags (name and content), one row each.
	/// </summary>
	public class MetaTag : FormTemplateDialog
	{
		private System.Windows.Forms.DataGridView grdMeta;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colContent;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public MetaTag()
		{
			InitializeComponent();
		}

		public IDictionary MetaElements
		{
			get
			{
				OrderedDictionary tags = new OrderedDictionary();
				foreach (DataGridViewRow row in grdMeta.Rows)
				{
					// Convert.ToString gives an empty string for an empty cell, so Trim does not
					// throw on blank rows.
					string name = Convert.ToString(row.Cells[0].Value).Trim();
					// This skips the grid's placeholder new row and any row with a blank name. A
					// duplicate name keeps its first position but takes the last row's content.
					if (!row.IsNewRow && name.Length > 0)
						tags[name] = Convert.ToString(row.Cells[1].Value);
				}
				return tags;
			}
			set
			{
				grdMeta.Rows.Clear();
				// Keys fill the Name column and values fill the Content column, in the
				// dictionary's enumeration order.
				foreach (DictionaryEntry entry in value)
					grdMeta.Rows.Add(entry.Key, entry.Value);
			}
		}

		private void InitializeComponent()
		{
			this.grdMeta = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdMeta)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			this.colName.HeaderText = "Name";
			this.colName.Width = 140;
			this.colContent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colContent.HeaderText = "Content";
			this.grdMeta.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colName, this.colContent });
			this.grdMeta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMeta.Name = "grdMeta";
			this.grdMeta.RowHeadersWidth = 24;
			this.pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnOK, this.btnCancel });
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Height = 40;
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(276, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(357, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(440, 240);
			this.Controls.Add(this.grdMeta);
			this.Controls.Add(this.pnlButtons);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Meta tags";
			((System.ComponentModel.ISupportInitialize)(this.grdMeta)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
