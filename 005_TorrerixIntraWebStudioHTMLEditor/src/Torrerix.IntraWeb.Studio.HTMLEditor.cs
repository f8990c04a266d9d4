/*
 * Connects the HTML editor form's menus, toolbar and tabs to the editor component. Switching tabs
 * converts the content of the tab being left: design view is serialized into txtSource, and source
 * text is parsed back into the editor. toggleDesignSourceView then shows or hides controls for the
 * new tab. Menu and toolbar clicks go to the editor's Document, Selection, TextFormatting or
 * TableFormatter objects. The lastTabIndex field links successive tab changes and is updated only
 * after conversion and toggling. Toolbar buttons are matched by Tag text through a static table,
 * built on the first click and shared by every form instance.
 */
namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using System.Resources;
	
	
	public partial class HTMLEditorForm : Torrerix.Base.FormTemplateMain
	{
		/// <summary>
		/// Maps a toolbar button's Tag string to one of the integer codes below; being static, it
		/// is filled once on the first toolbar click and reused afterwards.
		/// </summary>
		private static Hashtable buttonLookupTable;

		/// <summary>
		/// Codes stored as values in buttonLookupTable and switched on in toolbar_ButtonClick; each
		/// must stay distinct because the switch has one case per value, and a new button needs
		/// both a table entry and a case.
		/// </summary>
		private const int btnBold_Clicked = 0;
		private const int btnUnderline_Clicked = 1;
		private const int btnItalic_Clicked = 2;
		private const int btnSuperscript = 3;
		private const int btnSubscript = 4;
		private const int btnAlignLeft = 5;
		private const int btnAlignCenter = 6;
		private const int btnAlignRight = 7;
		private const int btnInsertNumberedList = 8;
		private const int btnInsertBulletedList = 9;
		private const int btnIndent = 10;
		private const int btnOutdent = 11;
		private const int btnInsertTable = 12;
		private const int btnInsertRowHtml4 = 13;
		private const int btnInsertColumnHtml4 = 14;
		private const int btnDeleteRowHtml4 = 15;
		private const int btnDeleteColumnHtml4 = 16;
		private const int btnMergeCellsHtml4 = 17;
		private const int btnMergeCellsHorizontallyHtml4Left = 18;
		private const int btnMergeCellsHorizontallyHtml4Right = 19;
		private const int btnMergeCellsVerticallyHtml4Up = 20;
		private const int btnMergeCellsVerticallyHtml4Down = 21;
		private const int btnFontBigger = 22;
		private const int btnFontSmaller = 23;
		
		/// <summary>
		/// Shows or hides menus, toolbars and inspector controls according to
		/// tabControl.SelectedIndex; an index other than 0, 1 or 2 changes nothing.
		/// </summary>
		private void toggleDesignSourceView() 
		{
			// Index 2 hides the Edit menu as well. It also clears the inspector combo boxes, the
			// element label and the property grid selection so no element data stays on screen.
			if (2 == tabControl.SelectedIndex) 
			{
				mnuFormat.Visible = false;
				gp.Visible = false;
				mnuInsert.Visible = false;
				mnuView.Visible = false;
				mnuEdit.Visible = false;
				mv.Visible = false;
				hn.Visible = false;
				mw.Visible = false;
				a0385a04cc6dd913.Visible = false;
				bcc51da30bb364de.Visible = false;
				propertyGrid.Enabled = false;
				propertyGrid.SelectedObject = null;
				cbInspector.Items.Clear();
				cbInspector.Text = "";
				cbInspector.Enabled = false;
				cbElements.Items.Clear();
				cbElements.Text = "";
				cbElements.Enabled = false;
				lblElement.Text = "";
				tbrFormat.Visible = false;
				fe783acbca2dade6.Visible = false;
				hd.Visible = false;
				c31e743f13375d55.Visible = false;
				bcbc05afe2adbbd9.Visible = false;
				fs.Visible = false;
				kd.Visible = false;
				c93b6a3e65da537f.Visible = false;
			}
			// Same as index 2 except that mnuEdit stays visible and the format, font name and font
			// size combo boxes are also hidden.
			if (1 == tabControl.SelectedIndex) 
			{
				mnuFormat.Visible = false;
				gp.Visible = false;
				mnuInsert.Visible = false;
				mv.Visible = false;
				mnuView.Visible = false;
				mnuEdit.Visible = true;
				hn.Visible = false;
				mw.Visible = false;
				a0385a04cc6dd913.Visible = false;
				bcc51da30bb364de.Visible = false;
				propertyGrid.Enabled = false;
				propertyGrid.SelectedObject = null;
				cbInspector.Items.Clear();
				cbInspector.Text = "";
				cbInspector.Enabled = false;
				cbElements.Items.Clear();
				cbElements.Text = "";
				cbElements.Enabled = false;
				lblElement.Text = "";
				tbrFormat.Visible = false;
				fe783acbca2dade6.Visible = false;
				hd.Visible = false;
				c31e743f13375d55.Visible = false;
				bcbc05afe2adbbd9.Visible = false;
				fs.Visible = false;
				kd.Visible = false;
				c93b6a3e65da537f.Visible = false;
				cboFormat.Visible = false;
				cboFontName.Visible = false;
				cboFontSize.Visible = false;
			}
			// Returning to design re-enables the inspectors but does not refill them here, so the
			// property grid stays empty until SelectedObject is set again.
			if (0 == tabControl.SelectedIndex) 
			{
				mnuFormat.Visible = true;
				gp.Visible = true;
				mnuInsert.Visible = true;
				mnuView.Visible = true;
				mnuEdit.Visible = true;
				hn.Visible = true;
				mw.Visible = true;
				a0385a04cc6dd913.Visible = true;
				bcc51da30bb364de.Visible = true;
				propertyGrid.Enabled = true;
				cbInspector.Enabled = true;
				cbElements.Enabled = true;
				tbrFormat.Visible = true;
				fe783acbca2dade6.Visible = true;
				hd.Visible = true;
				c31e743f13375d55.Visible = true;
				bcbc05afe2adbbd9.Visible = true;
				fs.Visible = true;
				kd.Visible = true;
				c93b6a3e65da537f.Visible = true;
				cboFormat.Visible = true;
				cboFontName.Visible = true;
				cboFontSize.Visible = true;
			}
		}

		/// <summary>
		/// Converts content out of the tab being left: from tab 0 the editor's HTML goes into
		/// txtSource, and from tab 1 txtSource is loaded into the editor; leaving any other tab
		/// converts nothing.
		/// </summary>
		private void tabControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			// A lastTabIndex of -1 makes the handler ignore the change entirely and leave
			// lastTabIndex at -1.
			if (lastTabIndex == -1)
				return;

			// Selecting the tab already recorded does no conversion; the error path below depends
			// on this.
			if(lastTabIndex == tabControl.SelectedIndex)
				return;

			if (0 == lastTabIndex) 
			{
				Comzept.Genesis.NetRix.WebEditing.Formatting.HtmlFormatterOptions formatterOptions = new Comzept.Genesis.NetRix.WebEditing.Formatting.HtmlFormatterOptions(' ', 2, 100, Comzept.Genesis.NetRix.WebEditing.Formatting.HtmlFormatterCase.LowerCase, Comzept.Genesis.NetRix.WebEditing.Formatting.HtmlFormatterCase.LowerCase, false);
				// Formatted HTML passes through ToSerializedObject before reaching the text box;
				// the reverse path uses ToDesignObject, so the two conversions are paired.
				txtSource.Text = ToSerializedObject(htmlEditor.GetFormattedHtml(formatterOptions));
				// Carries the editor's dirty flag over into documentChanged at the moment design
				// view is left.
				documentChanged = htmlEditor.IsDirty;
			} 
			else if (1 == lastTabIndex)
			{
				try
				{
					// Deal with Unicode encodings. 
					htmlEditor.Encoding = System.Text.Encoding.UTF8;
					// The whole editor is reloaded from the text box; designChanged is cleared
					// only if this load succeeds.
					htmlEditor.LoadHtml(ToDesignObject(txtSource.Text), "");
					designChanged = false;
				}
				catch (Exception)
				{
					// Setting SelectedIndex raises this handler again, but lastTabIndex is still 1
					// and equals the new index, so the nested call returns early; the outer call
					// then toggles controls for tab 1.
					tabControl.SelectedIndex = 1;
					MessageBox.Show(this, "Can't switch to designer view because the HTML is invalid.");
				}
			}
			// Toggling and updating lastTabIndex come after conversion, so the next change knows
			// which tab's content to convert.
			toggleDesignSourceView();
			lastTabIndex = tabControl.SelectedIndex;
		}

		private void menuItemInsertForm_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertForm();
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertPreformatted();
		}

		private void menuItem18_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertAddress();
		}

		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertDel();
		}

		private void fileUploadToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Unlike its neighbours, this inserts a literal input tag string through InsertHtml.
			htmlEditor.Document.InsertHtml("<input type=file name=undefined>");
		}

		private void passwordToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertInputPassword();
		}

		private void inputTextAreaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertAcronym();
		}

		private void menuItemInsertIns_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertIns();
		}

		private void menuItemInsertKeyboard_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertKeyboard();
		}

		private void menuItemInsertVariable_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertVariable();
		}

		private void menuItemInsertTeletype_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertTeletype();
		}

		private void menuItemInsertRtlmark_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document.InsertBidirectionalOverride();
		}

		private void scriptToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The returned IElement is cast directly to ScriptElement because the rest of the
			// handler uses the script-specific language and ScriptContent members.
			Comzept.Genesis.NetRix.WebEditing.Elements.IElement newElement = htmlEditor.Document.InsertScript();
			Comzept.Genesis.NetRix.WebEditing.Elements.ScriptElement scriptElement = (Comzept.Genesis.NetRix.WebEditing.Elements.ScriptElement)newElement;
			// The language value is a string returned by the Dialogs helper and interned.
			scriptElement.language = string.Intern(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1084266815));
				
			// Try to reselect the element. 
			try 
			{
				// Selection can fail with SelectionNotPossibleException; ignoring it lets the
				// property grid and code dialog still open for the new element.
				htmlEditor.Document.SetActiveElement(scriptElement, true);
			}
			catch (Comzept.Genesis.NetRix.WebEditing.Exceptions.SelectionNotPossibleException) 
			{
				// Ignore this exception. 
			}
				
			SetPropertyGrid(scriptElement);
			lblElement.Text = scriptElement.TagName;

			EditTag dialog = new EditTag();
			string tempContent = scriptElement.ScriptContent;
			// A null ScriptContent is replaced by an empty string before it is handed to the
			// dialog.
			if (tempContent == null)
			{
				tempContent = string.Empty;
			}
			dialog.HtmlText = tempContent;
			dialog.Text = "Edit JavaScript Code";
			// Content is written back only on OK; cancelling keeps the script's existing content.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				tempContent = dialog.HtmlText;
				scriptElement.ScriptContent = tempContent;
			}
		}

		private void menuItemInsertHidden_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document . InsertInputHidden (); 
		}

		private void menuItemInsertTextBox_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document . InsertInputTextBox ();    
		}

		private void menuItemInsertTextArea_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document . InsertInputTextArea (); 
		}

		private void inputListBoxToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document . InsertInputListBox (); 
		}

		private void menuItemInputRadioButton_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document . InsertInputRadioButton (); 
		}

		private void menuItemInputCheckbox_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Document . InsertInputCheckbox (); 
		}

		private void miFont_Click(object sender, System.EventArgs e)
		{
			// Builds a FontStyle from the toolbar buttons using its flag values, 1 bold, 2 italic
			// and 4 underline; for example, bold and underline pushed give 1 + 4 = 5.
			int intStyle = tbBold.Pushed ? 1 : 0; //Bold checked
			if(tbItalic.Pushed)
				intStyle += 2; //Italic checked          

			if(tbUnderline.Pushed) //Underline checked
				intStyle += 4;

			// The dialog is seeded with the editor's font name at size 12; only the name and
			// styles chosen in the dialog are applied afterwards.
			Font font = new Font(htmlEditor . TextFormatting.FontName, 12, (FontStyle)intStyle);
			fontDialog.Font = font;
			if(fontDialog.ShowDialog() == DialogResult.OK)
			{
				htmlEditor . TextFormatting.FontName = fontDialog.Font.Name;

				// Styles are applied through toggles, so each one is toggled only when the
				// dialog's choice differs from the button state; toggling without this comparison
				// would flip a style that is already correct.
				bool bBold = fontDialog.Font.Bold;                           

				if(bBold != tbBold.Pushed)
				{
					htmlEditor . TextFormatting.ToggleBold();                         
				}

				if(fontDialog . Font  .Italic != tbItalic.Pushed)
				{
					htmlEditor . TextFormatting.ToggleItalics();
				}

				if(fontDialog . Font  .Underline != tbUnderline.Pushed)
				{					
					htmlEditor . TextFormatting.ToggleUnderline();
				}
			}
		}

		private void menuItem36_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog; a bookmark is inserted only on OK.
			using (Dialogs.BookmarkForm dialog = new Dialogs.BookmarkForm())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					htmlEditor.Document.InsertBookmark(dialog.BookmarkName);
				}
			}
		}

		/// <summary>
		/// Flips this item's check mark. Checking it sets the block default to break and unchecks
		/// jq. Unchecking it changes neither the editor nor jq.
		/// </summary>
		private void btnBlockDefault_toggleParagraph(object sender, System.EventArgs e)
		{
			ccc6571bb87dfd03.Checked = !ccc6571bb87dfd03.Checked;
			if (ccc6571bb87dfd03.Checked) 
			{
				htmlEditor.BlockDefault = Comzept.Genesis.NetRix.BlockDefaultType.DefaultIsBreak;
				jq.Checked = false;
			}
		}

		/// <summary>
		/// Mirror of the handler above: checking jq sets the block default to paragraph and
		/// unchecks ccc6571bb87dfd03.
		/// </summary>
		private void menuItem29_Click(object sender, System.EventArgs e)
		{
			jq.Checked = !jq.Checked;
			if (jq.Checked) 
			{
				htmlEditor.BlockDefault = Comzept.Genesis.NetRix.BlockDefaultType.DefaultIsParagraph;
				ccc6571bb87dfd03.Checked = false;
			}
		}

		private void menuItem34_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.SetHtmlFormat(Comzept.Genesis.NetRix.HtmlFormat.Normal);
		}

		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.WrapSelectionInSpan();
		}

		private void menuItem21_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.WrapSelectionInDiv();
		}

		private void menuItem17_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.WrapSelectionInBlockQuote();
		}

		private void menuItem35_Click(object sender, System.EventArgs e)
		{
			// The hyperlink target is a string returned by the Dialogs helper.
			htmlEditor.Selection.WrapSelectionInHyperlink(string.Intern(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1841450687)));
		}

		private void menuItem37_Click(object sender, System.EventArgs e)
		{
			htmlEditor.Selection.RemoveHyperlink();
		}

		private void menuItemInsertImage_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each handler in the pairs below turns right-to-left direction off (false) or on (true)
		/// at document, block or inline scope.
		/// </summary>
		private void menuItem41_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.DirectionRtlDocument(false);
		}

		private void menuItem42_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.DirectionRtlDocument(true);
		}

		private void menuItem43_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.DirectionRtlBlock(false);
		}

		private void menuItem44_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.DirectionRtlBlock(true);
		}

		private void menuItem45_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.DirectionRtlInline(false);
		}

		private void menuItem46_Click(object sender, System.EventArgs e)
		{
			htmlEditor.TextFormatting.DirectionRtlInline(true);
		}

		/// <summary>
		/// Translates a toolbar click into an editor command: the button's Tag text is looked up in
		/// buttonLookupTable, and the code found selects a case in the switch; an unknown tag
		/// returns without action.
		/// </summary>
		private void toolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Entries are added to a local table, and it is assigned to the static field only once
			// all entries are in, so buttonLookupTable never holds a partly filled table.
			if (null == buttonLookupTable) 
			{
				// A capacity of 48 with load factor 0.5 holds the 24 entries added below.
				Hashtable temp = new Hashtable(48, 0.5f);
				// All keys but the last two come from the Dialogs helper. Hashtable.Add throws
				// ArgumentException on a duplicate key, so no two buttons may share a tag.
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1609590840), btnBold_Clicked);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 111724322), btnUnderline_Clicked);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 362366306), btnItalic_Clicked);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1178974285), btnSuperscript);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 878166685), btnSubscript);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1219253461), btnAlignLeft);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 178308543), btnAlignCenter);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 242207767), btnAlignRight);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1723274131), btnInsertNumberedList);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 185427435), btnInsertBulletedList);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1768374091), btnIndent);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 823105594), btnOutdent);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 775307657), btnInsertTable);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 282340159), btnInsertRowHtml4);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1432358303), btnInsertColumnHtml4);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 255686036), btnDeleteRowHtml4);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1771023992), btnDeleteColumnHtml4);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1299603805), btnMergeCellsHtml4);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 654857155), btnMergeCellsHorizontallyHtml4Left);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 74909166), btnMergeCellsHorizontallyHtml4Right);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 453840915), btnMergeCellsVerticallyHtml4Up);
				temp.Add(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 776194196), btnMergeCellsVerticallyHtml4Down);
				temp.Add("fontBigger", btnFontBigger);
				temp.Add("fontSmaller", btnFontSmaller);
				buttonLookupTable = temp;
			}

			ToolBarButton button = e.Button;
			string toolTip = button.Tag.ToString();

			if (toolTip == null)
				return;

			// The Hashtable indexer returns null for a missing key rather than throwing, which is
			// what the following check relies on.
			object buttonIndex = buttonLookupTable[toolTip];
			if (buttonIndex == null)
				return;

			// The boxed int is unboxed with a direct cast, and each value matches one constant
			// above.
			switch((int)buttonIndex) 
			{
				case btnBold_Clicked: 
					htmlEditor.TextFormatting.ToggleBold(); 
					break;
				case btnUnderline_Clicked: 
					htmlEditor.TextFormatting.ToggleUnderline(); 
					break;
				case btnItalic_Clicked: 
					htmlEditor.TextFormatting.ToggleItalics(); 
					break;
				case btnSuperscript: 
					htmlEditor.TextFormatting.ToggleSuperscript(); 
					break;
				case btnSubscript: 
					htmlEditor.TextFormatting.ToggleSubscript(); 
					break;
				case btnAlignLeft: 
					htmlEditor.TextFormatting.SetAlignment(Comzept.Genesis.NetRix.Alignment.Left); 
					break;
				case btnAlignCenter: 
					htmlEditor.TextFormatting.SetAlignment(Comzept.Genesis.NetRix.Alignment.Center); 
					break;
				case btnAlignRight: 
					htmlEditor.TextFormatting.SetAlignment(Comzept.Genesis.NetRix.Alignment.Right); 
					break;
				case btnInsertNumberedList: 
					htmlEditor.Document.CreateOrderedList(); 
					break;
				case btnInsertBulletedList: 
					htmlEditor.Document.CreateUnorderedList(); 
					break;
				case btnIndent: 
					htmlEditor.TextFormatting.Indent(); 
					break;
				case btnOutdent: 
					htmlEditor.TextFormatting.UnIndent(); 
					break;
				case btnInsertTable: 
					// Delegates to MenuItem27_Click, passing null for both sender and event
					// arguments.
					MenuItem27_Click (null, null); 
					break;
				case btnInsertRowHtml4: 
					htmlEditor.TableFormatter.InsertTableRow(); 
					break;
				case btnInsertColumnHtml4: 
					htmlEditor.TableFormatter.InsertTableColumn(); 
					break;
				case btnDeleteRowHtml4: 
					htmlEditor.TableFormatter.DeleteTableRow(); 
					break;
				case btnDeleteColumnHtml4: 
					htmlEditor.TableFormatter.DeleteTableColumn(); 
					break;
				case btnMergeCellsHtml4: 
					htmlEditor.TableFormatter.MergeCells(); 
					break;
				case btnMergeCellsHorizontallyHtml4Left: 
					htmlEditor.TableFormatter.MergeLeft(); 
					break;
				case btnMergeCellsHorizontallyHtml4Right: 
					htmlEditor.TableFormatter.MergeRight(); 
					break;
				case btnMergeCellsVerticallyHtml4Up: 
					htmlEditor.TableFormatter.MergeUp(); 
					break;
				case btnMergeCellsVerticallyHtml4Down: 
					htmlEditor.TableFormatter.MergeDown(); 
					break;
				case btnFontBigger: 
					// After the size change, if the selection is not a FontElement, the first
					// child of its DOM node is selected instead; for example, with a paragraph
					// selected, the paragraph's first child node becomes the selection.
					htmlEditor.TextFormatting.FontSize += 1;

					Comzept.Genesis.NetRix.WebEditing.Elements.IElement tempElement;
					tempElement  = htmlEditor.Selection.Element;
					if (!(tempElement is Comzept.Genesis.NetRix.WebEditing.Elements.FontElement)) 
					{
						htmlEditor.Selection.SelectElement(tempElement.ElementDom.FirstChild);
					}
					break;
				case btnFontSmaller: 
					htmlEditor.TextFormatting.FontSize -= 1;

					// tempElement is declared in the previous case and reused here, which C#
					// allows because all switch sections share one scope.
					tempElement  = htmlEditor.Selection.Element;
					if (!(tempElement is Comzept.Genesis.NetRix.WebEditing.Elements.FontElement)) 
					{
						htmlEditor.Selection.SelectElement(tempElement.ElementDom.FirstChild);
					}
					break;
			}
		}

		private void TableCellAlignment_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Shows the current HTML format as text in a message box; any exception is caught
				// and its message shown instead.
				string tempStr = htmlEditor.TextFormatting.GetHtmlFormat().ToString();
				MessageBox.Show(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1131338051) + tempStr, Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1014685551));
			} 
			catch (Exception ex) 
			{
				MessageBox.Show(Dialogs.c57a6315d050c928.dd0a22b50fc46e2f("", 1442306573) + ex.Message);
			}
		}
	}
}
