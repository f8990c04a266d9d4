/*
 * A ListDictionary with lookups that match keys and values by their ToString text, scanning
 * entries in enumeration order, plus helpers that copy the values into WinForms list controls.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	public class IWSStringDictionary : ListDictionary
	{
		/// <summary>
		/// True when some key has the same text, so key 5 and key "5" both match.
		/// </summary>
		public bool ContainsKey(string AKey)
		{
			return (GetValueByKey(AKey) != null);
		}

		public int GetIndexByValue(string AValue)
		{
			int idx = 0;
			foreach (DictionaryEntry item in this)
			{
				if (item.Value.ToString() == AValue)
				{
					return idx;
				}
				idx++;
			}

			return -1;
		}

		/// <summary>
		/// Returns the first matching value's key parsed as an int; int.Parse throws if that key
		/// text is not numeric.
		/// </summary>
		public int GetIDByValue(string AValue)
		{
			foreach (DictionaryEntry item in this)
			{
				if(item.Value.ToString() == AValue)
				{
					return int.Parse(item.Key.ToString());
				}
			}

			return -1;
		}

		public object GetKeyByValue(string AValue)
		{
			foreach (DictionaryEntry item in this)
			{
				if(item.Value.ToString() == AValue)
				{
					return item.Key;
				}
			}

			return null;
		}

		public string GetValueByKey(object AKey)
		{
			foreach (DictionaryEntry item in this)
			{
				if(item.Key.ToString() == AKey.ToString())
				{
					return item.Value.ToString();
				}
			}

			return null;
		}

		/// <summary>
		/// Skips AIndex entries, then parses that entry's key; an index past the end returns -1.
		/// </summary>
		public int GetIDByIndex(int AIndex)
		{
			foreach (DictionaryEntry item in this)
			{
				if (AIndex != 0)
				{
					AIndex--;
					continue;
				}
				return int.Parse(item.Key.ToString());
			}

			return -1;
		}

		/// <summary>
		/// Replaces the list's items with the value texts only, so a selected row maps back to an
		/// entry by position or by GetKeyByValue.
		/// </summary>
		public void AddToListBox(ListBox AListbox)
		{
			AListbox.Items.Clear();
			foreach(DictionaryEntry item in this)
			{
				AListbox.Items.Add(item.Value.ToString());
			}
		}

		public void AddToCheckedListBox(CheckedListBox AListbox)
		{
			AListbox.Items.Clear();
			foreach(DictionaryEntry item in this)
			{
				AListbox.Items.Add(item.Value.ToString());
			}
		}

		public void AddToComboBox(ComboBox AComboBox)
		{
			AComboBox.Items.Clear();
			foreach(DictionaryEntry item in this)
			{
				AComboBox.Items.Add(item.Value.ToString());
			}
		}
	}
}
