/*
 * Gives wizard dialogs a shared shell. Init sets the caption and hooks the wizard's Finish and
 * Cancel events. Finish calls the subclass's DoFinish before closing with OK, and Cancel closes
 * with Cancel.
 */
using System;
using System.Windows.Forms;
using Torrerix.Base.Wizard;

namespace Torrerix.IntraWeb.Studio.Wizards
{
	/// <summary>
	/// The window of a wizard: Finish runs DoFinish and closes with OK, Cancel closes.
	/// </summary>
	public class BaseWizard : Torrerix.Base.FormTemplateDialog
	{
		protected void Init(string ACaption, Wizard AWizard)
		{
			Text = ACaption;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AWizard.Finish += new EventHandler(Wizard_Finish);
			AWizard.Cancel += new EventHandler(Wizard_Cancel);
		}

		private void Wizard_Finish(object sender, EventArgs e)
		{
			// DoFinish runs before DialogResult is set, so if it throws, the dialog neither gets
			// OK nor closes.
			DoFinish();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Wizard_Cancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		public virtual void DoFinish()
		{
		}

		protected void ShowValidationError(string AMessage)
		{
			MessageBox.Show(this, AMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
