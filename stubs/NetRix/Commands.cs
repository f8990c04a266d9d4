// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): the text formatting,
// insert, selection and document-property commands. Each one edits the HTML text around the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using Comzept.Genesis.NetRix.WebEditing.Elements;

namespace Comzept.Genesis.NetRix
{
	/// <summary>Helpers shared by the command objects.</summary>
	public abstract class EditorCommands
	{
		internal readonly HtmlEditor Editor;
		internal static readonly string[] BlockElements = { "p", "pre", "blockquote", "address", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li" };

		internal EditorCommands(HtmlEditor AEditor)
		{
			Editor = AEditor;
		}

		internal HtmlNode Enclosing(params string[] ANames)
		{
			HtmlNode node = Editor.CurrentNode;
			return node == null ? null : node.Ancestor(ANames);
		}

		/// <summary>The selection, or when it is empty the run of text around the caret on its line.</summary>
		internal int[] SelectionOrRun()
		{
			int start = Editor.SelStart, end = Editor.SelEnd;
			if (end > start)
				return new int[] { start, end };
			string s = Editor.Html;
			while (start > 0 && s[start - 1] != '>' && s[start - 1] != '\n')
				start--;
			while (end < s.Length && s[end] != '<' && s[end] != '\n')
				end++;
			return new int[] { start, end };
		}

		/// <summary>Puts AOpen and AClose around [AStart, AEnd) and selects what is inside.</summary>
		internal void Wrap(int AStart, int AEnd, string AOpen, string AClose)
		{
			string s = Editor.Html;
			Editor.Apply(s.Substring(0, AStart) + AOpen + s.Substring(AStart, AEnd - AStart) + AClose + s.Substring(AEnd),
				AStart + AOpen.Length, AEnd - AStart);
		}

		internal void WrapSelection(string ATag, string AAttributes)
		{
			Wrap(Editor.SelStart, Editor.SelEnd, "<" + ATag + AAttributes + ">", "</" + ATag + ">");
		}

		/// <summary>Removes an element's tags, keeping and selecting its content.</summary>
		internal void Unwrap(HtmlNode ANode)
		{
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			edits.Add(HtmlEditor.Edit(ANode.Start, ANode.StartTagEnd, ""));
			edits.Add(HtmlEditor.Edit(ANode.EndTagStart, ANode.End, ""));
			Editor.Splice(edits, ANode.Start, ANode.EndTagStart - ANode.StartTagEnd);
		}

		/// <summary>Gives an element another tag name, keeping its attributes and content.</summary>
		internal void Rename(HtmlNode ANode, string ATag)
		{
			string start = "<" + ATag + Editor.Tree.StartTag(ANode).Substring(1 + ANode.Name.Length);
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			edits.Add(HtmlEditor.Edit(ANode.Start, ANode.StartTagEnd, start));
			if (ANode.End > ANode.EndTagStart)
				edits.Add(HtmlEditor.Edit(ANode.EndTagStart, ANode.End, "</" + ATag + ">"));
			else
				edits.Add(HtmlEditor.Edit(ANode.End, ANode.End, "</" + ATag + ">"));
			int delta = start.Length - (ANode.StartTagEnd - ANode.Start);
			Editor.Splice(edits, Editor.SelStart + delta, Editor.SelEnd - Editor.SelStart);
		}

		/// <summary>Inserts HTML in place of the selection; returns where it starts.</summary>
		internal int Insert(string AHtml, bool ASelect)
		{
			int start = Editor.SelStart;
			Editor.Splice(start, Editor.SelEnd, AHtml, ASelect ? start : start + AHtml.Length, ASelect ? AHtml.Length : 0);
			return start;
		}

		/// <summary>The element that starts at APos, after an insert.</summary>
		internal IElement ElementStartingAt(int APos)
		{
			foreach (HtmlNode node in Editor.Tree.Root.Descendants())
				if (node.Start == APos)
					return Editor.Wrap(node);
			return null;
		}

		/// <summary>Wraps the selection in an element and returns it, the caret inside it.</summary>
		internal IElement WrapAndReturn(string ATag, string AAttributes)
		{
			int start = Editor.SelStart;
			WrapSelection(ATag, AAttributes);
			return ElementStartingAt(start);
		}

		/// <summary>The innermost element of a kind that holds the selection exactly or around it.</summary>
		internal HtmlNode FormatElement(string AName)
		{
			HtmlNode node = Enclosing(AName);
			if (node == null)
				return null;
			int start = Editor.SelStart, end = Editor.SelEnd;
			if (end == start || (start >= node.StartTagEnd && end <= node.EndTagStart) || (start <= node.Start && end >= node.End))
				return node;
			return null;
		}

		internal void SetAttributeOrWrap(string ATag, string AName, string AValue)
		{
			HtmlNode node = FormatElement(ATag);
			if (node != null)
				Editor.SetAttribute(node, AName, AValue);
			else if (Editor.SelEnd > Editor.SelStart && !string.IsNullOrEmpty(AValue))
				WrapSelection(ATag, " " + AName + "=\"" + AValue + "\"");
		}

		internal string StyleOf(string ATag, string AProperty)
		{
			HtmlNode node = Enclosing(ATag);
			HtmlAttr attr = node == null ? null : node.GetAttr("style");
			return attr == null ? null : HtmlTree.StyleValue(attr.Value, AProperty);
		}

		internal void SetStyle(string ATag, string AProperty, string AValue)
		{
			HtmlNode node = FormatElement(ATag);
			if (node != null)
			{
				HtmlAttr attr = node.GetAttr("style");
				Editor.SetAttribute(node, "style", HtmlTree.StyleWith(attr == null ? null : attr.Value, AProperty, AValue));
			}
			else if (Editor.SelEnd > Editor.SelStart)
				WrapSelection(ATag, " style=\"" + AProperty + ": " + AValue + "\"");
		}
	}

