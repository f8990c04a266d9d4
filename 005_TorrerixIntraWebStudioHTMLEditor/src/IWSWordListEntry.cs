/*
 * Groups a spell-checker word dictionary with a language string and an integer Usage field.
 */
using NetSpell.SpellChecker.Dictionary;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public class IWSWordListEntry
	{
		public int Usage;
		public string Lang;
		public WordDictionary WordList;
	}
}
