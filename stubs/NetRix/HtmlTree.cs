// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): the element tree of the
// document's HTML with the exact text range of every tag, so that the editing commands can splice the text.
using System;
using System.Collections.Generic;
using System.Text;

namespace Comzept.Genesis.NetRix
{
	internal class HtmlAttr
	{
		public string Name;        // lower case
		public string Value;       // null when the attribute has no value
		public int Start;          // first character of the name
		public int End;            // after the value
	}

	internal class HtmlNode
	{
		public string Name;        // lower case; "#document" for the root
		public int Start;          // the '<' of the start tag
		public int StartTagEnd;    // after the '>' of the start tag (= inner start)
		public int EndTagStart;    // the "</" of the end tag, or the end of the content when there is none
		public int End;            // after the end tag
		public HtmlNode Parent;
		public List<HtmlNode> Children = new List<HtmlNode>();
		public List<HtmlAttr> Attributes = new List<HtmlAttr>();

		public HtmlAttr GetAttr(string AName)
		{
			AName = AName.ToLower();
			foreach (HtmlAttr a in Attributes)
				if (a.Name == AName)
					return a;
			return null;
		}

		/// <summary>Path of the node from the root: "/html[1]/body[1]/p[2]".</summary>
		public string Path
		{
			get
			{
				if (Parent == null)
					return "";
				int index = 1;
				foreach (HtmlNode sibling in Parent.Children)
				{
					if (sibling == this)
						break;
					if (sibling.Name == Name)
						index++;
				}
				return Parent.Path + "/" + Name + "[" + index + "]";
			}
		}

		public IEnumerable<HtmlNode> Descendants()
		{
			foreach (HtmlNode child in Children)
			{
				yield return child;
				foreach (HtmlNode d in child.Descendants())
					yield return d;
			}
		}

		public HtmlNode Ancestor(params string[] ANames)
		{
			for (HtmlNode n = this; n != null; n = n.Parent)
				if (Array.IndexOf(ANames, n.Name) >= 0)
					return n;
			return null;
		}
	}

	/// <summary>Parses HTML into nodes with text positions; knows void, raw-text and implicitly closed elements.</summary>
	internal class HtmlTree
	{
		private static readonly string[] VoidElements = { "area", "base", "basefont", "br", "col", "embed", "frame", "hr", "img", "input", "isindex", "link", "meta", "param", "source", "track", "wbr" };
		private static readonly string[] RawTextElements = { "script", "style", "textarea", "title", "xmp" };
		private static readonly string[] ClosesP = { "address", "blockquote", "div", "dl", "fieldset", "form", "h1", "h2", "h3", "h4", "h5", "h6", "hr", "ol", "p", "pre", "table", "ul" };

		public readonly string Text;
		public readonly HtmlNode Root;
		/// <summary>Ranges [start, end) of markup: tags, comments, and script/style bodies.</summary>
		public readonly List<int[]> Markup = new List<int[]>();

		public HtmlTree(string AText)
		{
			Text = AText;
			Root = new HtmlNode();
			Root.Name = "#document";
			Root.End = Root.EndTagStart = AText.Length;
			Parse();
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '-' || c == ':' || c == '_';
		}

		private static bool ClosesImplicitly(string AOpen, string ANew)
		{
			switch (AOpen)
			{
				case "p": return Array.IndexOf(ClosesP, ANew) >= 0;
				case "li": return ANew == "li";
				case "dt":
				case "dd": return ANew == "dt" || ANew == "dd";
				case "td":
				case "th": return ANew == "td" || ANew == "th" || ANew == "tr";
				case "tr": return ANew == "tr";
				case "option": return ANew == "option";
				case "thead":
				case "tbody":
				case "tfoot": return ANew == "thead" || ANew == "tbody" || ANew == "tfoot";
				default: return false;
			}
		}

