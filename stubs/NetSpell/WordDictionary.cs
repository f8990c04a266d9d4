// Stand-in for NetSpell.SpellChecker (a spelling library no registry serves): the word dictionary and the
// word record that the HTML editor's spelling code calls, written from those callers. The dictionary file is
// a word list, one word a line; a hunspell .dic file also reads (its count line and /flags are skipped), and
// an .aff file beside it gives the TRY letters and the REP pairs.
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace NetSpell.SpellChecker
{
	/// <summary>Tells which word a spelling event is about.</summary>
	public class SpellingEventArgs : EventArgs
	{
		private string FWord;

		public SpellingEventArgs(string AWord)
		{
			FWord = AWord;
		}

		public string Word
		{
			get { return FWord; }
		}
	}
}

namespace NetSpell.SpellChecker.Dictionary
{
	/// <summary>A dictionary word, or a suggestion with its edit distance to the misspelt word.</summary>
	public class Word : IComparable
	{
		public string Text = "";
		public int EditDistance;
		public string PhoneticCode = "";

		public int CompareTo(object obj)
		{
			return EditDistance.CompareTo(((Word)obj).EditDistance);
		}
	}

	/// <summary>The words of one language, loaded from <see cref="DictionaryFile"/>.</summary>
	public class WordDictionary : IDisposable
	{
		private Hashtable FBaseWords = new Hashtable();
		private ArrayList FPhoneticRules = new ArrayList();
		private ArrayList FReplaceCharacters = new ArrayList();
		private string FTryCharacters = "";

		public string DictionaryFile = "";
		public bool EnableUserFile;

		public Hashtable BaseWords
		{
			get { return FBaseWords; }
		}

		/// <summary>Phonetic rules; a word list has none, so the phonetic suggestions are skipped.</summary>
		public ArrayList PhoneticRules
		{
			get { return FPhoneticRules; }
		}

		/// <summary>Pairs "from to" of letter groups that are often mistaken for each other.</summary>
		public ArrayList ReplaceCharacters
		{
			get { return FReplaceCharacters; }
		}

		/// <summary>The letters tried when a letter is missing or wrong, most frequent first.</summary>
		public string TryCharacters
		{
			get { return FTryCharacters; }
		}

		public void Initialize()
		{
			FBaseWords.Clear();
			FReplaceCharacters.Clear();
			Hashtable letterCounts = new Hashtable();

			string[] lines = File.ReadAllLines(DictionaryFile, Encoding.UTF8);
			for (int i = 0; i < lines.Length; i++)
			{
				string text = lines[i].Trim();
				int slash = text.IndexOf('/');
				if (slash >= 0)
					text = text.Substring(0, slash);
				if (text.Length == 0 || (i == 0 && IsNumber(text)))
					continue;
				if (FBaseWords.ContainsKey(text))
					continue;

				Word word = new Word();
				word.Text = text;
				word.PhoneticCode = PhoneticCode(text);
				FBaseWords.Add(text, word);

				foreach (char c in text.ToLower())
					if (char.IsLetter(c))
						letterCounts[c] = (letterCounts[c] == null ? 0 : (int)letterCounts[c]) + 1;
			}

			string affixFile = Path.ChangeExtension(DictionaryFile, ".aff");
			if (File.Exists(affixFile))
				ReadAffixFile(affixFile);

			if (FTryCharacters.Length == 0)
			{
				ArrayList letters = new ArrayList(letterCounts.Keys);
				letters.Sort(new LetterCountComparer(letterCounts));
				StringBuilder sb = new StringBuilder();
				foreach (char c in letters)
					sb.Append(c);
				FTryCharacters = sb.ToString();
			}
		}

		private void ReadAffixFile(string AFile)
		{
			foreach (string line in File.ReadAllLines(AFile, Encoding.UTF8))
			{
				string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 2 && parts[0] == "TRY")
					FTryCharacters = parts[1];
				else if (parts.Length >= 3 && parts[0] == "REP")
					FReplaceCharacters.Add(parts[1] + " " + parts[2]);
			}
		}

		private static bool IsNumber(string s)
		{
			foreach (char c in s)
				if (!char.IsDigit(c))
					return false;
			return true;
		}

		public bool Contains(string AWord)
		{
			return FBaseWords.ContainsKey(AWord);
		}

		/// <summary>The phonetic code of a word: a word list brings no phonetic rules, so it is empty.</summary>
		public string PhoneticCode(string AWord)
		{
			return "";
		}

		/// <summary>The base words a word may come from; without affix rules, only the word itself.</summary>
		public string[] PossibleBaseWords(string AWord)
		{
			return new string[] { AWord };
		}

		/// <summary>All forms of a base word; without affix rules, only the word itself.</summary>
		public ArrayList ExpandWord(Word AWord)
		{
			ArrayList list = new ArrayList();
			list.Add(AWord.Text);
			return list;
		}

		public void Dispose()
		{
			FBaseWords.Clear();
		}

		private class LetterCountComparer : IComparer
		{
			private Hashtable FCounts;

			public LetterCountComparer(Hashtable ACounts)
			{
				FCounts = ACounts;
			}

			public int Compare(object x, object y)
			{
				return ((int)FCounts[y]).CompareTo((int)FCounts[x]);
			}
		}
	}
}
