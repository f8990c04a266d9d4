/*
 * Handles the editor form's side tools. It fills a lookup of insert-mode names and toggles a
 * floating HTML entity table whose picks are inserted into the document. It also shows the dirty
 * state in a status panel and routes menu and toolbar clicks to the selection's z-order and
 * alignment commands. SetPropertyGrid chooses what the property grid shows for a selected element
 * and fills two combo boxes with tag names from that element's parent and child hierarchies.
 * onSnapmenuItemClick flips ks and copies its new state into four editor settings and a set of
 * buttons and items, and the AbsolutePosition toolbar case reuses it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using Torrerix.Base;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing.Elements;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public partial class HTMLEditorForm : FormTemplateMain
	{
		/// <summary>
		/// Adds entries only while ob is empty, so later calls never add duplicate keys; the values
		/// "it_begin", "it_end" and "var" are among the iwstype values SetPropertyGrid tests.
		/// </summary>
		private void InitInsertModeAttributes()
		{
			if (ob.Count == 0) 
			{
				ob.Add("field","field");
				ob.Add("FreeFormText","IWS_FreeFormText");
				ob.Add("LinkToRoot","IWS_LinkToRoot");
				ob.Add("LinkToModule","IWS_LinkToModule");
				ob.Add("LinkToDataModule","IWS_LinkToDataModule");
				ob.Add("IteratorBegin","it_begin");
				ob.Add("IteratorContent","IWS_IteratorContent");
				ob.Add("IteratorEnd","it_end");
				ob.Add("Variable","var");
			}
		}

		private void onEntityTableMenuItemClick(object sender, System.EventArgs e)
		{
			// A new table is built only when jm is unchecked, i.e. just before it is shown, so
			// each opening works on a fresh instance with its own EntityChanged subscription; the
			// Closed handler clears jm when the window is closed directly.
			if (!jm.Checked)
			{
				entityTable = new HtmlEntityTable();
				entityTable.Closed += new EventHandler(OnEntityTableClose);
			}
			jm.Checked = !jm.Checked;
			MenuItem menu = jm;
			if (menu.Checked)
			{
				entityTable.EntityChanged += new EntityChangedHandler(OnEntityChanged);
				entityTable.AlwaysOnTop = true;
				entityTable.Show();
			}
			else
			{
				entityTable.Close();
			}
		}

		private void OnEntityTableClose(object sender, EventArgs e)
		{
			jm.Checked = false;
		}

		private void OnEntityChanged(object sender, EntityEventArgs e)
		{
			// Inserts the chosen entity text as HTML into the editor's document.
			htmlEditor.Document.InsertHtml(e.Entity,false);
		}


		private void tutorialMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("http://www.vendor.example/IWS/docs/");
		}


		private void HtmlEditor_DocumentChanged_1(object sender, EventArgs e)
		{
			// The flag is sticky: once IsDirty has been true it stays true even if IsDirty later
			// returns false, so the asterisk remains until the field is reset elsewhere.
			if (!documentChanged)
				documentChanged = htmlEditor.IsDirty;

			sbpChanged.Text = (documentChanged) ? "*Document changed" : "Document changed";
		}


		private void toolbar_ButtonClick_1(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBarButton toolBarButton = e.Button;
			string toolbarbuttonTag;
			// Every button needs a Tag; tags that are not strings are turned into text with
			// ToString.
			if (toolBarButton.Tag is string)				
				toolbarbuttonTag = (string)toolBarButton.Tag;
			else
				toolbarbuttonTag = toolBarButton.Tag.ToString();

			// Only these tags act; "InsertMode.LinkToModule", "InsertMode.LinkToDataModule" and
			// unknown tags do nothing.
			switch (toolbarbuttonTag)
			{
				case "button":
					ky.Pushed = true;
					break;
				case "hidden":
					ky.Pushed = false;
					break;
				case "InsertMode.FreeFormText":
					SetPropertyGrid(currentElement);
					break;
				case "InsertMode.LinkToModule":
				case "InsertMode.LinkToDataModule":
					break;
			}
		}

		private void ReadUILanguage()
		{
			CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
			string lng = ci.Name;
			try 
			{ 
				// Keeps the region part in lower case, e.g. "de-DE" gives "de" and "en-US" gives
				// "us"; a neutral name such as "de" has no second part, the index throws, and lng
				// stays "de".
				lng = lng.Split('-')[1].ToLower(); 
			} 
			catch
			{
			}
		}

		public void SetPropertyGrid(IElement element)
		{
			try
			{
				// Branches are tested in order: an image with iwstype "it_begin" gets an
				// IWSIterator, "it_end" clears the grid, "it" gets an IWSIterator2, an input with
				// "var" gets an IWSVariable, and anything else is shown as itself.
				if (element is ImageElement && (string)element.GetAttribute("iwstype") == "it_begin")
					propertyGrid.SelectedObject = new IWSIterator(element);
				else
					if (element is ImageElement && (string)element.GetAttribute("iwstype") == "it_end")
					propertyGrid.SelectedObject = null;
				else
					if (element is ImageElement && (string)element.GetAttribute("iwstype") == "it")
					propertyGrid.SelectedObject = new IWSIterator2(element);
				else
					if (element is InputElement && (string)element.GetAttribute("iwstype") == "var")
					propertyGrid.SelectedObject = new IWSVariable(element);
				else
					propertyGrid.SelectedObject = element;

				// Both lists are cleared before the hierarchies are read, so if a later step
				// throws they stay empty or partly filled.
				cbElements.Items.Clear();
				cbInspector.Items.Clear();

				parentHierarchy = htmlEditor.Selection.GetParentHierarchy(element);
				childHierarchy = htmlEditor.Selection.GetChildHierarchy(element);
				// Updates are suspended and the boxes disabled while filling; the finally block
				// re-enables and resumes them on every path, including exceptions.
				cbElements.BeginUpdate();
				cbInspector.BeginUpdate();
				cbElements.Enabled = false;
				cbInspector.Enabled = false;

				if (parentHierarchy != null && parentHierarchy.Count > 0)
				{
					foreach (IElement item in parentHierarchy)
					{
						// Items for which IsMember returns true are skipped; the first remaining
						// tag is then selected.
						if (!IsMember(item))
							cbElements.Items.Add(item.TagName);
					}
					if (cbElements.Items.Count > 0)
						cbElements.SelectedIndex = 0;
				}
				if (childHierarchy != null && childHierarchy.Count > 0 )
				{
					foreach (IElement item in childHierarchy)
					{
						// The child list also skips null entries.
						if (item != null && !IsMember(item))
							cbInspector.Items.Add(item.TagName);
					}
					if (cbInspector.Items.Count > 0)
						cbInspector.SelectedIndex = 0;
				}
			}
			catch 
			{
			}
			finally
			{
				cbElements.Enabled = true;
				cbInspector.Enabled = true;
				cbElements.EndUpdate();
				cbInspector.EndUpdate();
				cbInspector.Invalidate();
				cbElements.Invalidate();
			}
		}

		private void BringToFrontMenu_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.BringToFront();
		}

		private void SendToBackMenu_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.SendToBack();
		}

		private void onSnapmenuItemClick(object sender, System.EventArgs e)
		{
			MenuItem menu = ks;
			// The old state is read once and the new one is its inverse; e.g. unchecked becomes
			// checked, which turns on all four editor settings, pushes the five buttons and
			// enables the eight items.
			bool showGrid = ks.Checked;

			menu.Checked = !showGrid;
			htmlEditor.AbsolutePositioningEnabled = ks.Checked;
			htmlEditor.MultipleSelectionEnabled = ks.Checked;
			htmlEditor.GridVisible = ks.Checked;
			htmlEditor.SnapEnabled = ks.Checked;

			ky.Pushed = ks.Checked;
			kz.Pushed = ks.Checked;
			c0424b3bb12df3ba.Pushed = ks.Checked;
			lf.Pushed = ks.Checked;
			lh.Pushed = ks.Checked;

			ca729f4647a9324e.Enabled = ks.Checked;
			lm.Enabled = ks.Checked;
			d4235cdb3a086465.Enabled = ks.Checked;
			lj.Enabled = ks.Checked;
			lk.Enabled = ks.Checked;
			ll.Enabled = ks.Checked;
			bc7e5c690e342b80.Enabled = ks.Checked;
			d9f15674c486c60b.Enabled = ks.Checked;
		}

		private void bringToFrontMenuItemClick(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.BringToFront();
		}

		private void sendToBackMenuItemClick(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.SendToBack();
		}



		#region Alignment Handlers
		private void AlignLeftMenu_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.AlignLeft();
		}

		private void AlignRightMenu_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.AlignRight();
		}

		private void AlignTopMenu_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.AlignTop();
		}

		private void AlignBottomMenu_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.AlignBottom();
		}

		#endregion

		private void AlignElementClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Tags are compared as text; unknown tags are ignored.
			string tag = e.Button.Tag.ToString();
			switch (tag)
			{
				case "BringToFront":
					htmlEditor.Selection.BringToFront();
					break;
				case "SendToBack":
					htmlEditor.Selection.SendToBack();
					break;
				case "AlignLeft":
					htmlEditor.Selection.AlignLeft();
					break;
				case "AlignRight":
					htmlEditor.Selection.AlignRight();
					break;
				case "AlignHorizontalCenter":
					htmlEditor.Selection.AlignHorizontalCenter();
					break;
				case "AlignTop":
					htmlEditor.Selection.AlignTop();
					break;
				case "AlignBottom":
					htmlEditor.Selection.AlignBottom();
					break;
				case "AlignVerticalCenter":
					htmlEditor.Selection.AlignVerticalCenter();
					break;
				case "AbsolutePosition":
					// The flip of lh is overwritten when onSnapmenuItemClick sets lh.Pushed to
					// ks's new state, so lh ends in step with ks.
					bool bl = !this.lh.Pushed;
					lh.Pushed = bl;
					this.onSnapmenuItemClick(sender,EventArgs.Empty);
					break;
			}
		}

	}
}
