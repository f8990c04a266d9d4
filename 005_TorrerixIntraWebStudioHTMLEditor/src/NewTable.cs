/*
 * Dialog that collects the settings for a new table: rows, columns, border and width. Each value
 * sits in a public NumericUpDown field that other code can read after the dialog closes. OK and
 * Cancel set the DialogResult, and are also the Accept and Cancel buttons, so Enter and Escape
 * work the same way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Comzept.Genesis.NetRix;

using Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
    /// <summary>
    /// Summary description for NewTable.
    /// </summary>
    public class NewTable : FormTemplate
    {
        private System.Windows.Forms.Button  cancel;
        private System.Windows.Forms.Button  ok;
        /// <summary>
        /// Rows and Cols start at 3. No Minimum or Maximum is set, so the default NumericUpDown
        /// range of 0 to 100 applies, and zero can be chosen.
        /// </summary>
        public  System.Windows.Forms.NumericUpDown Rows;
        public  System.Windows.Forms.NumericUpDown Cols;

        private System.Windows.Forms.Label rowsLabel;
        private System.Windows.Forms.Label columnsLabel;
        /// <summary>
        /// Border starts at 0, which is the default value.
        /// </summary>
        public System.Windows.Forms.NumericUpDown Border;
        private System.Windows.Forms.Label borderLabel;
        private System.Windows.Forms.GroupBox tableGroup;
        private System.Windows.Forms.Label widthLabel;
        /// <summary>
        /// Width is limited to 10 through 1000 and starts at 500.
        /// </summary>
        public System.Windows.Forms.NumericUpDown TableWidth;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public NewTable()
        {
            InitializeComponent();

            ok.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components field stays null unless designer components were added, so the check
            // avoids a null call.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            // The base call still runs when disposing is false, so the form can release its own
            // window resources.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.Rows = new System.Windows.Forms.NumericUpDown();
            this.Cols = new System.Windows.Forms.NumericUpDown();
            this.rowsLabel = new System.Windows.Forms.Label();
            this.columnsLabel = new System.Windows.Forms.Label();
            this.Border = new System.Windows.Forms.NumericUpDown();
            this.borderLabel = new System.Windows.Forms.Label();
            this.tableGroup = new System.Windows.Forms.GroupBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.TableWidth = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Rows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Border)).BeginInit();
            this.tableGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(208, 112);
            this.cancel.Name = "cancel";
            this.cancel.TabIndex = 6;
            this.cancel.Text = "&Cancel";
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(128, 112);
            this.ok.Name = "ok";
            this.ok.TabIndex = 5;
            this.ok.Text = "&OK";
            // 
            // Rows
            // 
            this.Rows.Location = new System.Drawing.Point(72, 24);
            this.Rows.Name = "Rows";
            this.Rows.Size = new System.Drawing.Size(40, 20);
            this.Rows.TabIndex = 1;
            this.Rows.Value = new System.Decimal(new int[] {
                                                               3,
                                                               0,
                                                               0,
                                                               0});
            // 
            // Cols
            // 
            this.Cols.Location = new System.Drawing.Point(72, 56);
            this.Cols.Name = "Cols";
            this.Cols.Size = new System.Drawing.Size(40, 20);
            this.Cols.TabIndex = 2;
            this.Cols.Value = new System.Decimal(new int[] {
                                                               3,
                                                               0,
                                                               0,
                                                               0});
            // 
            // rowsLabel
            // 
            this.rowsLabel.Location = new System.Drawing.Point(8, 24);
            this.rowsLabel.Name = "uu";
            this.rowsLabel.Size = new System.Drawing.Size(48, 16);
            this.rowsLabel.TabIndex = 4;
            this.rowsLabel.Text = "Rows";
            // 
            // columnsLabel
            // 
            this.columnsLabel.Location = new System.Drawing.Point(8, 56);
            this.columnsLabel.Name = "ba";
            this.columnsLabel.Size = new System.Drawing.Size(48, 16);
            this.columnsLabel.TabIndex = 5;
            this.columnsLabel.Text = "Columns";
            // 
            // Border
            // 
            this.Border.Location = new System.Drawing.Point(192, 24);
            this.Border.Name = "Border";
            this.Border.Size = new System.Drawing.Size(40, 20);
            this.Border.TabIndex = 3;
            // 
            // borderLabel
            // 
            this.borderLabel.Location = new System.Drawing.Point(136, 24);
            this.borderLabel.Name = "bb";
            this.borderLabel.Size = new System.Drawing.Size(56, 16);
            this.borderLabel.TabIndex = 7;
            this.borderLabel.Text = "Border";
            // 
            // tableGroup
            // 
            this.tableGroup.Controls.Add(this.widthLabel);
            this.tableGroup.Controls.Add(this.TableWidth);
            this.tableGroup.Controls.Add(this.Cols);
            this.tableGroup.Controls.Add(this.rowsLabel);
            this.tableGroup.Controls.Add(this.columnsLabel);
            this.tableGroup.Controls.Add(this.Rows);
            this.tableGroup.Controls.Add(this.borderLabel);
            this.tableGroup.Controls.Add(this.Border);
            this.tableGroup.Location = new System.Drawing.Point(8, 8);
            this.tableGroup.Name = "bc";
            this.tableGroup.Size = new System.Drawing.Size(272, 96);
            this.tableGroup.TabIndex = 0;
            this.tableGroup.TabStop = false;
            this.tableGroup.Text = "New Table";
            // 
            // widthLabel
            // 
            this.widthLabel.Location = new System.Drawing.Point(136, 56);
            this.widthLabel.Name = "bd";
            this.widthLabel.Size = new System.Drawing.Size(56, 16);
            this.widthLabel.TabIndex = 9;
            this.widthLabel.Text = "Width";
            // 
            // TableWidth
            // 
            this.TableWidth.Location = new System.Drawing.Point(192, 56);
            this.TableWidth.Maximum = new System.Decimal(new int[] {
                                                                       1000,
                                                                       0,
                                                                       0,
                                                                       0});
            this.TableWidth.Minimum = new System.Decimal(new int[] {
                                                                       10,
                                                                       0,
                                                                       0,
                                                                       0});
            this.TableWidth.Name = "TableWidth";
            this.TableWidth.Size = new System.Drawing.Size(64, 20);
            this.TableWidth.TabIndex = 4;
            this.TableWidth.Value = new System.Decimal(new int[] {
                                                                     500,
                                                                     0,
                                                                     0,
                                                                     0});
            // 
            // NewTable
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(290, 144);
            this.Controls.Add(this.tableGroup);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTable";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert Table";
            ((System.ComponentModel.ISupportInitialize)(this.Rows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Border)).EndInit();
            this.tableGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TableWidth)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