	public class TextFormatting : EditorCommands
	{
		internal TextFormatting(HtmlEditor AEditor) : base(AEditor) { }

		private void Toggle(string ATag, params string[] AOtherNames)
		{
			string[] names = new string[AOtherNames.Length + 1];
			names[0] = ATag;
			AOtherNames.CopyTo(names, 1);
			HtmlNode node = Enclosing(names);
			if (node != null)
				Unwrap(node);
			else if (Editor.SelEnd > Editor.SelStart)
				WrapSelection(ATag, "");
			else
				Editor.Splice(Editor.SelStart, Editor.SelStart, "<" + ATag + "></" + ATag + ">", Editor.SelStart + ATag.Length + 2, 0);
		}

		public void ToggleBold() { Toggle("b", "strong"); }
		public void ToggleItalics() { Toggle("i", "em"); }
		public void ToggleUnderline() { Toggle("u"); }
		public void ToggleStrikethrough() { Toggle("strike", "s"); }
		public void ToggleSubscript() { Toggle("sub"); }
		public void ToggleSuperscript() { Toggle("sup"); }

		public HtmlFormat GetHtmlFormat()
		{
			HtmlNode block = Enclosing(BlockElements);
			if (block == null)
				return HtmlFormat.Normal;
			return (HtmlFormat)Enum.Parse(typeof(HtmlFormat), block.Name, true);
		}

		/// <summary>Turns the block around the caret into another block kind (Normal removes it), or makes one.</summary>
		public void SetHtmlFormat(HtmlFormat AFormat)
		{
			HtmlNode block = Enclosing(BlockElements);
			string tag = AFormat == HtmlFormat.Normal ? null : AFormat.ToString().ToLower();
			if (block != null)
			{
				if (tag == null)
					Unwrap(block);
				else if (block.Name != tag)
					Rename(block, tag);
			}
			else if (tag != null)
			{
				int[] run = SelectionOrRun();
				Wrap(run[0], run[1], "<" + tag + ">", "</" + tag + ">");
			}
		}

		private string NewBlockTag
		{
			get { return Editor.BlockDefault == BlockDefaultType.DefaultIsParagraph ? "p" : "div"; }
		}

		public void SetAlignment(Alignment AAlignment)
		{
			string[] names = new string[BlockElements.Length + 2];
			BlockElements.CopyTo(names, 0);
			names[names.Length - 2] = "td";
			names[names.Length - 1] = "th";
			HtmlNode block = Enclosing(names);
			string value = AAlignment.ToString().ToLower();
			if (block != null)
				Editor.SetAttribute(block, "align", value);
			else
			{
				int[] run = SelectionOrRun();
				Wrap(run[0], run[1], "<" + NewBlockTag + " align=\"" + value + "\">", "</" + NewBlockTag + ">");
			}
		}

