/*
 * Spelling, iterator and variable insertion, and toolbar-combo handlers of the HTML editor form,
 * plus a hatch-drawing behavior and two small helper classes. Spell checking centers on
 * IsWordKnown, which the editor's background checker, the QWhale source view, the summary box and
 * the context menu all call. GenerateSuggestions supplies replacement words for that menu.
 * Background checking is switched off while the dictionary loads and on again once it has loaded.
 * Iterator, navigation and variable commands build HTML fragments and pass them to InsertHtml.
 * Variables are text inputs marked iwstype="var", and IWSVariable exposes their value as Name.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Torrerix.Base;

using Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs;

using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Behaviors;

using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;
using Word = NetSpell.SpellChecker.Dictionary.Word;

#endregion

namespace Torrerix.IntraWeb.Studio.HTMLEditor {
	/// <summary>
	/// The visual HTML editor.
	/// </summary>
	public partial class HTMLEditorForm : FormTemplateMain
	{
		/// <summary>
		/// Full paths to the iterator images in the application base directory. They replace the
		/// {IT}, {ITB} and {ITE} placeholders in iterator markup.
		/// </summary>
		private static string It_begin = string.Concat( AppDomain.CurrentDomain.BaseDirectory, "It_begin.gif" );
		private static string It_End = string.Concat( AppDomain.CurrentDomain.BaseDirectory, "It_End.gif" );
		private static string It = string.Concat( AppDomain.CurrentDomain.BaseDirectory, "It.gif" );
		// the look of a list iterator in the editor; it is not saved
		private const string ItStyle = "style=\"FILTER:progid:DXImageTransform.Microsoft.Alpha(opacity=70, style=3, finishx=100, finishy=0, startX=100, startY=0)\"";
		private static Hashtable hfontSize = new Hashtable();

		#region "Spelling"

		/// <summary>Same function as in Dictionary.cs for suggestions , but create new algorithm</summary>
		/// <param name="AWord">word to check against dictionary</param>
		public ArrayList GenerateSuggestions( string AWord ) {
			// Both settings are fixed here, so phonetic and near-miss candidates are always
			// gathered and at most eight words come back.
			SuggestionEnum se = SuggestionEnum.PhoneticNearMiss;
			int maxSuggestions = 8;

			// A known word returns null, not an empty list, so callers must check the word first
			// or test for null.
			if (IsWordKnown( AWord )) {
				return null;
			}

			ArrayList tmp = new ArrayList();
			ArrayList ret = new ArrayList();

			if (se == SuggestionEnum.PhoneticNearMiss || se == SuggestionEnum.Phonetic) {
				// Collects the distinct non-empty phonetic codes of the word's possible base
				// forms. It then expands every dictionary base word that shares one of those codes
				// and scores each form by its edit distance to AWord.
				if (wordDictionary.PhoneticRules.Count > 0) {
					Hashtable codes = new Hashtable();
					foreach (string s in wordDictionary.PossibleBaseWords( AWord )) {
						string pCode = wordDictionary.PhoneticCode( s );
						if (pCode.Length > 0 && !codes.ContainsKey( pCode )) {
							codes.Add( pCode, pCode );
						}
					}

					if (codes.Count > 0) {
						foreach (Word w in wordDictionary.BaseWords.Values) {
							if (!codes.ContainsKey( w.PhoneticCode )) {
								continue;
							}

							foreach (string s2 in wordDictionary.ExpandWord( w )) {
								Word cWord = new Word();
								cWord.Text = s2;
								cWord.EditDistance = EditDistance( AWord, s2 );
								tmp.Add( cWord );
							}
						}
					}
				}
			}

			// Each near-miss helper appends its own candidates to tmp.
			if (se == SuggestionEnum.PhoneticNearMiss || se == SuggestionEnum.NearMiss) {
				BadCharSuggestions( AWord, ref tmp );
				ExtraCharSuggestions( AWord, ref tmp );
				ForgotCharSuggestions( AWord, ref tmp );
				ReplaceCharsSuggestions( AWord, ref tmp );
				SwapCharSuggestions( AWord, ref tmp );
				TwoWordsSuggestions( AWord, ref tmp );
			}

			// need to sort tmp by word Distance and return the sorted words in ret
			tmp.Sort();
			// ret keeps each text once, in sorted order, and skips duplicates found by several
			// steps. With tmp sorted as their, there, their, ret gets their and there. A
			// maxSuggestions of zero or less would mean no limit.
			ret.Clear();
			for (int i = 0; i < tmp.Count; i++) {
				string text = ((Word)tmp[i]).Text;
				if (!ret.Contains( text )) {
					ret.Add( text );
				}

				// stop returning words after we have reached the max amount
				if (ret.Count >= maxSuggestions && maxSuggestions > 0) {
					break;
				}
			}

			return ret;
		}

		/// <summary>raised when words in word checking is checked</summary>
		/// <remarks>only available when BackgroundService = true</remarks>
		private bool theHtmlEditor_WordChecker( object sender, SpellingEventArgs e ) {
			// Returns the inverse of IsWordKnown, so true means the word is not in the dictionary.
			return !IsWordKnown( e.Word );
		}

		/// <summary>
		/// Always returns false.
		/// </summary>
		private bool theHtmlEditor_WordCheckerStop( )
		{
			return false;

		}

		private void theHtmlEditor_WordSpellCheck( object sender, QWhale.Editor.WordSpellEventArgs e ) {
			// Words in ColorStyle 3, and the text nbsp in any case, count as correct without a
			// dictionary lookup.
			if (e.ColorStyle == 3 || e.Text.ToLower()=="nbsp") {
				e.Correct = true;
				return;
			}
			// Check the word 
			e.Correct = IsWordKnown( e.Text );
		}

		private void dictionary_DictionaryLoaded( object sender, EventArgs e ) {
			this.StartBackgoundSpellingCheck( true );
		}

		/// <summary>
		/// Background checking stays off while the dictionary loads, and
		/// dictionary_DictionaryLoaded turns it back on.
		/// </summary>
		private void dictionary_DictionaryLoading( object sender, EventArgs e ) {
			htmlEditor.SpellChecker.BackgroundService = false;
		}

		#endregion

		#region "IW Methods"

		///<summary>Insert an Iterator Region in the HTMl code</summary>
		private void mnuInsertIterator_Click( object sender, EventArgs e ) {

			// When s is empty nothing is inserted. Otherwise the three image placeholders are
			// replaced by the full image paths.
			string s = Provider.ShowIteratorDialog();
			if (s != "") {
				s = s.Replace( "{IT}", It );
				s = s.Replace( "{ITB}", It_begin );
				s = s.Replace( "{ITE}", It_End );
				InsertHtml( s );
			}
		}

		///<summary>Insert a TOC Iterator Region in the HTMl code</summary>
		private void tlbInsertTOC_Click( object sender, EventArgs e ) {
			// The TOC region is a begin image and an end image with iwstype markers and type TOC,
			// with no content between them.
			InsertHtml(
				"<IMG src=\"" + It_begin +
				"\" iwstype=\"it_begin\" type=\"TOC\"><IMG src=\"" + It_End +
				"\" iwstype=\"it_end\">"
				);
		}

		/// <summary>show the spell checker in online, running in the background</summary>
		public void StartBackgoundSpellingCheck( bool AEnable ) {
			// Removing both handlers before adding them keeps a single subscription when this runs
			// more than once, from the dictionary event, the timer and the menu. Any exception is
			// swallowed, so a failure leaves checking in whatever state it had reached.
			try {
				if (AEnable) {
					htmlEditor.SpellChecker.WordChecker -= new WordCheckerHandler( theHtmlEditor_WordChecker );
					htmlEditor.SpellChecker.WordCheckerStop -= new WordCheckerStopHandler( theHtmlEditor_WordCheckerStop );
					htmlEditor.SpellChecker.WordChecker += new WordCheckerHandler( theHtmlEditor_WordChecker );
					htmlEditor.SpellChecker.WordCheckerStop += new WordCheckerStopHandler( theHtmlEditor_WordCheckerStop );
					//Start it
					htmlEditor.SpellChecker.BackgroundService = true;
					htmlEditor.SpellChecker.DoWordCheckingHighlights( htmlEditor.SpellChecker.HighLightStyle, true );
				}
				else {
					htmlEditor.SpellChecker.BackgroundService = false;
					htmlEditor.SpellChecker.RemoveWordCheckingHighlights();
				}
			}
			catch{
			}
		}
		/// <summary>
		/// Toggles nf's check mark, sets jt's Enabled to the opposite, and starts or stops
		/// background checking to match.
		/// </summary>
		private void mnuSpellContinousCheck_Clicked( object sender, EventArgs e ) {
			nf.Checked = !nf.Checked;
			jt.Enabled = !nf.Checked;
			// Enable  disable the condinouos checking
			this.StartBackgoundSpellingCheck( nf.Checked );
		}

		private void ReFillImages( object sender, EventArgs e ) {
			base.ReFillImageList( ref toolbarImages );
		}

		/// <summary>
		/// Wraps the visible name in two variable fields. The opening field is the prefix, the
		/// lower-cased name and a suffix, and the closing field starts with "{%/". For "Next", both
		/// fields carry "next" while the literal text stays "Next".
		/// </summary>
		private void InsertNavigation( string AName ) {
			string prefix = c57a6315d050c928.dd0a22b50fc46e2f( "", 248032940 );
			InsertVariable( prefix + AName.ToLower() + c57a6315d050c928.dd0a22b50fc46e2f( "", 733782886 ) );
			InsertHtml( AName );
			InsertVariable( "{%/" + AName.ToLower() + c57a6315d050c928.dd0a22b50fc46e2f( "", 966181195 ) );
		}

		private void mnuNavigation_Click( object sender, EventArgs e ) {
			// Picks the command by the clicked item's position in its menu. Indexes outside 0 to 3
			// insert nothing.
			switch (((MenuItem)sender).Index) {
				case 0:
					InsertNavigation( "First" );
					break;
				case 1:
					InsertNavigation( "Previous" );
					break;
				case 2:
					InsertNavigation( "Next" );
					break;
				case 3:
					InsertNavigation( "Last" );
					break;
			}
		}

		private void InsertVariable( string AName ) {
			// Two strings are stripped from the name first. The result becomes the value of a
			// bold, ivory text input marked iwstype="var", which IWSVariable.Name reads and
			// writes.
			AName = AName.Replace( c57a6315d050c928.dd0a22b50fc46e2f( "", 1572800922 ), "" ).Replace( c57a6315d050c928.dd0a22b50fc46e2f( "", 200925058 ), "" );
			InsertHtml( "<input type=\"text\" iwstype=\"var\" style=\"background-color:ivory;font-weight:bold\" value=\"" + AName + "\">" );
		}

		#endregion

		#region "Events"

		#region "Window / Menu - Commands"

		/// <summary>Information Menu Assistent, who others can visit us.....</summary>
		private void mnuMainInformationAbout_Click( object sender, EventArgs e ) {
			Provider.ShowAboutBox( this );
		}

		/// <summary>Exit the editor</summary>
		private void tbrExitMain_Click( object sender, EventArgs e ) {
			// Disposes the form directly rather than calling Close as MenuItem5_Click does.
			this.Dispose( true );
		}

		#endregion

		#region "Toolbar Commands"

		/// <summary>View html in a RichText Field and update it automatically</summary>
		private void tbrShowHTML_Click( object sender, EventArgs e )
		{ 
			// Shows or hides the element panel and its splitter together, following ni's check
			// mark.
			this.splElement.Visible = this.pnlElement.Visible = ni.Checked;
		}

		#endregion

		#region "HTML Editor Specific Events"

		#region "HTML Editor - Literal variable button"

		private void mnuInsertVariable_Click( object sender, EventArgs e ) {
			string Result = Provider.GetVariable();
			if (Result != null) {
				InsertVariable( Result );
			}
		}

		#endregion

		#region "Online SpellCheck Properties"

		/// <summary>hide the changes in spell checker tree</summary>
		private void tmrHideChanges_Tick( object sender, EventArgs e ) {
			// One-shot: the timer turns itself off and then restarts background checking.
			tmrHideChanges.Enabled = false;
			this.StartBackgoundSpellingCheck( true );
		}

		#endregion

		#endregion

		#endregion

		private void cboStyle_SelectedIndexChanged( object sender, EventArgs e) {
			// The items of cboFormat are HtmlFormat values and are cast directly. With no
			// selection, nothing changes.
			if (this.cboFormat.SelectedIndex > -1) {
				htmlEditor.TextFormatting.SetHtmlFormat( (HtmlFormat)cboFormat.SelectedItem );
			}
		}
		private void cboSize_KeyPress( object sender, KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				// On Enter, selects the item whose text matches what was typed. A size not in the
				// list gives index -1, which the change handler below ignores.
				this.cboFontSize.SelectedIndex = cboFontSize.Items.IndexOf( (System.Object)this.cboFontSize.Text );
			}
		}
		private void cboSize_SelectedIndexChanged( object sender, EventArgs e)
		{
			if(this.cboFontSize.SelectedIndex > -1){
				FontUnit fu;
				// Items 0 to 6 map to XXSmall through XXLarge in order, and any other index falls
				// back to Medium.
				switch( this.cboFontSize.SelectedIndex ){
					case 0:
						fu = FontUnit.XXSmall;
						break;
					case 1:
						fu = FontUnit.XSmall;
						break;
					case 2:
						fu = FontUnit.Small;
						break;
					case 3:
						fu = FontUnit.Medium;
						break;
					case 4:
						fu = FontUnit.Large;
						break;
					case 5:
						fu = FontUnit.XLarge;
						break;
					case 6:
						fu = FontUnit.XXLarge;
						break;
					default:
						fu = FontUnit.Medium;
						break;
				}
				htmlEditor.TextFormatting.FontSize = fu;
			}
		}
		private void cboName_SelectedIndexChanged( object sender, EventArgs e)
		{
			// Applies the typed or selected font name, then refreshes the style-sheet combo boxes.
			// The Enter key path below does the same.
			htmlEditor.TextFormatting.FontName = this.cboFontName.Text;
			UpdateStyleSheetComboboxes();
		}
		private void cboName_KeyPress( object sender, KeyPressEventArgs e)
		{
			if( e.KeyChar == '\r'){
				htmlEditor.TextFormatting.FontName = this.cboFontName.Text;
				UpdateStyleSheetComboboxes();
			}
		}
		private void tmrHTMLShow_Tick( object sender, EventArgs e)
		{
			// Rebuilds txtSummary as RTF with unknown words colored. It skips until a dictionary
			// exists and while a rebuild is already running, and the finally always clears the
			// flag.
			if(this.wordDictionary == null)return;
			if ( summaryCheckRunning ) return;

			summaryCheckRunning = true;
			try{
				int cstart = this.txtSummary.SelectionStart;

				string s = this.txtSummary.Text;

				string result = "";
				bool inWord = false;
				string word = "";

				for( int i = 0; i < s.Length; i++ ){
					char c = s[i];

					// A word is a run of ASCII letters and digits, compared case-insensitively.
					// Any other character, including accented letters, ends the word.
					if( "qwertyuiopasdfghjklzxcvbnm1234567890".IndexOf( c.ToString().ToLower() ) > -1 ){
						word = word + c;
						inWord = true;
						continue;
					}

					if( inWord ){
						inWord = false;
						// Known words get \cf0, the default color, and unknown words get \cf1, the
						// red entry of the color table below. For "teh cat" with teh unknown,
						// result holds \cf1 teh \cf0 cat.
						if( IsWordKnown( word ) )
							result = result + "\\cf0 ";
						else
							result = result + "\\cf1 ";
						result = result + word;
						word = "";
					}

					// Backslash and braces are escaped for RTF, and each newline gets \par before
					// it so that line breaks survive.
					if( "\\{}".IndexOf( c ) > -1 ) {
						result = result + "\\";
					}
					if( c == '\n' ) {
						result = result + "\\par";
					}
					result = result + c;
				}

				// Flushes a word that runs to the end of the text, since no later character
				// triggers the check.
				if( inWord ){
					if( IsWordKnown( word ) )
						result = result + "\\cf0 ";
					else
						result = result + "\\cf1 ";
					result = result + word;
				}

				string header = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Microsoft Sans Serif;}{\\f1\\fswiss\\fcharset0 Arial;}}\r\n{\\colortbl ;\\red255\\green0\\blue0;}\r\n{\\*\\generator Msftedit 5.41.15.1507;}\\viewkind4\\uc1\\pard\\f0\\fs20";

				// Replacing Rtf moves the caret, so the saved SelectionStart is put back.
				this.txtSummary.Rtf = header + result + "\\f1\\par\r\n}\r\n\0";
				this.txtSummary.SelectionStart = cstart;
			}finally{
				summaryCheckRunning = false;
			}
		}
		private void contextMenu_Popup( object sender, EventArgs e)
		{
			// Removes the items added at the top by the previous popup, which are everything above
			// e0ccf0b9168b123d.
			while (this.contextMenu.MenuItems[0] != e0ccf0b9168b123d){
				this.contextMenu.MenuItems.RemoveAt( 0);
			}
			string spellWord = this.htmlEditor.SpellChecker.WordUnderPointer( false );
			// A known word hides the separator and e0ccf0b9168b123d and adds no items.
			if(IsWordKnown( spellWord ))
			{
				this.mnuContextSeparator.Visible = false;
				this.e0ccf0b9168b123d.Visible = false;
				return;
			}

			this.mnuContextSeparator.Visible = true;
			ArrayList suggestions = GenerateSuggestions( spellWord );
			// Suggestions are inserted at the top in ranked order, and the first becomes the
			// default item. Each is wired to ChangeOccurance_Click. With no suggestions,
			// e0ccf0b9168b123d is shown instead.
			if(suggestions.Count > 0)
			{
				this.e0ccf0b9168b123d.Visible = false;
				int count = 0;

				foreach ( string suggestion in suggestions)
				{
					MenuItem mnu = new MenuItem( suggestion );
					if( count == 0 ){
						mnu.DefaultItem = true;
					}
					mnu.Click += new EventHandler( ChangeOccurance_Click );

					contextMenu.MenuItems.Add( count, mnu );
					count++;
				}
			}
			else
			{
				this.e0ccf0b9168b123d.Visible = true;
			}
		}
		private void ChangeOccurance_Click( object sender, EventArgs e)
		{
			// The clicked item's text is the suggestion that replaces the word under the pointer.
			this.htmlEditor.SpellChecker.ReplaceWordUnderPointer( false, ((MenuItem)sender).Text );
		}

		private void menuItemInsertButton_Click(object sender, EventArgs e)
		{
            htmlEditor.Document.InsertInputButton();
		}

		/// <summary>
		/// A behavior drawn above content that fills its bounds with a 60 percent hatch of
		/// half-transparent black on a transparent background.
		/// </summary>
		private class HatchBehavior: BaseBehavior {
			private HatchBrush hatchBrush;
			public HatchBehavior( ) {
				base.HtmlZOrderFlag = HtmlZOrder.AboveContent;
				hatchBrush = new HatchBrush( HatchStyle.Percent60, Color.FromArgb( 128, Color.Black ), Color.Transparent );
			}
			public override void Draw( int leftBounds, int topBounds, int rightBounds, int bottomBounds, IntPtr hdc ) {
				Graphics graphics = Graphics.FromHdc( hdc );
				// The left edge is clamped at 0 and the width comes from the raw bounds. With left
				// -10 and right 90, the rectangle starts at x 0 and is 100 wide.
				graphics.FillRectangle( hatchBrush,
					Math.Max( 0, leftBounds ), topBounds,
					rightBounds - leftBounds, bottomBounds - topBounds );
			}
			public override string Name {
				get {
					return "Custom Hatch";
				}
			}
		}
	}

	///<summary>A Custom class useable for ContextMenu</summary>
	public class MenuItemWithTag: MenuItem{
		/// <summary>
		/// A public field that lets a menu item carry any object.
		/// </summary>
		public object Tag;
	}


	///<summary>A class for variable serializing , handling etc.</summary>
	public class IWSVariable{
		/// <summary>
		/// The element whose value attribute backs Name.
		/// </summary>
		protected Comzept.Genesis.NetRix.WebEditing.Elements.IElement FElem;
		public IWSVariable(Comzept.Genesis.NetRix.WebEditing.Elements.IElement Elem){
			FElem = Elem;
		}
		/// <summary>
		/// Groups Name under Variable in a property grid. Reading and writing it goes straight to
		/// the element's value attribute.
		/// </summary>
		[Category("Variable")]
		[DefaultValue("")]
		public string Name{
			get{return (string)(object)FElem.GetAttribute("value");}
			set{FElem.SetAttribute("value", value);}
		}
	}
}
