/*
 * Shows a modal list of server projects and records the id of the one the user picks. On Load the
 * dialog asks the server logic for a project dictionary using the filter in FProjectFilter and
 * lists the dictionary's values as text. When Ok is clicked, the selected text is matched back to
 * its dictionary entry and the entry's key is parsed into FSelectedProjectID. Callers set
 * FProjectFilter before showing the dialog and read FSelectedProjectID after it closes.
 */
namespace Torrerix.IntraWeb.Studio
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class ProjectListForm : Torrerix.Base.FormTemplateDialog
	{
		
		/// <summary>
		/// Passed to GetProjectList when the form loads, so it must be set before the dialog is
		/// shown; the constructor sets it to 2.
		/// </summary>
		public int FProjectFilter;
		
		/// <summary>
		/// Stays -1 unless Ok is clicked with a row selected, so -1 after closing means nothing was
		/// chosen.
		/// </summary>
		public int FSelectedProjectID;
		
		/// <summary>
		/// Kept from load time so the Ok handler can map a displayed name back to its key.
		/// </summary>
		private IWSStringDictionary FProjectList;
		
		private System.Windows.Forms.ListBox ListBox1;
		
		private System.Windows.Forms.Button Okbtn;
		
		private System.Windows.Forms.Button Cancelbtn;
		
		private System.ComponentModel.Container components = null;

		public ProjectListForm()
		{
			FProjectFilter = 2;
			FSelectedProjectID = -1;
			InitializeComponents();
		}
		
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
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.Okbtn = new System.Windows.Forms.Button();
			this.Cancelbtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ListBox1
			// 
			this.ListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.Size = new System.Drawing.Size(284, 145);
			this.ListBox1.TabIndex = 0;
			this.ListBox1.Location = new System.Drawing.Point(4, 4);
			// 
			// Okbtn
			// 
			this.Okbtn.Name = "Okbtn";
			this.Okbtn.Size = new System.Drawing.Size(60, 22);
			this.Okbtn.TabIndex = 1;
			this.Okbtn.Text = "Ok";
			this.Okbtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Okbtn.Location = new System.Drawing.Point(126, 158);
			this.Okbtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			// The Click handler runs before the DialogResult of OK closes the form, so
			// FSelectedProjectID is already set when ShowDialog returns. Enter reaches it too
			// through AcceptButton.
			this.Okbtn.Click += new System.EventHandler(this.OkbtnClick);
			// 
			// Cancelbtn
			// 
			this.Cancelbtn.Name = "Cancelbtn";
			this.Cancelbtn.Size = new System.Drawing.Size(60, 22);
			this.Cancelbtn.TabIndex = 2;
			this.Cancelbtn.Text = "Cancel";
			this.Cancelbtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Cancelbtn.Location = new System.Drawing.Point(212, 158);
			this.Cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// ProjectListForm
			// 
			this.AcceptButton = this.Okbtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancelbtn;
			this.ClientSize = new System.Drawing.Size(292, 186);
			this.ControlBox = false;
			this.Controls.Add(this.Cancelbtn);
			this.Controls.Add(this.Okbtn);
			this.Controls.Add(this.ListBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ProjectListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Projetos";
			this.Load += new System.EventHandler(this.ProjectListFormLoad);
			this.ResumeLayout(false);
		}
		
		private void OkbtnClick(object sender, System.EventArgs e)
		{
			
			System.Collections.DictionaryEntry item;
			
			System.Collections.IDictionaryEnumerator Enumerator;
		
			
			// With no row selected the handler does nothing and FSelectedProjectID keeps its
			// previous value.
			if (ListBox1.SelectedIndex >= 0) 
			{
				Enumerator = FProjectList.GetEnumerator();
				try
				{
					while (Enumerator.MoveNext())
					{
						item = (System.Collections.DictionaryEntry)Enumerator.Current;
						
						
						// == on two object operands compares references. It matches here when the
						// values are strings, because ToString then returns the same instance that
						// was added to the list. If two projects share a name, the first entry
						// enumerated wins.
						if (item.Value == ListBox1.Items[ListBox1.SelectedIndex]) 
						{
							// The key is a numeric id held as text; int.Parse throws if it is not
							// a valid integer.
							FSelectedProjectID = int.Parse(item.Key.ToString());
							break;
						}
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
		
		private void LoadProjectList()
		{
			System.Collections.DictionaryEntry DictionaryEntry;
			
			System.Collections.IDictionaryEnumerator Enumerator;
		
		
			// Reloads the dictionary on each call and clears the list, so rows never accumulate
			// across calls.
			FProjectList = FormMain.GetServerLogic().GetProjectList(FProjectFilter);
			
			ListBox1.Items.Clear();
			
			Enumerator = FProjectList.GetEnumerator();
			try
			{
				while (Enumerator.MoveNext())
				{
					DictionaryEntry = (System.Collections.DictionaryEntry) Enumerator.Current;
					// Only the value text is shown; keys stay in FProjectList for the lookup in
					// OkbtnClick.
					ListBox1.Items.Add(DictionaryEntry.Value.ToString());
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
		
		/// <summary>
		/// Loading in the Load event rather than the constructor lets callers change FProjectFilter
		/// after constructing the form.
		/// </summary>
		private void ProjectListFormLoad(object sender, System.EventArgs e)
		{
			LoadProjectList();
		}
	}
}