		public void Indent()
		{
			HtmlNode block = Enclosing(BlockElements);
			if (block != null && block.Name != "li")
				Wrap(block.Start, block.End, "<blockquote>", "</blockquote>");
			else
			{
				int[] run = SelectionOrRun();
				Wrap(run[0], run[1], "<blockquote>", "</blockquote>");
			}
		}

		public void UnIndent()
		{
			HtmlNode quote = Enclosing("blockquote");
			if (quote != null)
				Unwrap(quote);
		}

		public void SelectAll()
		{
			Editor.Select(0, Editor.Html.Length);
		}

		public string FontName
		{
			get
			{
				HtmlNode font = Enclosing("font");
				HtmlAttr face = font == null ? null : font.GetAttr("face");
				return face == null ? "" : face.Value;
			}
			set { SetAttributeOrWrap("font", "face", value); }
		}

		public FontUnit FontSize
		{
			get
			{
				HtmlNode font = Enclosing("font");
				HtmlAttr size = font == null ? null : font.GetAttr("size");
				if (size != null)
					return FontUnit.Parse(size.Value);
				string css = StyleOf("font", "font-size");
				return css == null ? FontUnit.Medium : FontUnit.Parse(css);
			}
			set
			{
				if (value.Type == UnitType.Named)
					SetAttributeOrWrap("font", "size", value.ToString());
				else
					SetStyle("font", "font-size", value.ToString());
			}
		}

		public Color ForeColor
		{
			get
			{
				HtmlNode font = Enclosing("font");
				HtmlAttr color = font == null ? null : font.GetAttr("color");
				return color == null ? Color.Black : ColorTranslator.FromHtml(color.Value);
			}
			set { SetAttributeOrWrap("font", "color", ColorTranslator.ToHtml(value)); }
		}

		public Color BackColor
		{
			get
			{
				string css = StyleOf("font", "background-color");
				return css == null ? Color.White : ColorTranslator.FromHtml(css);
			}
			set { SetStyle("font", "background-color", ColorTranslator.ToHtml(value)); }
		}

		private void SetDirection(HtmlNode ANode, bool ARtl)
		{
			if (ANode != null)
				Editor.SetAttribute(ANode, "dir", ARtl ? "rtl" : "ltr");
		}

		public void DirectionRtlDocument(bool ARtl)
		{
			HtmlNode body = Editor.Tree.FirstElement("body") ?? Editor.Tree.FirstElement("html");
			if (body != null)
				SetDirection(body, ARtl);
			else
				Editor.Apply("<div dir=\"" + (ARtl ? "rtl" : "ltr") + "\">" + Editor.Html + "</div>", Editor.SelStart, 0);
		}

		public void DirectionRtlBlock(bool ARtl)
		{
			HtmlNode block = Enclosing(BlockElements);
			if (block != null)
				SetDirection(block, ARtl);
			else
			{
				int[] run = SelectionOrRun();
				Wrap(run[0], run[1], "<" + NewBlockTag + " dir=\"" + (ARtl ? "rtl" : "ltr") + "\">", "</" + NewBlockTag + ">");
			}
		}

		public void DirectionRtlInline(bool ARtl)
		{
			if (Editor.SelEnd > Editor.SelStart)
				WrapSelection("span", " dir=\"" + (ARtl ? "rtl" : "ltr") + "\"");
		}
	}

	public class DocumentCommands : EditorCommands
	{
		internal DocumentCommands(HtmlEditor AEditor) : base(AEditor) { }

		public IElement ActiveElement
		{
			get { return Editor.Wrap(Editor.CurrentNode); }
		}

		public void SetActiveElement(IElement AElement, bool AScrollIntoView)
		{
			HtmlNode node = Editor.NodeOf(AElement);
			if (node == null)
				throw new WebEditing.Exceptions.SelectionNotPossibleException("The element is not in the document.");
			Editor.Select(node.Start, node.End - node.Start);
			if (AScrollIntoView)
				Editor.TextView.ScrollToCaret();
		}

		private void CreateList(string ATag)
		{
			HtmlNode list = Enclosing("ol", "ul");
			if (list != null)
			{
				if (list.Name != ATag)
					Rename(list, ATag);
				return;
			}
			int[] run = SelectionOrRun();
			StringBuilder sb = new StringBuilder("<" + ATag + ">");
			foreach (string line in Editor.Html.Substring(run[0], run[1] - run[0]).Split('\n'))
				if (line.Trim().Length > 0)
					sb.Append("<li>").Append(line.Trim()).Append("</li>");
			if (sb.Length == ATag.Length + 2)
				sb.Append("<li></li>");
			sb.Append("</" + ATag + ">");
			Editor.Splice(run[0], run[1], sb.ToString(), run[0] + ATag.Length + 6, 0);
		}

