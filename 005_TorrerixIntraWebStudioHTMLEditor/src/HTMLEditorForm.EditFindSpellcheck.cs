/*
 * Sends the Cut, Paste, Select All and Undo commands to whichever supported control has focus.
 * Runs find and replace against either the source editor or the HTML editor, depending on the
 * selected tab, and locks the form while a document loads. Spell checking rests on the shared
 * wordDictionary field: SetCurrentLanguageFile loads or reuses a cached dictionary into it, and
 * IsWordKnown tests words against it. Each suggestion method builds candidate spellings, keeps the
 * known ones and adds them, scored with EditDistance, to a list the caller supplies.
 */
namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using Comzept.Genesis.NetRix;
	using NetSpell.SpellChecker.Dictionary;
	using QWhale.Editor;

	public partial class HTMLEditorForm : Torrerix.Base.FormTemplateMain
	{
		#region Event's
		#region OnEditCut
		private void OnEditCut(object sender, System.EventArgs e) 
		{
			// The focused control's type is checked in order; if the control is none of the four
			// types, nothing happens.
			if (ActiveControl is System.Windows.Forms.TextBox) 
			{
				((System.Windows.Forms.TextBox) ActiveControl).Cut();
			}
			else if (ActiveControl is HtmlEditor) 
			{
				((HtmlEditor) ActiveControl).Cut();
			}
			else if (ActiveControl is System.Windows.Forms.RichTextBox) 
			{
				((System.Windows.Forms.RichTextBox) ActiveControl).Cut();
			}
			else if (ActiveControl is SyntaxEdit) 
			{
				((SyntaxEdit) ActiveControl).Selection.Cut();
			}
		}
		#endregion
		#region OnEditPaste
		private void OnEditPaste(object sender, System.EventArgs e) 
		{
			Control cntrl = base.ActiveControl;
			
			if (cntrl is TextBox) 
			{
				((TextBox) base.ActiveControl).Paste();
			} 
			else if (base.ActiveControl is HtmlEditor) 
			{
				((HtmlEditor) base.ActiveControl).Paste();
			} 
			else if (base.ActiveControl is RichTextBox) 
			{
				((RichTextBox) base.ActiveControl).Paste();
			}
			else if (base.ActiveControl is SyntaxEdit) 
			{
				// The code editor cuts, pastes and selects through its Selection object, not
				// through methods on the control itself.
				ISelection sel = ((SyntaxEdit)base.ActiveControl).Selection;
				
				sel.Paste();
			}
		}
		#endregion
		#region OnEditSelectAll
		private void OnEditSelectAll(object sender, System.EventArgs e) 
		{
			TextBox tempTextBox = base.ActiveControl as TextBox;
			if (tempTextBox != null) 
			{
				((TextBox) base.ActiveControl).SelectAll();
			}
			else if (base.ActiveControl is HtmlEditor) 
			{
				((HtmlEditor) base.ActiveControl).TextFormatting.SelectAll();
			}
			else if (base.ActiveControl is RichTextBox) 
			{
				((RichTextBox) base.ActiveControl).SelectAll();
			}
			else if (base.ActiveControl is SyntaxEdit) 
			{
				SyntaxEdit tempSyntaxEdit = (SyntaxEdit) base.ActiveControl;
			
				tempSyntaxEdit.Selection.SelectAll();
			}
		}
		#endregion
    
		#region OnEditTimeDate
		private void OnEditTimeDate(object sender, System.EventArgs e) 
		{}
		#endregion
		#region OnEditUndo
		private void OnEditUndo(object sender, System.EventArgs e) 
		{
			// Undo for the SyntaxEdit control goes through its Source cast to IUndo, while the
			// other controls undo directly.
			if (base.ActiveControl is TextBox) 
			{
				((TextBox) base.ActiveControl).Undo();
			}
			else if (base.ActiveControl is HtmlEditor) 
			{
				((HtmlEditor) base.ActiveControl).Undo();
			}
			else if (base.ActiveControl is RichTextBox) 
			{
				((RichTextBox) base.ActiveControl).Undo();
			}
			else if (base.ActiveControl is SyntaxEdit) 
			{
				((IUndo) ((SyntaxEdit) base.ActiveControl).Source).Undo();
			}
		}
		#endregion
		#region event OnRefreshClick
		private void OnRefreshClick(object sender, System.EventArgs e)
		{
		}
		#endregion
		#region event OnQStateChange
		private void OnQStateChange(object sender, Comzept.Genesis.NetRix.Events.ReadyStateChangedEventArgs e)
		{
			
			// The form stays disabled with a wait cursor from "loading" until "complete". The
			// loading flag means only a "complete" that follows a "loading" state re-enables it.
			if (e.ReadyState == "loading")
			{
				loading = true;
				Enabled = false;
				Cursor =  Cursors.WaitCursor;
			}
			else if (e.ReadyState == "complete")
			{
				if (loading)
				{
					loading = false;
					Enabled = true;
					Cursor =  Cursors.Default;

					// The hide-changes timer starts only after a load finishes, and only when the
					// checkbox is set.
					if (nf.Checked)
					{
						this.tmrHideChanges.Enabled = true;
					}
				}
			}
		}

		#endregion

		#region Find/Replace

		private void OnSearch(object sender, System.EventArgs e)
		{
			// Tab 1 holds the source editor, which has its own search dialog. OnSearchReplace
			// makes the same call with true as the last argument.
			if (tabControl.SelectedIndex == 1) // Source editor
			{
				txtSource.SearchDialog.Execute((QWhale.Editor.ISearch)txtSource, false, false);
				return;
			}

			// HTML editor
			searchReplaceDialog = new SearchReplace();
			// A new dialog is built on each call, and any result other than OK ends the command.
			if (searchReplaceDialog.ShowDialog() != DialogResult.OK) 
				return;

			if (searchReplaceDialog.WithReplace) 
			{
				// Replacement runs in two passes through a fixed marker string: every match
				// becomes the marker, then every marker becomes the replacement text. The count
				// shown comes from the second pass only.
				int cnt = htmlEditor.Replace(searchReplaceDialog.Search, "ubuibevnnibxu4on905430h8ni", searchReplaceDialog.Match, searchReplaceDialog.Word, searchReplaceDialog.Up);
				cnt = htmlEditor.Replace("ubuibevnnibxu4on905430h8ni", searchReplaceDialog.Replace, searchReplaceDialog.Match, searchReplaceDialog.Word, searchReplaceDialog.Up);
				MessageBox.Show(cnt.ToString() + " replace(s)."); 
			} 
			else 
			{
				// A plain find selects nothing new when it fails and reports the search text
				// instead.
				bool b = htmlEditor.Find(searchReplaceDialog.Search, searchReplaceDialog.Match, searchReplaceDialog.Word, searchReplaceDialog.Up);  
				if (!b)
				{
					string m = "Cannot find " + searchReplaceDialog.Search + ".";

					MessageBox.Show(m);
				}          
			}
		}

		private void OnSearchReplace(object sender, System.EventArgs e)
		{
			if (tabControl.SelectedIndex == 1) // Source editor
			{
				txtSource.SearchDialog.Execute((QWhale.Editor.ISearch)txtSource, false, true);
				return;
			}

			// HTML editor
			searchReplaceDialog = new SearchReplace();
			// This box is checked before the dialog is shown; apart from that, the HTML path here
			// is the same as in OnSearch.
			searchReplaceDialog.checkBox4.Checked = true;
			if (searchReplaceDialog.ShowDialog() != DialogResult.OK) 
				return;
				
			if (searchReplaceDialog.WithReplace) 
			{
				int cnt = htmlEditor.Replace(searchReplaceDialog.Search, "ubuibevnnibxu4on905430h8ni", searchReplaceDialog.Match, searchReplaceDialog.Word, searchReplaceDialog.Up);
				cnt = htmlEditor.Replace("ubuibevnnibxu4on905430h8ni", searchReplaceDialog.Replace, searchReplaceDialog.Match, searchReplaceDialog.Word, searchReplaceDialog.Up);
				MessageBox.Show(cnt.ToString() + " replace(s)."); 
			} 
			else 
			{
				bool b = htmlEditor.Find(searchReplaceDialog.Search, searchReplaceDialog.Match, searchReplaceDialog.Word, searchReplaceDialog.Up);  
				if (!b)
				{
					string m = "Cannot find " + searchReplaceDialog.Search + ".";
					MessageBox.Show(m); 
				}          
			}
		}
		#endregion
		
		#region Spellchecker
		private bool SetCurrentLanguageFile(string fileName)
		{
			// Because the field is cleared first, a failed load leaves no dictionary, and
			// IsWordKnown then accepts every word.
			wordDictionary = null;

			if (fileName != "")
			{
				fileName = fileName.ToLower();

				// The cache is keyed by the lowercased name. A hit raises its usage count and
				// returns without touching the disk.
				if(wordListCache[fileName] != null)
				{
					IWSWordListEntry loEntry = (IWSWordListEntry)wordListCache[fileName];
					wordDictionary = loEntry.WordList;
					loEntry.Usage ++;

					dictionaryName = fileName;
					return true;
				}

				string basedir = AppDomain.CurrentDomain.BaseDirectory;
				if(!basedir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					basedir = basedir + Path.DirectorySeparatorChar;
				}
				// When the plain file is missing, the doubled name is tried instead, so "de" looks
				// for "de_de.dic" in the application base directory.
				if (!System.IO.File.Exists(basedir + fileName + ".dic"))
				{
					fileName = fileName + "_" + fileName;
				}
				if (System.IO.File.Exists(basedir + fileName + ".dic"))
				{
					wordDictionary = new WordDictionary();
					wordDictionary.DictionaryFile = basedir + fileName + ".dic";
					wordDictionary.EnableUserFile = false;
					wordDictionary.Initialize();

					IWSWordListEntry loEntry = new IWSWordListEntry();
					loEntry.Lang = fileName;
					loEntry.WordList = wordDictionary;
					loEntry.Usage = 1;

					// The entry is cached under the name actually found, such as "de_de", and
					// dictionaryName takes that same name.
					wordListCache[fileName] = loEntry;

					dictionaryName = fileName;
					return true;
				}
			}
			// An empty name, or no matching file, returns false and leaves the dictionary null.
			return false;
		}

		/// <summary>
		/// Returns the index of the first character of word that is not in characters, or -1 if
		/// there is none; ("ab1", "abc") gives 2, and an empty word gives -1.
		/// </summary>
		private int IndexOfFirstMissingChar(string word, string characters)
		{
			for (int i = 0; i < word.Length; i++)
			{
				if (characters.IndexOf(word[i]) == -1)
				{
					return i;
				}
			}
			return -1;
		}

		private bool IsWordKnown(string word)
		{
			if (wordDictionary == null)
			{
				return true;
			}
			// Any ten-character word that starts with "IW" and ends with "S" is accepted without a
			// dictionary lookup.
			if (word.Length == 10 && word.StartsWith("IW") && word.EndsWith("S"))
			{
				return true;
			}
			// Any word whose first character is a digit is accepted.
			if ("0123456789".IndexOf(word.Substring(0, 1)) != -1)
			{
				return true;
			}
			// The lowercased form is tried first, then the exact form, so "Paris" is known if the
			// dictionary holds either "paris" or "Paris".
			if (wordDictionary.Contains(word.ToLower()))
			{
				return true;
			}
			return wordDictionary.Contains(word);
		}

		private void BadCharSuggestions(string word, ref ArrayList suggestions)
		{
			for (int i = 0; i < word.Length; i++)
			{
				// The builder is rebuilt for each position, so each candidate differs from the
				// word in one character only. Trying the original character can yield the word
				// itself.
				StringBuilder tempWord = new StringBuilder(word);
				char[] tryChars = wordDictionary.TryCharacters.ToCharArray();
				for (int x = 0; x < tryChars.Length; x++)
				{
					tempWord[i] = tryChars[x];
					if (IsWordKnown(tempWord.ToString()))
					{
						Word ws = new Word();
						ws.Text = tempWord.ToString().ToLower();
						ws.EditDistance = EditDistance(word, tempWord.ToString());
						suggestions.Add(ws);
					}
				}
			}
		}

		private void ExtraCharSuggestions(string word, ref ArrayList suggestions)
		{
			// This keeps the deletion from producing an empty string, which IsWordKnown cannot
			// take because it reads the first character.
			if (word.Length > 1)
			{
				for (int i = 0; i < word.Length; i++)
				{
					StringBuilder tempWord = new StringBuilder(word);
					tempWord.Remove(i, 1);
					if (IsWordKnown(tempWord.ToString()))
					{
						Word ws = new Word();
						ws.Text = tempWord.ToString().ToLower(System.Globalization.CultureInfo.CurrentUICulture);
						ws.EditDistance = EditDistance(word, tempWord.ToString());
						suggestions.Add(ws);
					}
				}
			}
		}

		private void ForgotCharSuggestions(string word, ref ArrayList suggestions)
		{
			char[] tryChars = wordDictionary.TryCharacters.ToCharArray();
			// i runs up to word.Length inclusive, so a character can also be appended. A
			// three-letter word with 26 try characters gives 4 × 26 = 104 candidates.
			for (int i = 0; i <= word.Length; i++)
			{
				for (int x = 0; x < tryChars.Length; x++)
				{
					StringBuilder tempWord = new StringBuilder(word);
					tempWord.Insert(i, tryChars[x]);
					if (IsWordKnown(tempWord.ToString()))
					{
						Word ws = new Word();
						ws.Text = tempWord.ToString().ToLower();
						ws.EditDistance = EditDistance(word, tempWord.ToString());
						suggestions.Add(ws);
					}
				}
			}
		}

		private void ReplaceCharsSuggestions(string word, ref ArrayList suggestions)
		{
			ArrayList replaceChars = wordDictionary.ReplaceCharacters;
			for (int i = 0; i < replaceChars.Count; i++)
			{
				// Each entry is split at its first space into key and replacement, so "f ph" turns
				// "fone" into "phone". Each occurrence of the key is replaced on its own.
				int split = ((string)replaceChars[i]).IndexOf(' ');
				string key = ((string)replaceChars[i]).Substring(0, split);
				string replacement = ((string)replaceChars[i]).Substring(split + 1);

				int pos = word.IndexOf(key);
				while (pos > -1)
				{
					string tempWord = word.Substring(0, pos);
					tempWord += replacement;
					tempWord = tempWord + word.Substring(pos + key.Length);

					if (IsWordKnown(tempWord))
					{
						Word ws = new Word();
						ws.Text = tempWord.ToString().ToLower();
						ws.EditDistance = EditDistance(word, tempWord.ToString());
						suggestions.Add(ws);
					}
					// The next search starts one character past the last match, so overlapping
					// occurrences are tried too.
					pos = word.IndexOf(key, pos + 1);
				}
			}
		}

		private void SwapCharSuggestions(string word, ref ArrayList suggestions)
		{
			// Only adjacent pairs are swapped, so "teh" yields "eth" and "the".
			for (int i = 0; i < word.Length - 1; i++)
			{
				StringBuilder tempWord = new StringBuilder(word);

				char swap = tempWord[i];
				tempWord[i] = tempWord[i + 1];
				tempWord[i + 1] = swap;

				if (IsWordKnown(tempWord.ToString()))
				{
					Word ws = new Word();
					ws.Text = tempWord.ToString().ToLower();
					ws.EditDistance = EditDistance(word, tempWord.ToString());
					suggestions.Add(ws);
				}
			}
		}

		private void TwoWordsSuggestions(string word, ref ArrayList suggestions)
		{
			// The split point runs from 1 to Length - 2, so "abcd" tries "a bcd" and "ab cd". The
			// second part always keeps at least two characters.
			for (int i = 1; i < word.Length - 1; i++)
			{
				string firstWord = word.Substring(0, i);
				string secondWord = word.Substring(i);

				if (IsWordKnown(firstWord) && IsWordKnown(secondWord))
				{
					string tempWord = firstWord + " " + secondWord;

					Word ws = new Word();
					ws.Text = tempWord.ToString().ToLower();
					ws.EditDistance = EditDistance(word, tempWord.ToString());
					suggestions.Add(ws);
				}
			}
		}

		#region Private members

		/// <summary>
		/// Find the total cost of inserting, deleting, and replacing characters (EditDistance)
		/// between two words.
		/// </summary>
		/// <remarks>Dynamic programming algorithm</remarks>
		/// <param name="source">The source word or misspelling</param>
		/// <param name="target">The target word or suggestion</param>
		/// <param name="positionPriority">Adds cost when the first or last characters differ</param>
		/// <returns>Integer indicating EditDistance</returns>
		public int EditDistance(string source, string target, bool positionPriority)
		{
			// d[i, j] holds the distance between the first i characters of source and the first j
			// characters of target. Row 0 and column 0 are filled with 0, 1, 2 and so on.
			Type intType = typeof(int);
			Array d = Array.CreateInstance(intType, source.Length + 1, target.Length + 1);

			d.SetValue(0, 0, 0);

			for(int j=1; j <= target.Length; j++)
			{
				int previous = (int)d.GetValue(0, j - 1);
				d.SetValue(previous + 1, 0, j);
			}
			
			for(int i=1; i <= source.Length; i++)
			{
				int previous = (int)d.GetValue(i - 1, 0);
				d.SetValue(previous + 1, i, 0);

				for(int j=1; j <= target.Length; j++)
				{
					// Each cell takes the smallest of the diagonal (plus 1 when the characters
					// differ), a deletion plus 1, and an insertion plus 1. Transpositions count as
					// two substitutions.
					int cost = (int)d.GetValue(i - 1, j - 1);
					if (source.Substring(i - 1, 1) != target.Substring(j - 1, 1))
						cost++;

					int deletion = (int)d.GetValue(i - 1, j);
					int insertion = (int)d.GetValue(i, j - 1);
					int min = Math.Min(deletion + 1, insertion + 1);

					d.SetValue(Math.Min(cost, min), i, j);
				}
			}

			int distance = (int)d.GetValue(source.Length, target.Length);

			// For "cat" against "act", the table gives 2. The first letters differ, adding 1, and
			// the last letters match, so the result is 3.
			if (positionPriority)
			{
				if (source[0] != target[0])
					distance++;

				if (source[source.Length - 1] != target[target.Length - 1])
					distance++;
			}
			
			return distance;
		} // EditDistance

		public int EditDistance(string source, string target)
		{
			// Every suggestion method calls this overload, so the first-letter and last-letter
			// penalty always applies to suggestion scores.
			return EditDistance(source, target, true);
		} 

		#endregion

		#endregion
		#endregion
	}
}
