/*
 * Frame, file, print, save and toolbar handlers of the HTML editor form. Frame editing is a
 * toggle. Turning it on stores htmlEditor.HtmlFrames in the frameSet field, activates and unlocks
 * every frame, and swaps the editor's context-menu handler for a frame-aware one. Turning it off
 * reverses the swap and deactivates the frames. The frame commands read frameSet.GetActiveFrame,
 * so they expect the toggle to have run first. Saving takes HTML from the source tab or the design
 * view and passes it to Provider, and toolbar buttons are dispatched by their Tag strings to the
 * same menu handlers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Torrerix.Base;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.Events;
using Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs;
using Comzept.Genesis.NetRix.WebEditing.Behaviors;
using Comzept.Genesis.NetRix.WebEditing.Documents;
using Comzept.Genesis.NetRix.WebEditing.Formatting;
using QWhale.Editor;
using System.Resources;
using System.IO;
using System.Drawing.Printing;

namespace  Torrerix.IntraWeb.Studio.HTMLEditor
{
	public partial class HTMLEditorForm : FormTemplateMain
	{
		#region Methods
		
		/// <summary>
		/// When the document has no frame set, this shows a message and changes nothing. The
		/// Checked state of e57e436aef79d418 records whether frame editing is on and chooses the
		/// branch.
		/// </summary>
		private void MenuItem1_Click(object sender, System.EventArgs e)
		{
			frameSet = htmlEditor.HtmlFrames;
			
			if (frameSet == null) 
			{
				System.Windows.Forms.MessageBox.Show(StringResources.String289);
				return;
			}
			
			if (!e57e436aef79d418.Checked) 
			{
				frameSet.ActivateFrames();
				
				frameSet.OnFrameActivated += new FrameActivatedHandler(frameset_OnFrameActivated);
				// Unsubscribing OnShowContextMenu before subscribing the frame-aware handler
				// leaves only one context-menu handler active.
				htmlEditor.ShowContextMenu -= new ShowContextMenuEventHandler(OnShowContextMenu);
				htmlEditor.ShowContextMenu += new ShowContextMenuEventHandler(HtmlEditor_ShowContextMenu);
				
				foreach (HtmlFrameSet.FrameWindow frame in frameSet.FrameCollection) 
				{
					// Every frame becomes editable, and its frame element gets margins of 25 on
					// both axes.
					frame.ContentEditable = true;
					Comzept.Genesis.NetRix.WebEditing.Elements.FrameElement element = (Comzept.Genesis.NetRix.WebEditing.Elements.FrameElement) frame.NativeFrameElement;
					element.marginHeight = 25;
					element.marginWidth = 25;
				}
				
				e57e436aef79d418.Checked = true;
				f8dfffe1b5b8fac5.Enabled = true;
			}
			else
			{
				// Reverses the on branch: the handlers are detached and swapped back before the
				// frames are deactivated.
				frameSet.OnFrameActivated -= new FrameActivatedHandler(frameset_OnFrameActivated);
				htmlEditor.ShowContextMenu -= new ShowContextMenuEventHandler(HtmlEditor_ShowContextMenu);
				htmlEditor.ShowContextMenu += new ShowContextMenuEventHandler(OnShowContextMenu);
				frameSet.DeactivateFrames();
				e57e436aef79d418.Checked = false;
				f8dfffe1b5b8fac5.Enabled = false;
			}
		}
		
		/// <summary>
		/// Relies on frameSet from the toggle. Shows the active frame's name and body, and shows
		/// nothing when no frame is active.
		/// </summary>
		private void MenuItem1_Click_1(object sender, System.EventArgs e)
		{
			HtmlFrameSet.FrameWindow activeFrame = frameSet.GetActiveFrame();
			if (activeFrame != null) 
			{
				System.Windows.Forms.MessageBox.Show(activeFrame.FrameName + " body:\r\n" + activeFrame.GetBodyContent());
			}
		}
		
		/// <summary>
		/// Builds one message that starts with String247 and lists every frame as dirty or not
		/// dirty. Does nothing before a frame set exists.
		/// </summary>
		private void MenuItem3_Click(object sender, System.EventArgs e)
		{
			if (frameSet!=null)
			{
				System.Collections.ICollection coll = frameSet.FrameCollection;
				if (coll!=null)
				{
					String display = StringResources.String247;
					foreach (HtmlFrameSet.FrameWindow win in frameSet.FrameCollection)
					{
						display+=win.FrameName+ (win.IsDirty? " dirty, " : " not dirty, ");
					}
					DialogResult result = MessageBox.Show( display );
				}
			}			
		}
		
		/// <summary>
		/// Replaces OnShowContextMenu while frame editing is on. With no active frame it defers to
		/// OnShowContextMenu. Otherwise it refills the submenu on each call with a disabled title
		/// naming the frame, a separator and three commands, then shows contextMenu at the click
		/// location.
		/// </summary>
		private void HtmlEditor_ShowContextMenu(object sender, Comzept.Genesis.NetRix.Events.ShowContextMenuEventArgs e)
		{
			this.bb9dcc48f8475347.Visible = true;
			e9b6a80334ba1e3e.Visible = true;
			
			HtmlFrameSet.FrameWindow frameActive = frameSet.GetActiveFrame();
			if (frameActive == null)
			{
				OnShowContextMenu(sender, e);
				return;
			}
			MenuItem menuItem = new MenuItem(StringResources.String292 + frameActive.FrameName);
			menuItem.Enabled = false;
			e9b6a80334ba1e3e.MenuItems.Clear();
			e9b6a80334ba1e3e.MenuItems.Add(menuItem);
			e9b6a80334ba1e3e.MenuItems.Add(new MenuItem("-"));
			e9b6a80334ba1e3e.MenuItems.Add(new MenuItem(StringResources.String294, new EventHandler(frameSetContentEditable_Click)));
			e9b6a80334ba1e3e.MenuItems.Add(new MenuItem(StringResources.String293, new EventHandler(frameAttachBehavior_Click)));
			e9b6a80334ba1e3e.MenuItems.Add(new MenuItem(StringResources.String295, new EventHandler(frameSetGetBodyContent_Click)));
			contextMenu.Show(htmlEditor, e.Location);
		}
		
		/// <summary>
		/// Asks before saving the active frame's raw content, and saves only on Yes.
		/// </summary>
		private void frameSetContentEditable_Click(object sender, EventArgs e)
		{
			HtmlFrameSet.FrameWindow frameActive = frameSet.GetActiveFrame();
			string msgPart1 = StringResources.String296;
			string msgPart2 = frameActive.FrameName;
			DialogResult result = MessageBox.Show(msgPart1 + msgPart2 + StringResources.String297, "Save Frame", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				frameActive.SaveRawContent();
			}
		}
		
		/// <summary>
		/// Toggles the item's check mark and copies it to the active frame's ContentEditable. The
		/// submenu is rebuilt on every popup, so a new item starts unchecked each time.
		/// </summary>
		private void frameAttachBehavior_Click(object sender, EventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			mi.Checked = ! mi.Checked;
			
			HtmlFrameSet.FrameWindow frameActive = frameSet.GetActiveFrame();
			frameActive.ContentEditable = mi.Checked;
		}
		private void frameSetGetBodyContent_Click(object sender, EventArgs e)
		{
			HtmlFrameSet.FrameWindow frameActive = frameSet.GetActiveFrame();
			System.Windows.Forms.MessageBox.Show(frameActive.GetBodyContent());
		}
		
		/// <summary>
		/// On each activation, the frame whose FrameName matches the active frame loses all
		/// behaviors, and every other frame gets oa added.
		/// </summary>
		private void frameset_OnFrameActivated(FrameEventArgs frameEvent)
		{
			f8dfffe1b5b8fac5.Enabled = true;
			foreach (Comzept.Genesis.NetRix.WebEditing.Documents.HtmlFrameSet.FrameWindow frameWindow in frameSet.FrameCollection)
			{
				if (frameWindow.FrameName == frameSet.GetActiveFrame().FrameName) 
				{
					frameWindow.RemoveAllBehaviors();
				} 
				else 
				{
					frameWindow.AddBehavior(oa);
				}
			}
		}

		/// <summary>
		/// Opens FrameEditor on the current frame structure and inserts the edited structure only
		/// on OK. Does nothing before a frame set exists.
		/// </summary>
		private void MenuItem1_Click_2(object sender, System.EventArgs e)
		{
			if (frameSet == null) 
				return;
			FrameEditor frameEditor = new FrameEditor();
			frameEditor.SetStructure(frameSet.GetFrameStructure());
			DialogResult result = frameEditor.ShowDialog();
			if (result == DialogResult.OK) 
			{
				InsertFrames(frameEditor.GetStructure(), "");
			}
		}
		
		private void MenuItem5_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Loads the chosen file only if it exists on disk.
		/// </summary>
		private void MenuItem8_Click(object sender, System.EventArgs e)
		{
			if (dlgOpenHtml.ShowDialog() == DialogResult.OK)
			{
				if (File.Exists(dlgOpenHtml.FileName))
				{
					htmlEditor.LoadUrl(dlgOpenHtml.FileName);
				}
			}			
		}
		
		private void MenuItem3_Click_1(object sender, System.EventArgs e)
		{
			InsertFrames("","");
		}
		
		/// <summary>
		/// Starts a new document as MenuItem3_Click_1 does, then releases the first button of
		/// b44c7c15d45d98f2 and turns design mode off.
		/// </summary>
		private void MenuItem4_Click(object sender, System.EventArgs e)
		{
			MenuItem3_Click_1(sender,e);
			b44c7c15d45d98f2.Buttons[0].Pushed = false;
			htmlEditor.DesignModeEnabled = false;
		}		
		
		private void MenuItem9_Click(object sender, System.EventArgs e)
		{
			htmlEditor.PrintImmediately();
		}
		
		private void MenuItem10_Click(object sender, System.EventArgs e)
		{
			htmlEditor.PrintWithPreview();
		}
		
		private void MenuItem12_Click(object sender, System.EventArgs e)
		{
			htmlEditor.PrintPageSetup();
		}
		
		/// <summary>
		/// Opens PrinterTemplates preset to the default printer. On OK it previews with the
		/// template, but only if the template file exists. On Abort it opens page setup and then
		/// calls itself, so the template dialog returns until another result is chosen.
		/// </summary>
		private void PageSetupAndPrint_Click(object sender, EventArgs e)
		{
			PrintDocument prnDoc = new PrintDocument();
			string currentPrinter = prnDoc.PrinterSettings.PrinterName;
			
			PrinterTemplates printerTemplates = new PrinterTemplates();
			printerTemplates.PrinterName = currentPrinter;
			DialogResult result = printerTemplates.ShowDialog();
			if (result == DialogResult.OK) 
			{
				string templatePath = printerTemplates.TemplatePath;
				bool showPageSetup = File.Exists(templatePath);
				if (showPageSetup) 
				{
					htmlEditor.PrintWithPreview(templatePath);
				}
			} 
			else if (result == DialogResult.Abort) 
			{
				htmlEditor.PrintPageSetup();
				PageSetupAndPrint_Click(sender, e);
			}
		}
			
		/// <summary>
		/// Disables the form and shows a wait cursor, and DoEvents lets that repaint before the
		/// save starts. The inner finally restores the form before the outer catch reports the
		/// error to Provider, with the message prefixed by String334.
		/// </summary>
		private void MenuItem2_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Enabled = false;
				this.Cursor = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
				
				try
				{
					string rawHtml;
					// Tab 1 is the source view, so its text is saved as typed. Otherwise the
					// design HTML is taken and stripped of Word-specific tags.
					if (tabControl.SelectedIndex == 1) 
					{
						rawHtml = txtSource.Text;
					}
					else
					{
						rawHtml = cleanWordSpecificTags(htmlEditor.GetRawHtml());
					}
					// Title and summary are passed only when Provider shows the summary page.
					// Otherwise both are null.
					if (Provider.ShouldShowSummaryPage())
					{
						Provider.Save(rawHtml, txtTitle.Text, txtSummary.Text, false);
					}
					else
					{
						Provider.Save(rawHtml, null, null, false);
					}
					// Cleared only after Provider.Save returns, so a failed save leaves the
					// document marked as changed.
					documentChanged = false;
				}
				finally
				{
					this.Enabled = true;
					this.Cursor = Cursors.Default;
				}
			} 
			catch (System.Exception ex)
			{
				Provider.HandleException(new System.Exception(StringResources.String334 + ex.Message, ex));
			}
		}
		
		/// <summary>
		/// Writes the editor's HTML, formatted by options, to fileName. FileMode.Create replaces
		/// any existing file.
		/// </summary>
		private void SaveEditorFormattedHtml(string fileName, HtmlFormatterOptions options)
		{
			FileStream outStream = new FileStream(fileName,FileMode.Create);
			htmlEditor.SaveFormattedHtml(outStream,options);
			outStream.Close();
		}

		/// <summary>
		/// Copies the cleaned HTML into txtSource and switches to the source tab. MainToolBar runs
		/// this same step when EDITMODE is pushed.
		/// </summary>
		private void MenuItem16_Click(object sender, System.EventArgs e)
		{
			string strHTML = cleanWordSpecificTags(htmlEditor.GetRawHtml());
			txtSource.Text = strHTML;
			tabControl.SelectedIndex = 1;
		}

		/// <summary>
		/// Any change sets both flags. documentChanged is cleared by a successful save in
		/// MenuItem2_Click.
		/// </summary>
		private void HtmlEditor_DocumentChanged(object sender, EventArgs e)
		{			
			designChanged = true;
			documentChanged = true;
		}

		/// <summary>
		/// Dispatches on the button's Tag text, and other tags do nothing. Cut and Copy are sent as
		/// editor commands, while Undo and Redo only show a message.
		/// </summary>
		private void ToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch (e.Button.Tag.ToString()) 
			{
				case "Cut":
					htmlEditor.SendIDMCommand(2301); break;
				case "Copy":
					htmlEditor.SendIDMCommand(2300); break;
				case "Undo":
					System.Windows.Forms.MessageBox.Show(StringResources.String322); break;
				case "Redo":
					System.Windows.Forms.MessageBox.Show("This operation is currently not supported."); break;
			}
		}	

		private void MainToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton b = e.Button;
			
			// A button without a Tag maps to an empty string and falls through to default.
			switch (b.Tag != null ? b.Tag.ToString() : String.Empty) 
			{
				case "FILEOPEN":
					MenuItem8_Click(sender, new EventArgs()); break;
				case "FILESAVE":
					MenuItem2_Click(sender, new EventArgs()); break;
				case "NEW":
					MenuItem3_Click_1(sender, new EventArgs()); break;
				case "PRINTPREVIEW":
					PageSetupAndPrint_Click(sender, new EventArgs()); break;
				// A pushed button shows the HTML in the source tab, and a released one returns to
				// tab 0.
				case "EDITMODE":
					if (b.Pushed) 
					{
						MenuItem16_Click(sender, new EventArgs());
					} 
					else 
					{
						tabControl.SelectedIndex = 0;
					}
					break;
				default:
					break;
			}
		}
		#endregion
	}
}