		public void CreateOrderedList() { CreateList("ol"); }
		public void CreateUnorderedList() { CreateList("ul"); }

		public void InsertHtml(string AHtml) { Insert(AHtml, false); }
		public void InsertHtml(string AHtml, bool ASelect) { Insert(AHtml, ASelect); }

		/// <summary>Makes the selected text a link; without selected text there is nothing to link, and null comes back.</summary>
		public IElement InsertHyperlink()
		{
			if (Editor.SelEnd == Editor.SelStart)
				return null;
			return WrapAndReturn("a", " href=\"\"");
		}

		public IElement InsertImage() { return ElementStartingAt(Insert("<img src=\"\">", false)); }
		public IElement InsertIFrame() { return ElementStartingAt(Insert("<iframe src=\"\"></iframe>", false)); }
		public IElement InsertScript() { return ElementStartingAt(Insert("<script></script>", false)); }

		public IElement InsertTable(int ARows, int AColumns, string AWidth)
		{
			StringBuilder sb = new StringBuilder("<table width=\"" + AWidth + "\">");
			for (int r = 0; r < ARows; r++)
			{
				sb.Append("<tr>");
				for (int c = 0; c < AColumns; c++)
					sb.Append("<td>&nbsp;</td>");
				sb.Append("</tr>");
			}
			sb.Append("</table>");
			return ElementStartingAt(Insert(sb.ToString(), false));
		}

		public void InsertHorizontalRule() { Insert("<hr>", false); }
		public void InsertForm() { WrapSelection("form", ""); }
		public void InsertPreformatted() { WrapSelection("pre", ""); }
		public void InsertAddress() { WrapSelection("address", ""); }
		public void InsertDel() { WrapSelection("del", ""); }
		public void InsertIns() { WrapSelection("ins", ""); }
		public void InsertKeyboard() { WrapSelection("kbd", ""); }
		public void InsertVariable() { WrapSelection("var", ""); }
		public void InsertTeletype() { WrapSelection("tt", ""); }
		public void InsertBidirectionalOverride() { WrapSelection("bdo", " dir=\"rtl\""); }
		public void InsertAcronym() { WrapSelection("acronym", " title=\"\""); }
		public void InsertBookmark(string AName) { WrapSelection("a", " name=\"" + AName + "\""); }
		public void InsertInputButton() { Insert("<input type=\"button\" value=\"\">", false); }
		public void InsertInputPassword() { Insert("<input type=\"password\">", false); }
		public void InsertInputHidden() { Insert("<input type=\"hidden\">", false); }
		public void InsertInputTextBox() { Insert("<input type=\"text\">", false); }
		public void InsertInputTextArea() { Insert("<textarea></textarea>", false); }
		public void InsertInputListBox() { Insert("<select size=\"4\"></select>", false); }
		public void InsertInputRadioButton() { Insert("<input type=\"radio\">", false); }
		public void InsertInputCheckbox() { Insert("<input type=\"checkbox\">", false); }
	}

	public class SelectionCommands : EditorCommands
	{
		internal SelectionCommands(HtmlEditor AEditor) : base(AEditor) { }

		public IElement Element
		{
			get { return Editor.Wrap(Editor.CurrentNode); }
		}

		public void ClearSelection()
		{
			Editor.Select(Editor.SelStart, 0);
		}

		public string GetOuterHtml()
		{
			HtmlNode node = Editor.CurrentNode;
			return node == null ? "" : Editor.Tree.Outer(node);
		}

		public void SetOuterHtml(string AHtml)
		{
			HtmlNode node = Editor.CurrentNode;
			if (node != null)
				Editor.Splice(node.Start, node.End, AHtml, node.Start, AHtml.Length);
		}

		public ElementCollection GetParentHierarchy(IElement AElement)
		{
			ElementCollection list = new ElementCollection();
			HtmlNode node = Editor.NodeOf(AElement);
			for (HtmlNode n = node == null ? null : node.Parent; n != null && n.Parent != null; n = n.Parent)
				list.Add(Editor.Wrap(n));
			return list;
		}

