// Stand-in for QWhale.Editor (a source-code editor control no registry serves): SyntaxEdit as a plain text
// control with the selection, undo, search dialog and word-spelling members the HTML editor calls, written
// from those callers. No syntax colouring.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QWhale.Editor
{
	public interface ISelection
	{
		void Copy();
		void Cut();
		void Paste();
		void SelectAll();
	}

	public interface IUndo
	{
		void Undo();
	}

	/// <summary>A text that can be searched and replaced in, from the caret on.</summary>
	public interface ISearch
	{
		bool FindNext(string AText, bool AMatchCase, bool AWholeWord);
		bool ReplaceNext(string AText, string ANewText, bool AMatchCase, bool AWholeWord);
		int ReplaceAll(string AText, string ANewText, bool AMatchCase, bool AWholeWord);
	}

	/// <summary>Asks whether one word is spelt right; ColorStyle 3 marks words inside markup tags.</summary>
	public class WordSpellEventArgs : EventArgs
	{
		public int ColorStyle;
		public string Text;
		public bool Correct = true;
	}

	public delegate void WordSpellEvent(object sender, WordSpellEventArgs e);

	public class SyntaxEdit : RichTextBox, ISearch
	{
		private SelectionCommands FSelection;
		private UndoSource FSource;
		private SearchDialog FSearchDialog;
		private bool FSpelling;

		/// <summary>Raised for each word after the text changed; words not Correct are shown red.</summary>
		public event WordSpellEvent WordSpell;

		public SyntaxEdit()
		{
			DetectUrls = false;
			WordWrap = false;
			AcceptsTab = true;
			Font = new Font(FontFamily.GenericMonospace, 9);
			FSelection = new SelectionCommands(this);
			FSource = new UndoSource(this);
		}

		public ISelection Selection
		{
			get { return FSelection; }
		}

		public object Source
		{
			get { return FSource; }
		}

		public SearchDialog SearchDialog
		{
			get
			{
				if (FSearchDialog == null || FSearchDialog.IsDisposed)
					FSearchDialog = new SearchDialog();
				return FSearchDialog;
			}
		}

		private int IndexOf(string AText, int AStart, bool AMatchCase, bool AWholeWord)
		{
			StringComparison cmp = AMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			string text = Text;
			int pos = AStart;
			while (pos <= text.Length && AText.Length > 0)
			{
				pos = text.IndexOf(AText, pos, cmp);
				if (pos < 0)
					return -1;
				int end = pos + AText.Length;
				if (!AWholeWord || ((pos == 0 || !char.IsLetterOrDigit(text[pos - 1]))
					&& (end == text.Length || !char.IsLetterOrDigit(text[end]))))
					return pos;
				pos++;
			}
			return -1;
		}

		public bool FindNext(string AText, bool AMatchCase, bool AWholeWord)
		{
			int pos = IndexOf(AText, SelectionStart + SelectionLength, AMatchCase, AWholeWord);
			if (pos < 0)
				return false;
			Select(pos, AText.Length);
			return true;
		}

		public bool ReplaceNext(string AText, string ANewText, bool AMatchCase, bool AWholeWord)
		{
			if (SelectionLength == AText.Length && string.Compare(SelectedText, AText, !AMatchCase) == 0)
				SelectedText = ANewText;
			return FindNext(AText, AMatchCase, AWholeWord);
		}

		public int ReplaceAll(string AText, string ANewText, bool AMatchCase, bool AWholeWord)
		{
			int count = 0;
			int pos = IndexOf(AText, 0, AMatchCase, AWholeWord);
			while (pos >= 0)
			{
				Select(pos, AText.Length);
				SelectedText = ANewText;
				count++;
				pos = IndexOf(AText, pos + ANewText.Length, AMatchCase, AWholeWord);
			}
			return count;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (WordSpell != null && !FSpelling)
				CheckWords();
		}

		private void CheckWords()
		{
			FSpelling = true;
			int selStart = SelectionStart, selLength = SelectionLength;
			try
			{
				string text = Text;
				SelectAll();
				SelectionColor = ForeColor;
				bool inTag = false;
				int i = 0;
				while (i < text.Length)
				{
					char c = text[i];
					if (c == '<' || c == '>')
					{
						inTag = c == '<';
						i++;
						continue;
					}
					if (!char.IsLetter(c))
					{
						i++;
						continue;
					}
					int start = i;
					while (i < text.Length && char.IsLetterOrDigit(text[i]))
						i++;
					WordSpellEventArgs args = new WordSpellEventArgs();
					args.ColorStyle = inTag ? 3 : 0;
					args.Text = text.Substring(start, i - start);
					WordSpell(this, args);
					if (!args.Correct)
					{
						Select(start, i - start);
						SelectionColor = Color.Red;
					}
				}
			}
			finally
			{
				Select(selStart, selLength);
				FSpelling = false;
			}
		}

		private class SelectionCommands : ISelection
		{
			private SyntaxEdit FOwner;

			public SelectionCommands(SyntaxEdit AOwner)
			{
				FOwner = AOwner;
			}

			public void Copy() { FOwner.Copy(); }
			public void Cut() { FOwner.Cut(); }
			public void Paste() { FOwner.Paste(); }
			public void SelectAll() { FOwner.SelectAll(); }
		}

		private class UndoSource : IUndo
		{
			private SyntaxEdit FOwner;

			public UndoSource(SyntaxEdit AOwner)
			{
				FOwner = AOwner;
			}

			public void Undo() { FOwner.Undo(); }
		}
	}

	/// <summary>The find and replace window of a SyntaxEdit.</summary>
	public class SearchDialog : Form
	{
		private ISearch FTarget;
		public TextBox FindText = new TextBox();
		public TextBox ReplaceText = new TextBox();
		public CheckBox MatchCase = new CheckBox();
		public CheckBox WholeWord = new CheckBox();
		private Label FReplaceLabel = new Label();
		private Button FReplaceButton = new Button();
		private Button FReplaceAllButton = new Button();

		public SearchDialog()
		{
			Text = "Find";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ClientSize = new Size(360, 120);
			Label findLabel = new Label();
			findLabel.Text = "Find:";
			findLabel.SetBounds(8, 10, 70, 20);
			FindText.SetBounds(80, 8, 180, 20);
			FReplaceLabel.Text = "Replace with:";
			FReplaceLabel.SetBounds(8, 36, 70, 20);
			ReplaceText.SetBounds(80, 34, 180, 20);
			MatchCase.Text = "Match case";
			MatchCase.SetBounds(8, 62, 120, 20);
			WholeWord.Text = "Whole word";
			WholeWord.SetBounds(8, 86, 120, 20);
			Button findButton = new Button();
			findButton.Text = "Find next";
			findButton.SetBounds(272, 6, 80, 23);
			findButton.Click += delegate { FindNext(); };
			FReplaceButton.Text = "Replace";
			FReplaceButton.SetBounds(272, 32, 80, 23);
			FReplaceButton.Click += delegate { FTarget.ReplaceNext(FindText.Text, ReplaceText.Text, MatchCase.Checked, WholeWord.Checked); };
			FReplaceAllButton.Text = "Replace all";
			FReplaceAllButton.SetBounds(272, 58, 80, 23);
			FReplaceAllButton.Click += delegate { ReplaceAll(); };
			Button closeButton = new Button();
			closeButton.Text = "Close";
			closeButton.SetBounds(272, 86, 80, 23);
			closeButton.Click += delegate { Close(); };
			AcceptButton = findButton;
			CancelButton = closeButton;
			Controls.AddRange(new Control[] { findLabel, FindText, FReplaceLabel, ReplaceText, MatchCase, WholeWord,
				findButton, FReplaceButton, FReplaceAllButton, closeButton });
		}

		/// <summary>Opens the window on a text, modal or not, for finding only or for replacing too.</summary>
		public void Execute(ISearch ATarget, bool AModal, bool AReplace)
		{
			FTarget = ATarget;
			Text = AReplace ? "Replace" : "Find";
			FReplaceLabel.Visible = ReplaceText.Visible = FReplaceButton.Visible = FReplaceAllButton.Visible = AReplace;
			if (AModal)
				ShowDialog();
			else
				Show();
		}

		public bool FindNext()
		{
			bool found = FTarget.FindNext(FindText.Text, MatchCase.Checked, WholeWord.Checked);
			if (!found && Visible)
				MessageBox.Show(this, "Cannot find " + FindText.Text + ".", Text);
			return found;
		}

		public int ReplaceAll()
		{
			return FTarget.ReplaceAll(FindText.Text, ReplaceText.Text, MatchCase.Checked, WholeWord.Checked);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
