/*
 * Shows tip-of-the-day entries read from an XML file into a DSTips dataset. The current tip index
 * lives in StudioSettings.LastTip and is shared by next, previous and the link click. Moving in
 * either direction wraps around the tip count. Toggling the checkbox writes the ShowTips setting
 * and saves the settings at once.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio {
	public partial class formTipDay : FormTemplateDialog
	{
		private DSTips tips;
		private System.Windows.Forms.Button previousButton;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.CheckBox showTipsCheckBox;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label tipLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label urlLabel;
		/// <summary>
		/// Resolved against the application base directory, not the working directory.
		/// </summary>
		internal static string TipsFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tips.xml");
		private System.ComponentModel.Container components = null;

		public formTipDay()
		{
			this.InitializeComponent();				
		}	

		protected override void Dispose( bool disposing )
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose( disposing );
		}
				
		private void formTipDay_Load(object sender, System.EventArgs e)
		{
			this.showTipsCheckBox.Checked = StudioSettings.ShowTips;

			this.tips= new DSTips();
			this.tips.ReadXml(TipsFile, XmlReadMode.IgnoreSchema);
			// Advances from the stored LastTip, so each opening shows the tip after the one last
			// seen.
			this.NextTip();							
		}
		
		private void ShowTip(int index)
		{
			this.tipLabel.Text = this.tips.Tips[index].Text;
			this.urlLabel.Text = this.tips.Tips[index].UrlText;

			// A null or empty title falls back to the fixed heading.
			if (!this.tips.Tips[index].IsTitleNull() && this.tips.Tips[index].Title != "")
			{
				this.titleLabel.Text = this.tips.Tips[index].Title;
			}
			else 
			{
				this.titleLabel.Text = "Did you know?";
			}
		}
		
		private void showTipsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			StudioSettings.ShowTips = this.showTipsCheckBox.Checked;
			StudioSettings.Save();
		}

		private void PreviousTip()
		{
			// Wraps backwards: with 5 tips, index 0 becomes 4.
			if( StudioSettings.LastTip == 0 )
			{
				StudioSettings.LastTip = this.tips.Tips.Count - 1;
			}
			else
			{
				StudioSettings.LastTip--;
			}
			this.ShowTip( StudioSettings.LastTip );

		}

		private void NextTip()
		{
			
			// Using >= also resets a stored index that is out of range, e.g. LastTip 7 with 5 tips
			// becomes 0.
			if( StudioSettings.LastTip >= ( this.tips.Tips.Count - 1 ) ) 
			{
				StudioSettings.LastTip = 0;
			}
			else
			{
				StudioSettings.LastTip ++;
			}
			this.ShowTip( StudioSettings.LastTip );
						
		}

		
		private void previousButton_Click(object sender, System.EventArgs e)
		{
			this.PreviousTip();
		}

		
		private void nextButton_Click(object sender, System.EventArgs e)
		{
			this.NextTip();
			
		}

		
		private void urlLabel_Click(object sender, System.EventArgs e)
		{
			// Only a non-empty Url is opened, through Shell.Execute.
			if ( this.tips.Tips[StudioSettings.LastTip].Url != "" )
			{
				Shell.Execute( this.tips.Tips[StudioSettings.LastTip].Url );
			}				
		}
	}
}