		public ElementCollection GetChildHierarchy(IElement AElement)
		{
			ElementCollection list = new ElementCollection();
			HtmlNode node = Editor.NodeOf(AElement);
			if (node != null)
				foreach (HtmlNode n in node.Descendants())
					list.Add(Editor.Wrap(n));
			return list;
		}

		public void SelectElement(IElement AElement)
		{
			HtmlNode node = Editor.NodeOf(AElement);
			if (node != null)
				Editor.Select(node.Start, node.End - node.Start);
		}

		public void RemoveHyperlink()
		{
			HtmlNode link = Enclosing("a");
			if (link != null)
				Unwrap(link);
		}

		public void WrapSelectionInSpan() { WrapSelection("span", ""); }
		public void WrapSelectionInDiv() { WrapSelection("div", ""); }
		public void WrapSelectionInBlockQuote() { WrapSelection("blockquote", ""); }
		public void WrapSelectionInHyperlink(string AUrl) { WrapSelection("a", " href=\"" + AUrl + "\""); }

		private void SetStyleOfCurrent(string AProperty, string AValue, string AClearedProperty)
		{
			HtmlNode node = Editor.CurrentNode;
			if (node == null)
				return;
			HtmlAttr attr = node.GetAttr("style");
			string style = HtmlTree.StyleWith(attr == null ? null : attr.Value, AProperty, AValue);
			if (AClearedProperty != null)
				style = HtmlTree.StyleWith(style, AClearedProperty, null);
			Editor.SetAttribute(node, "style", style);
		}

		private int ZIndexBound(bool AMax)
		{
			int bound = 0;
			foreach (HtmlNode n in Editor.Tree.Root.Descendants())
			{
				HtmlAttr attr = n.GetAttr("style");
				int z;
				if (attr != null && int.TryParse(HtmlTree.StyleValue(attr.Value, "z-index"), out z))
					bound = AMax ? Math.Max(bound, z) : Math.Min(bound, z);
			}
			return bound;
		}

		public void BringToFront() { SetStyleOfCurrent("z-index", (ZIndexBound(true) + 1).ToString(), null); }
		public void SendToBack() { SetStyleOfCurrent("z-index", (ZIndexBound(false) - 1).ToString(), null); }
		public void AlignLeft() { SetStyleOfCurrent("left", "0px", "right"); }
		public void AlignRight() { SetStyleOfCurrent("right", "0px", "left"); }
		public void AlignTop() { SetStyleOfCurrent("top", "0px", "bottom"); }
		public void AlignBottom() { SetStyleOfCurrent("bottom", "0px", "top"); }
		public void AlignHorizontalCenter() { SetStyleOfCurrent("left", "50%", "right"); }
		public void AlignVerticalCenter() { SetStyleOfCurrent("top", "50%", "bottom"); }
	}

	public class DocumentProperties : EditorCommands
	{
		internal DocumentProperties(HtmlEditor AEditor) : base(AEditor) { }

		/// <summary>The document's named meta tags, name to content, in document order.</summary>
		public IDictionary NamedMetaTags
		{
			get
			{
				OrderedDictionary tags = new OrderedDictionary();
				foreach (HtmlNode n in Editor.Tree.Root.Descendants())
					if (n.Name == "meta" && n.GetAttr("name") != null)
					{
						HtmlAttr content = n.GetAttr("content");
						tags[n.GetAttr("name").Value] = content == null ? "" : content.Value;
					}
				return tags;
			}
			set
			{
				List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
				foreach (HtmlNode n in Editor.Tree.Root.Descendants())
					if (n.Name == "meta" && n.GetAttr("name") != null)
						edits.Add(HtmlEditor.Edit(n.Start, n.End, ""));
				StringBuilder sb = new StringBuilder();
				foreach (DictionaryEntry entry in value)
					sb.Append("<meta name=\"" + entry.Key + "\" content=\"" + Convert.ToString(entry.Value).Replace("\"", "&quot;") + "\">");
				HtmlNode head = Editor.Tree.FirstElement("head");
				HtmlNode html = Editor.Tree.FirstElement("html");
				if (head != null)
					edits.Add(HtmlEditor.Edit(head.StartTagEnd, head.StartTagEnd, sb.ToString()));
				else if (html != null)
					edits.Add(HtmlEditor.Edit(html.StartTagEnd, html.StartTagEnd, "<head>" + sb + "</head>"));
				else
					edits.Add(HtmlEditor.Edit(0, 0, "<head>" + sb + "</head>"));
				Editor.Splice(edits, HtmlEditor.KeepSelection, 0);
			}
		}