		/// <summary>
		/// Only the tags written in the text become nodes. Unlike the HTML standard's parser, this
		/// one adds no html, head or body element when they are missing, so a fragment's top-level
		/// elements are direct children of Root.
		/// </summary>
		private void Parse()
		{
			string s = Text;
			List<HtmlNode> stack = new List<HtmlNode>();
			stack.Add(Root);
			int i = s.IndexOf('<');
			while (i >= 0 && i < s.Length)
			{
				int next;
				if (string.CompareOrdinal(s, i, "<!--", 0, 4) == 0)
				{
					int e = s.IndexOf("-->", i + 4, StringComparison.Ordinal);
					next = e < 0 ? s.Length : e + 3;
					Markup.Add(new int[] { i, next });
				}
				else if (i + 1 < s.Length && (s[i + 1] == '!' || s[i + 1] == '?'))
				{
					int e = s.IndexOf('>', i);
					next = e < 0 ? s.Length : e + 1;
					Markup.Add(new int[] { i, next });
				}
				else if (i + 2 < s.Length && s[i + 1] == '/' && char.IsLetter(s[i + 2]))
				{
					int j = i + 2;
					while (j < s.Length && IsNameChar(s[j]))
						j++;
					string name = s.Substring(i + 2, j - i - 2).ToLower();
					int e = s.IndexOf('>', j);
					next = e < 0 ? s.Length : e + 1;
					Markup.Add(new int[] { i, next });
					int k = stack.Count - 1;
					while (k > 0 && stack[k].Name != name)
						k--;
					if (k > 0)
					{
						while (stack.Count - 1 > k)
							CloseTop(stack, i);
						HtmlNode node = stack[k];
						node.EndTagStart = i;
						node.End = next;
						stack.RemoveAt(k);
					}
				}
				else if (i + 1 < s.Length && char.IsLetter(s[i + 1]))
				{
					next = ParseStartTag(stack, i);
				}
				else
				{
					next = i + 1;
				}
				i = next < s.Length ? s.IndexOf('<', next) : -1;
			}
			while (stack.Count > 1)
				CloseTop(stack, s.Length);
		}

		private void CloseTop(List<HtmlNode> AStack, int APos)
		{
			HtmlNode node = AStack[AStack.Count - 1];
			node.EndTagStart = node.End = APos;
			AStack.RemoveAt(AStack.Count - 1);
		}

		private int ParseStartTag(List<HtmlNode> AStack, int AStart)
		{
			string s = Text;
			int j = AStart + 1;
			while (j < s.Length && IsNameChar(s[j]))
				j++;
			HtmlNode node = new HtmlNode();
			node.Name = s.Substring(AStart + 1, j - AStart - 1).ToLower();
			node.Start = AStart;
			bool selfClosing = false;
			int tagEnd = s.Length;
			while (j < s.Length)
			{
				char c = s[j];
				if (char.IsWhiteSpace(c)) { j++; continue; }
				if (c == '>') { tagEnd = j + 1; break; }
				if (c == '/' && j + 1 < s.Length && s[j + 1] == '>') { selfClosing = true; tagEnd = j + 2; break; }
				if (c == '/' || c == '"' || c == '\'' || c == '=' || c == '<') { j++; continue; }
				HtmlAttr attr = new HtmlAttr();
				attr.Start = j;
				while (j < s.Length && !char.IsWhiteSpace(s[j]) && s[j] != '=' && s[j] != '>' && !(s[j] == '/' && j + 1 < s.Length && s[j + 1] == '>'))
					j++;
				attr.Name = s.Substring(attr.Start, j - attr.Start).ToLower();
				int k = j;
				while (k < s.Length && char.IsWhiteSpace(s[k]))
					k++;
				if (k < s.Length && s[k] == '=')
				{
					k++;
					while (k < s.Length && char.IsWhiteSpace(s[k]))
						k++;
					if (k < s.Length && (s[k] == '"' || s[k] == '\''))
					{
						int close = s.IndexOf(s[k], k + 1);
						int gt = s.IndexOf('>', k + 1);
						if (close < 0 || (gt >= 0 && s.IndexOf('<', k + 1, (close - k - 1)) >= 0 && gt < close))
							close = gt < 0 ? s.Length : gt;
						attr.Value = s.Substring(k + 1, close - k - 1);
						j = close < s.Length && s[close] != '>' ? close + 1 : close;
					}
					else
					{
						int v = k;
						while (k < s.Length && !char.IsWhiteSpace(s[k]) && s[k] != '>')
							k++;
						attr.Value = s.Substring(v, k - v);
						j = k;
					}
				}
				attr.End = j;
				node.Attributes.Add(attr);
			}
			node.StartTagEnd = tagEnd;
			Markup.Add(new int[] { AStart, tagEnd });

			while (AStack.Count > 1 && ClosesImplicitly(AStack[AStack.Count - 1].Name, node.Name))
				CloseTop(AStack, AStart);
			node.Parent = AStack[AStack.Count - 1];
			node.Parent.Children.Add(node);

			if (selfClosing || Array.IndexOf(VoidElements, node.Name) >= 0)
			{
				node.EndTagStart = node.End = tagEnd;
				return tagEnd;
			}
			if (Array.IndexOf(RawTextElements, node.Name) >= 0)
			{
				int close = s.IndexOf("</" + node.Name, tagEnd, StringComparison.OrdinalIgnoreCase);
				if (close < 0)
				{
					node.EndTagStart = node.End = s.Length;
				}
				else
				{
					int gt = s.IndexOf('>', close);
					node.EndTagStart = close;
					node.End = gt < 0 ? s.Length : gt + 1;
				}
				if (node.Name == "script" || node.Name == "style")
					Markup.Add(new int[] { tagEnd, node.EndTagStart });
				Markup.Add(new int[] { node.EndTagStart, node.End });
				return node.End;
			}
			AStack.Add(node);
			return tagEnd;
		}

