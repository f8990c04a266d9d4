// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): element objects over the
// document's HTML. Each reads its tag from the current text and writes attribute changes back into it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using Comzept.Genesis.NetRix.Events;

namespace Comzept.Genesis.NetRix.WebEditing.Elements
{
	public interface IElement
	{
		string TagName { get; }
		object GetAttribute(string AName);
		void SetAttribute(string AName, object AValue);
		IElement GetParent();
		ElementDom ElementDom { get; }
	}

	/// <summary>The element's place among other elements.</summary>
	public class ElementDom
	{
		private Element FElement;

		internal ElementDom(Element AElement)
		{
			FElement = AElement;
		}

		public IElement FirstChild
		{
			get
			{
				HtmlNode node = FElement.Node;
				return node == null || node.Children.Count == 0 ? null : FElement.Editor.Wrap(node.Children[0]);
			}
		}
	}

	public class ElementCollection : CollectionBase
	{
		public IElement this[int AIndex]
		{
			get { return (IElement)List[AIndex]; }
		}

		public int Add(IElement AElement)
		{
			return List.Add(AElement);
		}

		public void Insert(int AIndex, IElement AElement)
		{
			List.Insert(AIndex, AElement);
		}

		public void CopyTo(Array AArray)
		{
			List.CopyTo(AArray, 0);
		}
	}

	public class Element : IElement
	{
		internal readonly HtmlEditor Editor;
		internal readonly string NodePath;
		private readonly string FTagName;

		public event DocumentEvent OnDblClick;

		internal Element(HtmlEditor AEditor, string ATagName, string APath)
		{
			Editor = AEditor;
			FTagName = ATagName.ToUpper();
			NodePath = APath;
		}

		internal static Element Create(HtmlEditor AEditor, string AName, string APath)
		{
			switch (AName)
			{
				case "a": return new AnchorElement(AEditor, AName, APath);
				case "img": return new ImageElement(AEditor, AName, APath);
				case "input": return new InputElement(AEditor, AName, APath);
				case "iframe": return new IFrameElement(AEditor, AName, APath);
				case "frame": return new FrameElement(AEditor, AName, APath);
				case "script": return new ScriptElement(AEditor, AName, APath);
				case "table": return new TableElement(AEditor, AName, APath);
				case "caption": return new CaptionElement(AEditor, AName, APath);
				case "font": return new FontElement(AEditor, AName, APath);
				default: return new Element(AEditor, AName, APath);
			}
		}

		internal HtmlNode Node
		{
			get { return Editor.NodeOf(this); }
		}

		internal void RaiseDblClick()
		{
			if (OnDblClick != null)
				OnDblClick(new DocumentEventArgs(this));
		}

		[Category("Element")]
		public string TagName
		{
			get { return FTagName; }
		}

		[Browsable(false)]
		public ElementDom ElementDom
		{
			get { return new ElementDom(this); }
		}

		[Category("Style")]
		public bool IsAbsolutePositioned
		{
			get { return HtmlTree.StyleValue(GetString("style"), "position") == "absolute"; }
		}

		public object GetAttribute(string AName)
		{
			return GetString(AName);
		}

		internal string GetString(string AName)
		{
			HtmlNode node = Node;
			HtmlAttr attr = node == null ? null : node.GetAttr(AName);
			return attr == null ? null : WebUtility.HtmlDecode(attr.Value ?? "");
		}

		public void SetAttribute(string AName, object AValue)
		{
			HtmlNode node = Node;
			if (node == null)
				throw new InvalidOperationException("The element " + FTagName + " is no longer in the document.");
			Editor.SetAttribute(node, AName, AValue == null ? null : AValue.ToString());
		}

		public IElement GetParent()
		{
			HtmlNode node = Node;
			return node == null ? null : Editor.Wrap(node.Parent);
		}

		/// <summary>The HTML between the start and the end tag.</summary>
		internal string InnerHtml
		{
			get
			{
				HtmlNode node = Node;
				return node == null ? null : Editor.Tree.Inner(node);
			}
			set
			{
				HtmlNode node = Node;
				if (node == null)
					return;
				if (node.EndTagStart == node.End && node.StartTagEnd == node.End)
					Editor.Splice(node.Start, node.End, Editor.Tree.StartTag(node) + value + "</" + node.Name + ">", HtmlEditor.KeepSelection, 0);
				else
					Editor.Splice(node.StartTagEnd, node.EndTagStart, value, HtmlEditor.KeepSelection, 0);
			}
		}

		public override string ToString()
		{
			return FTagName;
		}
	}

	public class AnchorElement : Element
	{
		internal AnchorElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Link")] public string href { get { return GetString("href"); } set { SetAttribute("href", value); } }
		[Category("Link")] public string target { get { return GetString("target"); } set { SetAttribute("target", value); } }
		[Category("Link")] public string name { get { return GetString("name"); } set { SetAttribute("name", value); } }
	}

	public class ImageElement : Element
	{
		internal ImageElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Image")] public string src { get { return GetString("src"); } set { SetAttribute("src", value); } }
	}

	public class InputElement : Element
	{
		internal InputElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
	}

	public class IFrameElement : Element
	{
		internal IFrameElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Frame")] public string src { get { return GetString("src"); } set { SetAttribute("src", value); } }
	}

	public class FrameElement : Element
	{
		internal FrameElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Frame")] public string src { get { return GetString("src"); } set { SetAttribute("src", value); } }
		[Category("Frame")] public int marginHeight { get { return IntAttribute("marginheight"); } set { SetAttribute("marginheight", value); } }
		[Category("Frame")] public int marginWidth { get { return IntAttribute("marginwidth"); } set { SetAttribute("marginwidth", value); } }

		private int IntAttribute(string AName)
		{
			int value;
			return int.TryParse(GetString(AName), out value) ? value : 0;
		}
	}

	public class ScriptElement : Element
	{
		internal ScriptElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Script")] public string language { get { return GetString("language"); } set { SetAttribute("language", value); } }
		[Category("Script")] public string ScriptContent { get { return InnerHtml; } set { InnerHtml = value; } }
	}

	public class TableElement : Element
	{
		internal TableElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }

		[Category("Table")]
		public int border
		{
			get { int value; return int.TryParse(GetString("border"), out value) ? value : 0; }
			set { SetAttribute("border", value); }
		}

		[Category("Table")]
		public System.Web.UI.WebControls.Unit width
		{
			get { string w = GetString("width"); return string.IsNullOrEmpty(w) ? System.Web.UI.WebControls.Unit.Empty : System.Web.UI.WebControls.Unit.Parse(w); }
			set { SetAttribute("width", value.Type == System.Web.UI.WebControls.UnitType.Pixel ? ((int)value.Value).ToString() : value.ToString()); }
		}

		/// <summary>The table commands, working on the cell that holds the caret.</summary>
		[Browsable(false)]
		public TableFormatter TableFormatter
		{
			get { return Editor.TableFormatter; }
		}
	}

	public class CaptionElement : Element
	{
		internal CaptionElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Caption")] public string Content { get { return InnerHtml; } set { InnerHtml = value; } }
	}

	public class FontElement : Element
	{
		internal FontElement(HtmlEditor AEditor, string AName, string APath) : base(AEditor, AName, APath) { }
		[Category("Font")] public string face { get { return GetString("face"); } set { SetAttribute("face", value); } }
		[Category("Font")] public string size { get { return GetString("size"); } set { SetAttribute("size", value); } }
		[Category("Font")] public string color { get { return GetString("color"); } set { SetAttribute("color", value); } }
	}
}