		public ElementCollection GetElementCollection(string ATagName)
		{
			ElementCollection list = new ElementCollection();
			foreach (HtmlNode n in Editor.Tree.Root.Descendants())
				if (n.Name == ATagName.ToLower())
					list.Add(Editor.Wrap(n));
			return list;
		}
	}

	/// <summary>Marks the words of the document's text that the WordChecker handlers reject.</summary>
	public class HtmlSpellChecker : EditorCommands
	{
		internal HtmlSpellChecker(HtmlEditor AEditor) : base(AEditor) { HighLightStyle = new HighLightStyle(); }

		public event WordCheckerHandler WordChecker;
		public event WordCheckerStopHandler WordCheckerStop;

		/// <summary>When set, the marks are renewed after every change.</summary>
		public bool BackgroundService { get; set; }
		public HighLightStyle HighLightStyle { get; set; }
		internal bool Highlighting { get; private set; }

		private IEnumerable<KeyValuePair<int, string>> Words()
		{
			string s = Editor.Html;
			HtmlTree tree = Editor.Tree;
			int i = 0;
			while (i < s.Length)
			{
				if (!char.IsLetter(s[i]) || tree.IsMarkup(i))
				{
					i++;
					continue;
				}
				int start = i;
				while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '\'') && !tree.IsMarkup(i))
					i++;
				if (start > 0 && s[start - 1] == '&')
					continue;
				yield return new KeyValuePair<int, string>(start, s.Substring(start, i - start).TrimEnd('\''));
			}
		}

		public void DoWordCheckingHighlights(HighLightStyle AStyle, bool AAll)
		{
			if (WordChecker == null)
				return;
			System.Windows.Forms.RichTextBox view = Editor.TextView;
			int selStart = view.SelectionStart, selLength = view.SelectionLength;
			Highlighting = true;
			try
			{
				view.SelectAll();
				view.SelectionColor = view.ForeColor;
				foreach (KeyValuePair<int, string> word in Words())
				{
					if (WordCheckerStop != null && WordCheckerStop())
						break;
					if (WordChecker(this, new NetSpell.SpellChecker.SpellingEventArgs(word.Value)))
					{
						view.Select(word.Key, word.Value.Length);
						view.SelectionColor = AStyle.Color;
					}
				}
			}
			finally
			{
				view.Select(selStart, selLength);
				Highlighting = false;
			}
		}

		public void RemoveWordCheckingHighlights()
		{
			System.Windows.Forms.RichTextBox view = Editor.TextView;
			int selStart = view.SelectionStart, selLength = view.SelectionLength;
			Highlighting = true;
			try
			{
				view.SelectAll();
				view.SelectionColor = view.ForeColor;
			}
			finally
			{
				view.Select(selStart, selLength);
				Highlighting = false;
			}
		}

		/// <summary>The word that holds the caret, or else the word nearest to it.</summary>
		private KeyValuePair<int, string> WordAtCaret()
		{
			int pos = Editor.SelStart;
			KeyValuePair<int, string> nearest = new KeyValuePair<int, string>(-1, "");
			int distance = int.MaxValue;
			foreach (KeyValuePair<int, string> word in Words())
			{
				int d = pos < word.Key ? word.Key - pos : Math.Max(0, pos - word.Key - word.Value.Length);
				if (d < distance)
				{
					nearest = word;
					distance = d;
				}
			}
			return nearest;
		}

		/// <summary>The word at the caret (a right click moves the caret to the pointer), or the nearest one.</summary>
		public string WordUnderPointer(bool ASelect)
		{
			KeyValuePair<int, string> word = WordAtCaret();
			if (ASelect && word.Key >= 0)
				Editor.Select(word.Key, word.Value.Length);
			return word.Value;
		}

		public void ReplaceWordUnderPointer(bool ASelect, string AReplacement)
		{
			KeyValuePair<int, string> word = WordAtCaret();
			if (word.Key >= 0)
				Editor.Splice(word.Key, word.Key + word.Value.Length, AReplacement,
					word.Key, ASelect ? AReplacement.Length : 0);
		}
	}
}
