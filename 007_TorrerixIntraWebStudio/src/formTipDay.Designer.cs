using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio {
	public partial class formTipDay
	{
		private void InitializeComponent()
		{
			this.panel = new Panel();
			this.pictureBox = new PictureBox();
			this.titleLabel = new Label();
			this.tipLabel = new Label();
			this.urlLabel = new Label();
			this.showTipsCheckBox = new CheckBox();
			this.previousButton = new Button();
			this.nextButton = new Button();
			this.closeButton = new Button();
			this.SuspendLayout();
			// panel
			this.panel.BackColor = SystemColors.Window;
			this.panel.BorderStyle = BorderStyle.FixedSingle;
			this.panel.SetBounds(8, 8, 400, 180);
			this.pictureBox.SetBounds(8, 8, 48, 48);
			this.titleLabel.Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
			this.titleLabel.SetBounds(64, 12, 320, 24);
			this.tipLabel.SetBounds(64, 44, 320, 100);
			this.urlLabel.ForeColor = Color.Blue;
			this.urlLabel.Cursor = Cursors.Hand;
			this.urlLabel.SetBounds(64, 150, 320, 18);
			this.urlLabel.Click += new EventHandler(this.urlLabel_Click);
			this.panel.Controls.AddRange(new Control[] { this.pictureBox, this.titleLabel, this.tipLabel, this.urlLabel });
			// buttons
			this.showTipsCheckBox.Text = "&Show tips at startup";
			this.showTipsCheckBox.SetBounds(8, 198, 160, 20);
			this.showTipsCheckBox.CheckedChanged += new EventHandler(this.showTipsCheckBox_CheckedChanged);
			this.previousButton.Text = "&Previous";
			this.previousButton.SetBounds(171, 196, 75, 25);
			this.previousButton.Click += new EventHandler(this.previousButton_Click);
			this.nextButton.Text = "&Next";
			this.nextButton.SetBounds(252, 196, 75, 25);
			this.nextButton.Click += new EventHandler(this.nextButton_Click);
			this.closeButton.Text = "&Close";
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.SetBounds(333, 196, 75, 25);
			// formTipDay
			this.ClientSize = new Size(416, 229);
			this.Controls.AddRange(new Control[] { this.panel, this.showTipsCheckBox, this.previousButton, this.nextButton, this.closeButton });
			this.AcceptButton = this.nextButton;
			this.CancelButton = this.closeButton;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Tip of the day";
			this.Load += new EventHandler(this.formTipDay_Load);
			this.ResumeLayout(false);
		}
	}
}
