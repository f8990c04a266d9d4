namespace Torrerix.Base
{
	/// <summary>
	/// Markers of the template language shared by the Studio and its deploy engines.
	/// </summary>
	public class Consts
	{
		/// <summary>Closes a link variable such as {%URL.DOC.12%}.</summary>
		public const string IW_LINK_POSTFIX = "%}";

		/// <summary>Separates a page's name from its extension; page and language suffixes go before it.</summary>
		public const string Symbol_Var = ".";
	}
}
