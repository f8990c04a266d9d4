// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): writes the document's
// HTML with block elements on lines of their own, indented, and element and attribute names in the case the
// options ask for. Tags keep their attributes and values as written; text and preformatted content stay.
using System;
using System.Text;
using Comzept.Genesis.NetRix.WebEditing.Formatting;

namespace Comzept.Genesis.NetRix
{
	internal class HtmlFormatter
	{
		private static readonly string[] Blocks = { "html", "head", "body", "title", "meta", "link", "style", "script",
			"p", "div", "pre", "blockquote", "address", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li", "dl", "dt", "dd",
			"table", "caption", "thead", "tbody", "tfoot", "tr", "td", "th", "form", "hr", "br", "frameset", "frame", "noframes", "iframe", "center" };
		private static readonly string[] Verbatim = { "pre", "script", "style", "textarea", "xmp" };

		private HtmlTree FTree;
		private HtmlFormatterOptions FOptions;
		private StringBuilder FOut = new StringBuilder();

		public HtmlFormatter(HtmlTree ATree, HtmlFormatterOptions AOptions)
		{
			FTree = ATree;
			FOptions = AOptions;
		}

		public string Format()
		{
			WriteContent(FTree.Root, 0);
			return FOut.ToString().Trim('\n') + "\n";
		}

		private string Cased(string AName, HtmlFormatterCase ACase)
		{
			switch (ACase)
			{
				case HtmlFormatterCase.LowerCase: return AName.ToLower();
				case HtmlFormatterCase.UpperCase: return AName.ToUpper();
				default: return AName;
			}
		}

		private void NewLine(int ADepth)
		{
			while (FOut.Length > 0 && (FOut[FOut.Length - 1] == ' ' || FOut[FOut.Length - 1] == FOptions.IndentChar))
				FOut.Length--;
			if (FOut.Length > 0 && FOut[FOut.Length - 1] != '\n')
				FOut.Append('\n');
			FOut.Append(FOptions.IndentChar, ADepth * FOptions.IndentSize);
		}

		private void WriteText(int AStart, int AEnd)
		{
			string text = FTree.Text.Substring(AStart, AEnd - AStart);
			if (text.Trim().Length == 0)
			{
				if (text.Length > 0 && text.IndexOf('\n') < 0 && FOut.Length > 0 && FOut[FOut.Length - 1] != '\n')
					FOut.Append(' ');
				return;
			}
			StringBuilder sb = new StringBuilder();
			bool space = false;
			foreach (char c in text)
			{
				if (char.IsWhiteSpace(c))
					space = true;
				else
				{
					if (space)
						sb.Append(' ');
					space = false;
					sb.Append(c);
				}
			}
			if (space)
				sb.Append(' ');
			FOut.Append(FOut.Length > 0 && FOut[FOut.Length - 1] == '\n' ? sb.ToString().TrimStart() : sb.ToString());
		}

		private void WriteContent(HtmlNode ANode, int ADepth)
		{
			int pos = ANode.StartTagEnd;
			foreach (HtmlNode child in ANode.Children)
			{
				WriteText(pos, child.Start);
				WriteElement(child, ADepth);
				pos = child.End;
			}
			WriteText(pos, ANode.EndTagStart);
		}

		private void WriteElement(HtmlNode ANode, int ADepth)
		{
			bool block = Array.IndexOf(Blocks, ANode.Name) >= 0;
			if (block)
				NewLine(ADepth);
			FOut.Append(StartTag(ANode));
			if (Array.IndexOf(Verbatim, ANode.Name) >= 0)
				FOut.Append(FTree.Inner(ANode));
			else
				WriteContent(ANode, ADepth + 1);
			if (ANode.End > ANode.EndTagStart)
			{
				if (block && ANode.Children.Count > 0 && Array.IndexOf(Verbatim, ANode.Name) < 0 && HasBlockChild(ANode))
					NewLine(ADepth);
				FOut.Append("</").Append(Cased(FTree.Text.Substring(ANode.EndTagStart + 2, ANode.Name.Length), FOptions.ElementCasing)).Append('>');
			}
		}

		private static bool HasBlockChild(HtmlNode ANode)
		{
			foreach (HtmlNode child in ANode.Children)
				if (Array.IndexOf(Blocks, child.Name) >= 0)
					return true;
			return false;
		}

		/// <summary>The start tag as written, with its element and attribute names cased.</summary>
		private string StartTag(HtmlNode ANode)
		{
			StringBuilder tag = new StringBuilder(FTree.StartTag(ANode));
			foreach (HtmlAttr attr in ANode.Attributes)
			{
				int at = attr.Start - ANode.Start;
				string name = tag.ToString(at, attr.Name.Length);
				tag.Remove(at, attr.Name.Length).Insert(at, Cased(name, FOptions.AttributeCasing));
			}
			string element = tag.ToString(1, ANode.Name.Length);
			tag.Remove(1, ANode.Name.Length).Insert(1, Cased(element, FOptions.ElementCasing));
			return tag.ToString();
		}
	}
}