		/// <summary>The deepest element whose range holds [AStart, AEnd).</summary>
		public HtmlNode ElementAt(int AStart, int AEnd)
		{
			HtmlNode found = null;
			HtmlNode level = Root;
			bool descended = true;
			while (descended)
			{
				descended = false;
				foreach (HtmlNode child in level.Children)
				{
					bool inside = AEnd > AStart
						? child.Start <= AStart && AEnd <= child.End
						: child.Start < AStart && AStart < child.End;
					if (inside)
					{
						found = child;
						level = child;
						descended = true;
						break;
					}
				}
			}
			return found;
		}

		public HtmlNode Resolve(string APath)
		{
			HtmlNode node = Root;
			foreach (string step in APath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int bracket = step.IndexOf('[');
				string name = step.Substring(0, bracket);
				int index = int.Parse(step.Substring(bracket + 1, step.Length - bracket - 2));
				HtmlNode next = null;
				foreach (HtmlNode child in node.Children)
					if (child.Name == name && --index == 0)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				node = next;
			}
			return node;
		}

		public bool IsMarkup(int APos)
		{
			foreach (int[] r in Markup)
				if (APos >= r[0] && APos < r[1])
					return true;
			return false;
		}

		public HtmlNode FirstElement(string AName)
		{
			foreach (HtmlNode n in Root.Descendants())
				if (n.Name == AName)
					return n;
			return null;
		}

		public string Outer(HtmlNode ANode) { return Text.Substring(ANode.Start, ANode.End - ANode.Start); }
		public string Inner(HtmlNode ANode) { return Text.Substring(ANode.StartTagEnd, ANode.EndTagStart - ANode.StartTagEnd); }
		public string StartTag(HtmlNode ANode) { return Text.Substring(ANode.Start, ANode.StartTagEnd - ANode.Start); }

		/// <summary>The start tag with one attribute set, added, or (for null) removed.</summary>
		public string StartTagWith(HtmlNode ANode, string AName, string AValue)
		{
			string tag = StartTag(ANode);
			HtmlAttr attr = ANode.GetAttr(AName);
			string text = AValue == null ? "" : AName + "=\"" + AValue.Replace("\"", "&quot;") + "\"";
			if (attr != null)
			{
				int a = attr.Start - ANode.Start, b = attr.End - ANode.Start;
				if (AValue == null)
				{
					while (a > 0 && char.IsWhiteSpace(tag[a - 1]))
						a--;
				}
				return tag.Substring(0, a) + text + tag.Substring(b);
			}
			if (AValue == null)
				return tag;
			int close = tag.EndsWith("/>") ? tag.Length - 2 : (tag.EndsWith(">") ? tag.Length - 1 : tag.Length);
			while (close > 0 && char.IsWhiteSpace(tag[close - 1]) && close - 1 > ANode.Name.Length)
				close--;
			return tag.Substring(0, close) + " " + text + tag.Substring(close);
		}

		/// <summary>Reads a CSS property from a style attribute value.</summary>
		public static string StyleValue(string AStyle, string AProperty)
		{
			if (AStyle == null)
				return null;
			foreach (string part in AStyle.Split(';'))
			{
				int colon = part.IndexOf(':');
				if (colon > 0 && part.Substring(0, colon).Trim().ToLower() == AProperty)
					return part.Substring(colon + 1).Trim();
			}
			return null;
		}

		/// <summary>A style attribute value with one CSS property set, or removed for null.</summary>
		public static string StyleWith(string AStyle, string AProperty, string AValue)
		{
			StringBuilder sb = new StringBuilder();
			if (AStyle != null)
				foreach (string part in AStyle.Split(';'))
				{
					int colon = part.IndexOf(':');
					if (part.Trim().Length == 0 || (colon > 0 && part.Substring(0, colon).Trim().ToLower() == AProperty))
						continue;
					sb.Append(part.Trim()).Append("; ");
				}
			if (AValue != null)
				sb.Append(AProperty).Append(": ").Append(AValue);
			return sb.ToString().Trim().TrimEnd(';');
		}
	}
}
