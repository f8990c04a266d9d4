/*
 * Shows a modal dialog in which the user ticks the languages that belong to a server project, then
 * applies only the differences. The static Show method fills the checked list from the server's
 * full language dictionary, pre-checking entries whose keys are already in the project's
 * dictionary, and shows the name of the project's default language. On OK it walks the same
 * dictionary a second time. It pairs each entry with the list row at the same position, so both
 * walks must yield entries in the same order. Newly checked keys are added and newly unchecked
 * keys are removed.
 */
namespace Torrerix.IntraWeb.Studio
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	
	public class ProjectLanguagesForm : Torrerix.Base.FormTemplateDialog
	{
		
		private System.Windows.Forms.Button ProjBtn1;
		
		private System.Windows.Forms.Button ProjBtn2;
		
		private System.Windows.Forms.CheckedListBox clbLanguages;

		private System.Windows.Forms.Label DefaultLbl;
		
		private System.Windows.Forms.Label Label9;

		private System.Windows.Forms.Label Label8;
		
		private System.Windows.Forms.Label DefLanLbl;
		
		private System.ComponentModel.Container components = null;

		public ProjectLanguagesForm()
		{
			InitializeComponents();
		}
		
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base dialog
		/// release the form's own controls.
		/// </summary>
		protected override void Dispose(bool disposing)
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
		
		private void InitializeComponents()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectLanguagesForm));
			this.ProjBtn1 = new System.Windows.Forms.Button();
			this.ProjBtn2 = new System.Windows.Forms.Button();
			this.clbLanguages = new System.Windows.Forms.CheckedListBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.DefLanLbl = new System.Windows.Forms.Label();
			this.DefaultLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ProjBtn1
			// 
			this.ProjBtn1.Name = "ProjBtn1";
			this.ProjBtn1.Size = new System.Drawing.Size(60, 22);
			this.ProjBtn1.TabIndex = 1;
			this.ProjBtn1.Text = "Ok";
			this.ProjBtn1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.ProjBtn1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ProjBtn1.Location = new System.Drawing.Point(62, 294);
			// Setting DialogResult.OK makes a click close the modal dialog and return OK to
			// ShowDialog, with no Click handler needed.
			this.ProjBtn1.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// ProjBtn2
			// 
			this.ProjBtn2.Name = "ProjBtn2";
			this.ProjBtn2.Size = new System.Drawing.Size(60, 22);
			// Cancel has TabIndex 0, so it precedes Ok in the tab order.
			this.ProjBtn2.TabIndex = 0;
			this.ProjBtn2.Text = "Cancel";
			this.ProjBtn2.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.ProjBtn2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ProjBtn2.Location = new System.Drawing.Point(150, 294);
			// Returning Cancel leaves the project untouched, because Show applies changes only on
			// OK.
			this.ProjBtn2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// clbLanguages
			// 
			this.clbLanguages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// CheckOnClick toggles a box with a single click, not first select and then click.
			this.clbLanguages.CheckOnClick = true;
			this.clbLanguages.Name = "ch";
			this.clbLanguages.Size = new System.Drawing.Size(216, 212);
			this.clbLanguages.TabIndex = 2;
			this.clbLanguages.Location = new System.Drawing.Point(8, 48);
			// 
			// Label9
			// 
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(216, 32);
			this.Label9.TabIndex = 3;
			this.Label9.Text = "Marque os idiomas que fazem parte do projeto:";
			this.Label9.Location = new System.Drawing.Point(8, 264);
			// 
			// Label8
			// 
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(48, 16);
			this.Label8.TabIndex = 19;
			this.Label8.Text = "Idioma padr\u00e3o:";
			this.Label8.Location = new System.Drawing.Point(8, 8);
			// 
			// DefLanLbl
			// 
			this.DefLanLbl.Name = "DefLanLbl";
			this.DefLanLbl.Size = new System.Drawing.Size(216, 16);
			this.DefLanLbl.TabIndex = 4;
			this.DefLanLbl.Text = "DefLanLbl";
			this.DefLanLbl.Location = new System.Drawing.Point(8, 32);
			// 
			// DefaultLbl
			// 
			this.DefaultLbl.Name = "DefaultLbl";
			this.DefaultLbl.Size = new System.Drawing.Size(168, 16);
			this.DefaultLbl.TabIndex = 20;
			this.DefaultLbl.Text = "DefaultLbl";
			this.DefaultLbl.Location = new System.Drawing.Point(56, 8);
			// 
			// ProjectLanguagesForm
			// 
			this.AcceptButton = this.ProjBtn1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ProjBtn2;
			this.ClientSize = new System.Drawing.Size(234, 327);
			this.ControlBox = false;
			this.Controls.Add(this.DefaultLbl);
			this.Controls.Add(this.Label8);
			this.Controls.Add(this.DefLanLbl);
			this.Controls.Add(this.clbLanguages);
			this.Controls.Add(this.ProjBtn1);
			this.Controls.Add(this.ProjBtn2);
			this.Controls.Add(this.Label9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "ProjectLanguagesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Idiomas do projeto";
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Blocks until the dialog closes and returns nothing. The project is changed in place
		/// through AddLanguage and RemoveLanguage, and only when the user presses OK.
		/// </summary>
		public static void Show(System.Windows.Forms.Form AParent, ServerProject AProject)
		{
			System.Collections.DictionaryEntry DictionaryEntry;
			
			System.Collections.IDictionaryEnumerator Enumerator;
		
			ProjectLanguagesForm Form;
			System.Windows.Forms.CheckedListBox.ObjectCollection Item;
			
			int I;
			
			System.Collections.DictionaryEntry DictionaryEntryX;
			
			IWSStringDictionary RemLanguages;
			
			IWSStringDictionary List;
			
			Form = new ProjectLanguagesForm();
			
			
			// List is the full set of languages: keys are numeric ids kept as text, values are the
			// display names shown in the list.
			List = ServerLogic.GetLanguageList();
			

			// RemLanguages is a snapshot of the project's languages taken before the dialog opens.
			// The OK pass compares against it, so only real changes are sent to the project.
			RemLanguages = AProject.GetLanguageList();
			
			// Looks up the default language's display name by the id the project reports.
			Form.DefaultLbl.Text = List.GetValueByKey(AProject.GetDefaultLang()).ToString();
			
			
			
			Enumerator = List.GetEnumerator();
			try
			{
				while (Enumerator.MoveNext())
				{
					DictionaryEntry = (System.Collections.DictionaryEntry) Enumerator.Current;
					
					// A language already in the project is added checked and every other language
					// unchecked, so row N always holds the Nth dictionary entry.
					if (RemLanguages.ContainsKey(DictionaryEntry.Key.ToString()))
					{
						Item = Form.clbLanguages.Items;
						Item.Add(DictionaryEntry.Value.ToString(), System.Windows.Forms.CheckState.Checked);
					}
					else
					{
						Form.clbLanguages.Items.Add(DictionaryEntry.Value.ToString(), System.Windows.Forms.CheckState.Unchecked);
					}
				}
			}
			finally
			{
				// Disposes the enumerator only if it implements IDisposable, so the finally block
				// works with any IDictionaryEnumerator.
				System.IDisposable disposeIfDisposable = Enumerator as System.IDisposable;
				if (disposeIfDisposable != null)
				{
					disposeIfDisposable.Dispose();
				}
			}
			
			if (Form.ShowDialog(AParent) == System.Windows.Forms.DialogResult.OK) 
			{
				I = 0;
			
				
				Enumerator = List.GetEnumerator();
				try
				{
					while (Enumerator.MoveNext())
					{
						DictionaryEntryX = Enumerator.Entry;
			
			
						// Example: if key "3" was in the project and its row is now unchecked,
						// RemoveLanguage(3) runs; if it stays unchecked and was never in the
						// project, nothing happens.
						if (Form.clbLanguages.GetItemCheckState(I) == CheckState.Unchecked) 
						{
							if (RemLanguages.ContainsKey(DictionaryEntryX.Key.ToString())) 
							{
								// Keys are parsed with int.Parse, so a non-numeric key throws
								// here.
								AProject.RemoveLanguage(int.Parse(DictionaryEntryX.Key.ToString()));
							}
						} 
						else if (Form.clbLanguages.GetItemCheckState(I) == CheckState.Checked) 
						{
							// A checked row whose key was not in the original snapshot is newly
							// selected; rows that stayed checked are skipped, so no language is
							// added twice.
							if ((RemLanguages.ContainsKey(DictionaryEntryX.Key.ToString())) == false) 
							{
								AProject.AddLanguage(int.Parse(DictionaryEntryX.Key.ToString()));
							}
						}
						
						// Advances the row index once per entry whatever the check state, keeping
						// rows and entries aligned.
						I = I + 1;
					}
				}
				finally
				{
					System.IDisposable disposeIfDisposable = Enumerator as System.IDisposable;
					if (disposeIfDisposable != null)
					{
						disposeIfDisposable.Dispose();
					}
				}
			}
		}
	}
}
