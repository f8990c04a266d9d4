// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): the frameset of a
// document. Frames are the <frame> elements; their pages are the files they name, read and written beside
// the document. The frame under the caret is the active one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing.Behaviors;
using Comzept.Genesis.NetRix.WebEditing.Elements;

namespace Comzept.Genesis.NetRix.WebEditing.Documents
{
	public class HtmlFrameSet
	{
		private HtmlEditor FEditor;
		private bool FActive;
		private string FActiveFrame;
		private Dictionary<string, FrameWindow> FWindows = new Dictionary<string, FrameWindow>();

		public event FrameActivatedHandler OnFrameActivated;

		internal HtmlFrameSet(HtmlEditor AEditor)
		{
			FEditor = AEditor;
		}

		public void ActivateFrames() { FActive = true; }
		public void DeactivateFrames() { FActive = false; }

		public ICollection FrameCollection
		{
			get
			{
				List<FrameWindow> list = new List<FrameWindow>();
				foreach (HtmlNode n in FEditor.Tree.Root.Descendants())
					if (n.Name == "frame")
						list.Add(Window(n));
				return list;
			}
		}

		private FrameWindow Window(HtmlNode AFrame)
		{
			HtmlAttr name = AFrame.GetAttr("name");
			string key = name == null ? AFrame.Path : name.Value;
			FrameWindow window;
			if (!FWindows.TryGetValue(key, out window))
			{
				window = new FrameWindow(FEditor, key, AFrame.Path);
				FWindows[key] = window;
			}
			return window;
		}

		internal void Activate(HtmlNode AFrame)
		{
			if (!FActive)
				return;
			FrameWindow window = Window(AFrame);
			if (window.FrameName == FActiveFrame)
				return;
			FActiveFrame = window.FrameName;
			if (OnFrameActivated != null)
				OnFrameActivated(new FrameEventArgs(window.FrameName));
		}

		public FrameWindow GetActiveFrame()
		{
			FrameWindow first = null;
			foreach (FrameWindow window in FrameCollection)
			{
				if (window.FrameName == FActiveFrame)
					return window;
				if (first == null)
					first = window;
			}
			return first;
		}

		/// <summary>The frameset as XML: HTML and FRAMESET at the top, then frameset, frame and noframes elements.</summary>
		public XmlDocument GetFrameStructure()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement html = doc.CreateElement("HTML");
			doc.AppendChild(html);
			HtmlNode top = FEditor.Tree.FirstElement("frameset");
			if (top != null)
				AddNode(doc, html, top, "FRAMESET");
			return doc;
		}

		private void AddNode(XmlDocument ADoc, XmlElement AParent, HtmlNode ANode, string AName)
		{
			XmlElement element = ADoc.CreateElement(AName);
			foreach (HtmlAttr attr in ANode.Attributes)
				element.SetAttribute(attr.Name, attr.Value ?? "");
			AParent.AppendChild(element);
			if (ANode.Name == "noframes")
				element.InnerText = FEditor.Tree.Inner(ANode);
			foreach (HtmlNode child in ANode.Children)
				if (child.Name == "frameset" || child.Name == "frame" || child.Name == "noframes")
					AddNode(ADoc, element, child, child.Name);
		}

		public class FrameWindow
		{
			private HtmlEditor FEditor;
			private string FPath;
			private string FContent;
			private List<BaseBehavior> FBehaviors = new List<BaseBehavior>();

			internal FrameWindow(HtmlEditor AEditor, string AName, string APath)
			{
				FEditor = AEditor;
				FrameName = AName;
				FPath = APath;
			}

			public string FrameName { get; private set; }
			public bool ContentEditable { get; set; }

			public IElement NativeFrameElement
			{
				get { return FEditor.Wrap(FEditor.Tree.Resolve(FPath)); }
			}

			/// <summary>The file the frame shows, beside the document.</summary>
			private string FileName
			{
				get
				{
					FrameElement frame = NativeFrameElement as FrameElement;
					string src = frame == null ? null : frame.src;
					if (string.IsNullOrEmpty(src))
						return null;
					return Path.IsPathRooted(src) ? src : Path.Combine(FEditor.BaseDirectory, src);
				}
			}

			/// <summary>The frame's page, read from its file.</summary>
			private string Content
			{
				get
				{
					if (FContent == null)
					{
						string file = FileName;
						FContent = file != null && File.Exists(file) ? File.ReadAllText(file) : "";
					}
					return FContent;
				}
			}

			/// <summary>Nothing edits a frame's page here, so it is never out of step with its file.</summary>
			public bool IsDirty
			{
				get { return false; }
			}

			public string GetBodyContent()
			{
				HtmlTree tree = new HtmlTree(Content);
				HtmlNode body = tree.FirstElement("body");
				return body == null ? Content : tree.Inner(body);
			}

			public void SaveRawContent()
			{
				string file = FileName;
				if (file == null)
					throw new InvalidOperationException("The frame " + FrameName + " names no file.");
				File.WriteAllText(file, Content);
			}

			public void AddBehavior(BaseBehavior ABehavior) { FBehaviors.Add(ABehavior); }
			public void RemoveAllBehaviors() { FBehaviors.Clear(); }
		}
	}
}
