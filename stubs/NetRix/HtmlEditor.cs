// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): HtmlEditor holds the
// document's HTML and shows it as text; its formatting, insert, table and selection commands change that HTML.
// There is no rendering engine, so there is no design view: grid, snap, glyphs, borders, help line and
// behaviours are kept as settings only. Written from the HTML editor's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.HelpLine;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;
using Comzept.Genesis.NetRix.WebEditing.Documents;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.Formatting;
using Comzept.Genesis.NetRix.WebEditing.Glyphs;

namespace Comzept.Genesis.NetRix
{
	public class HtmlEditor : UserControl
	{
		private class Snapshot
		{
			public string Html;
			public int Start, Length;
		}

		private RichTextBox FView;
		private string FHtml = "";
		private HtmlTree FTree;
		private Stack<Snapshot> FUndo = new Stack<Snapshot>();
		private Stack<Snapshot> FRedo = new Stack<Snapshot>();
		private bool FUpdating;
		private int FLastStart, FLastLength;
		private string FLastElementPath;
		private string FLastTablePath;
		private int FLastCellCount;
		private Dictionary<string, Element> FWrappers = new Dictionary<string, Element>();
		private string FBaseDirectory = "";
		private HtmlFrameSet FFrames;
		private TableDesignerProperties FTableDesigner;
		private PageSettings FPageSettings = new PageSettings();

		private TextFormatting FTextFormatting;
		private DocumentCommands FDocument;
		private SelectionCommands FSelection;
		private TableFormatter FTableFormatter;
		private HtmlSpellChecker FSpellChecker;
		private DocumentProperties FDocumentProperties;
		private HelpLine FHelpLine = new HelpLine();

		public event SelectionChangedEventHandler SelectionChanged;
		public event HtmlElementChangedEventHandler HtmlElementChanged;
		public event ShowContextMenuEventHandler ShowContextMenu;
		public event HtmlMouseEventHandler HtmlMouse;
		public event HtmlKeyEventHandler HtmlKey;
		public event ReadyStateChangedEventHandler ReadyStateChanged;
		public event EventHandler DocumentChanged;
		public event LoadEventHandler Loaded;

		public HtmlEditor()
		{
			FView = new RichTextBox();
			FView.Dock = DockStyle.Fill;
			FView.DetectUrls = false;
			FView.HideSelection = false;
			FView.AcceptsTab = true;
			FView.TextChanged += new EventHandler(ViewTextChanged);
			FView.SelectionChanged += new EventHandler(ViewSelectionChanged);
			FView.MouseUp += new MouseEventHandler(ViewMouseUp);
			FView.DoubleClick += new EventHandler(ViewDoubleClick);
			FView.KeyPress += new KeyPressEventHandler(ViewKeyPress);
			Controls.Add(FView);

			FTextFormatting = new TextFormatting(this);
			FDocument = new DocumentCommands(this);
			FSelection = new SelectionCommands(this);
			FTableFormatter = new TableFormatter(this);
			FSpellChecker = new HtmlSpellChecker(this);
			FDocumentProperties = new DocumentProperties(this);
			Encoding = Encoding.UTF8;
			DesignModeEnabled = true;
		}

		#region Settings

		public bool AbsolutePositioningEnabled { get; set; }
		public bool AutoUrlModeEnabled { get { return FView.DetectUrls; } set { FView.DetectUrls = value; } }
		public BlockDefaultType BlockDefault { get; set; }
		public bool BordersVisible { get; set; }
		public HtmlGlyphsKind GlyphKind { get; set; }
		public bool GlyphsVisible { get; set; }
		public bool GridVisible { get; set; }
		public bool LinkedStylesheetsEnabled { get; set; }
		public bool MultipleSelectionEnabled { get; set; }
		public bool SnapEnabled { get; set; }
		private bool FHelpLineActive;
		public Encoding Encoding { get; set; }

		public bool DesignModeEnabled
		{
			get { return !FView.ReadOnly; }
			set { FView.ReadOnly = !value; }
		}

		public HelpLine HelpLine { get { return FHelpLine; } }
		public void ActivateHelpLine() { FHelpLineActive = true; }
		public void DeactivateHelpLine() { FHelpLineActive = false; }

		public void ActivateTableDesigner(TableDesignerProperties AProperties) { FTableDesigner = AProperties; }
		public void DeactivateTableDesigner() { FTableDesigner = null; }
		internal bool CellSelectionEnabled { get { return FTableDesigner != null && FTableDesigner.WithCellSelection; } }

		public bool IsDirty { get; private set; }
		public bool CanRedo { get { return FRedo.Count > 0; } }

		public TextFormatting TextFormatting { get { return FTextFormatting; } }
		public DocumentCommands Document { get { return FDocument; } }
		public SelectionCommands Selection { get { return FSelection; } }
		public TableFormatter TableFormatter { get { return FTableFormatter; } }
		public HtmlSpellChecker SpellChecker { get { return FSpellChecker; } }
		public DocumentProperties DocumentProperties { get { return FDocumentProperties; } }

		/// <summary>The document's frameset, or null when the document has none.</summary>
		public HtmlFrameSet HtmlFrames
		{
			get
			{
				if (Tree.FirstElement("frameset") == null)
					return null;
				if (FFrames == null)
					FFrames = new HtmlFrameSet(this);
				return FFrames;
			}
		}

		/// <summary>The folder relative links and frame sources are read from.</summary>
		internal string BaseDirectory { get { return FBaseDirectory; } }

		/// <summary>The box that shows the HTML text.</summary>
		public RichTextBox TextView { get { return FView; } }

		#endregion

		#region Document text

		internal HtmlTree Tree
		{
			get
			{
				if (FTree == null)
					FTree = new HtmlTree(FHtml);
				return FTree;
			}
		}

		internal string Html { get { return FHtml; } }
		internal int SelStart { get { return FView.SelectionStart; } }
		internal int SelEnd { get { return FView.SelectionStart + FView.SelectionLength; } }

		internal HtmlNode CurrentNode
		{
			get { return Tree.ElementAt(SelStart, SelEnd); }
		}

		internal void Select(int AStart, int ALength)
		{
			AStart = Math.Max(0, Math.Min(AStart, FHtml.Length));
			ALength = Math.Max(0, Math.Min(ALength, FHtml.Length - AStart));
			FView.Select(AStart, ALength);
			ViewSelectionChanged(this, EventArgs.Empty);
		}

		/// <summary>Replaces the whole text as one undoable change and selects [AStart, AStart + ALength).</summary>
		internal void Apply(string AHtml, int AStart, int ALength)
		{
			Snapshot snapshot = new Snapshot();
			snapshot.Html = FHtml;
			snapshot.Start = SelStart;
			snapshot.Length = SelEnd - SelStart;
			FUndo.Push(snapshot);
			FRedo.Clear();
			SetText(AHtml, AStart, ALength);
			Changed();
		}

		/// <summary>Given as the new selection start, keeps the selection where it was in the text around the edits.</summary>
		internal const int KeepSelection = -1;

		private static int MapPosition(List<KeyValuePair<int[], string>> AEdits, int APos)
		{
			int result = APos;
			foreach (KeyValuePair<int[], string> edit in AEdits)
			{
				if (edit.Key[1] <= APos)
					result += edit.Value.Length - (edit.Key[1] - edit.Key[0]);
				else if (edit.Key[0] < APos)
					result += edit.Key[0] + edit.Value.Length - APos;
			}
			return result;
		}

		/// <summary>Applies text replacements (start, end, new text) given in any order, as one change.</summary>
		internal void Splice(List<KeyValuePair<int[], string>> AEdits, int AStart, int ALength)
		{
			if (AStart == KeepSelection)
			{
				AStart = MapPosition(AEdits, SelStart);
				ALength = Math.Max(0, MapPosition(AEdits, SelEnd) - AStart);
			}
			AEdits.Sort(delegate (KeyValuePair<int[], string> a, KeyValuePair<int[], string> b) { return b.Key[0].CompareTo(a.Key[0]); });
			StringBuilder sb = new StringBuilder(FHtml);
			foreach (KeyValuePair<int[], string> edit in AEdits)
			{
				sb.Remove(edit.Key[0], edit.Key[1] - edit.Key[0]);
				sb.Insert(edit.Key[0], edit.Value);
			}
			Apply(sb.ToString(), AStart, ALength);
		}

		internal void Splice(int AStart, int AEnd, string AText, int ASelStart, int ASelLength)
		{
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			edits.Add(Edit(AStart, AEnd, AText));
			Splice(edits, ASelStart, ASelLength);
		}

		internal static KeyValuePair<int[], string> Edit(int AStart, int AEnd, string AText)
		{
			return new KeyValuePair<int[], string>(new int[] { AStart, AEnd }, AText);
		}

		private void SetText(string AHtml, int AStart, int ALength)
		{
			FHtml = AHtml.Replace("\r\n", "\n");
			FTree = null;
			FUpdating = true;
			try
			{
				FView.Text = FHtml;
			}
			finally
			{
				FUpdating = false;
			}
			Select(AStart, ALength);
		}

		private void Changed()
		{
			IsDirty = true;
			if (DocumentChanged != null)
				DocumentChanged(this, EventArgs.Empty);
			if (FSpellChecker.BackgroundService)
				FSpellChecker.DoWordCheckingHighlights(FSpellChecker.HighLightStyle, true);
		}

		private void ViewTextChanged(object sender, EventArgs e)
		{
			if (FUpdating || FSpellChecker.Highlighting)
				return;
			Snapshot snapshot = new Snapshot();
			snapshot.Html = FHtml;
			snapshot.Start = FLastStart;
			snapshot.Length = FLastLength;
			FUndo.Push(snapshot);
			FRedo.Clear();
			FHtml = FView.Text;
			FTree = null;
			Changed();
		}

		private void ViewSelectionChanged(object sender, EventArgs e)
		{
			if (FUpdating || FSpellChecker.Highlighting)
				return;
			FLastStart = SelStart;
			FLastLength = SelEnd - SelStart;

			HtmlNode node = CurrentNode;
			string path = node == null ? null : node.Path;
			IElement[] cells = FTableFormatter.SelectedCells();
			bool cellsChanged = CellSelectionEnabled && (cells.Length >= 2 || FLastCellCount >= 2) && cells.Length != FLastCellCount;
			FLastCellCount = cells.Length;
			if (cellsChanged && cells.Length < 2)
				FTableFormatter.RaiseCellSelectionChanged(new IElement[0]);

			HtmlNode table = node == null ? null : node.Ancestor("table");
			string tablePath = table == null ? null : table.Path;
			if (tablePath != FLastTablePath)
			{
				if (FLastTablePath != null)
					FTableFormatter.RaiseTableUnloaded();
				FLastTablePath = tablePath;
				if (table != null)
					FTableFormatter.RaiseTableLoaded((TableElement)Wrap(table));
			}

			if (path != FLastElementPath)
			{
				FLastElementPath = path;
				if (node != null)
				{
					IElement element = Wrap(node);
					if (HtmlElementChanged != null)
						HtmlElementChanged(this, new HtmlElementChangedEventArgs(element));
					ElementCollection selected = new ElementCollection();
					selected.Add(element);
					if (SelectionChanged != null)
						SelectionChanged(this, new SelectionChangedEventArgs(selected));
				}
				if (FFrames != null && node != null && node.Name == "frame")
					FFrames.Activate(node);
			}
			if (cellsChanged && cells.Length >= 2)
				FTableFormatter.RaiseCellSelectionChanged(cells);
		}

		private void ViewMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				int pos = FView.GetCharIndexFromPosition(e.Location);
				if (pos < SelStart || pos >= SelEnd)
					Select(pos, 0);
				if (ShowContextMenu != null)
					ShowContextMenu(this, new ShowContextMenuEventArgs(e.Location));
			}
			else if (HtmlMouse != null)
			{
				HtmlMouse(this, new HtmlMouseEventArgs(Selection.Element, MouseEventType.MouseClick));
			}
		}

		private void ViewDoubleClick(object sender, EventArgs e)
		{
			HtmlNode node = CurrentNode;
			Element element;
			if (node != null && FWrappers.TryGetValue(node.Path, out element))
				element.RaiseDblClick();
		}

		private void ViewKeyPress(object sender, KeyPressEventArgs e)
		{
			if (HtmlKey != null)
				HtmlKey(this, new HtmlKeyEventArgs(Selection.Element, KeyEventType.KeyPressed));
		}

		/// <summary>The element object of a node; one object per position in the tree, so events hooked on it stay.</summary>
		internal IElement Wrap(HtmlNode ANode)
		{
			if (ANode == null || ANode.Parent == null)
				return null;
			string path = ANode.Path;
			Element element;
			if (!FWrappers.TryGetValue(path, out element) || element.TagName != ANode.Name.ToUpper())
			{
				element = Element.Create(this, ANode.Name, path);
				FWrappers[path] = element;
			}
			return element;
		}

		internal HtmlNode NodeOf(IElement AElement)
		{
			Element element = AElement as Element;
			if (element == null || element.Editor != this)
				return null;
			HtmlNode node = Tree.Resolve(element.NodePath);
			return node != null && node.Name == element.TagName.ToLower() ? node : null;
		}

		internal void SetAttribute(HtmlNode ANode, string AName, string AValue)
		{
			HtmlAttr attr = ANode.GetAttr(AName);
			if ((attr == null && AValue == null) || (attr != null && AValue != null && System.Net.WebUtility.HtmlDecode(attr.Value ?? "") == AValue))
				return;
			Splice(ANode.Start, ANode.StartTagEnd, Tree.StartTagWith(ANode, AName, AValue), KeepSelection, 0);
		}

		#endregion

		#region Load and save

		public void LoadHtml(string AHtml, string ABaseUrl)
		{
			if (ReadyStateChanged != null)
				ReadyStateChanged(this, new ReadyStateChangedEventArgs("loading"));
			if (!string.IsNullOrEmpty(ABaseUrl))
				FBaseDirectory = Directory.Exists(ABaseUrl) ? ABaseUrl : Path.GetDirectoryName(ABaseUrl);
			FUndo.Clear();
			FRedo.Clear();
			FWrappers.Clear();
			FFrames = null;
			FLastElementPath = FLastTablePath = null;
			SetText(AHtml ?? "", 0, 0);
			IsDirty = false;
			if (ReadyStateChanged != null)
				ReadyStateChanged(this, new ReadyStateChangedEventArgs("complete"));
			if (Loaded != null)
				Loaded(this, new LoadEventArgs(ABaseUrl));
		}

		/// <summary>Loads a local file, given as a path or a file: URL.</summary>
		public void LoadUrl(string AUrl)
		{
			// Any AUrl that does not start with file:, http addresses included, is opened here as
			// a local file path through File.ReadAllText. Nothing is fetched over a network.
			string path = AUrl.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(AUrl).LocalPath : AUrl;
			LoadHtml(File.ReadAllText(path, Encoding), path);
		}

		/// <summary>Loads the given HTML text in place of the document.</summary>
		public void ReLoadUrl(string AHtml, bool AKeepBase)
		{
			LoadHtml(AHtml, AKeepBase ? FBaseDirectory : "");
		}

		public string GetRawHtml()
		{
			return FHtml;
		}

		public string GetFormattedHtml(HtmlFormatterOptions AOptions)
		{
			return new HtmlFormatter(Tree, AOptions).Format();
		}

		public void SaveFormattedHtml(Stream AStream, HtmlFormatterOptions AOptions)
		{
			byte[] data = Encoding.GetBytes(GetFormattedHtml(AOptions));
			AStream.Write(data, 0, data.Length);
			IsDirty = false;
		}

		/// <summary>
		/// This stub returns only Lan | Configured or Offline. The answer depends only on whether a
		/// network interface other than loopback is up, so no other connection state ever comes
		/// back.
		/// </summary>
		public InternetConnectState GetConnectionState()
		{
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
				if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					return InternetConnectState.Lan | InternetConnectState.Configured;
			return InternetConnectState.Offline;
		}

		#endregion

		#region Clipboard, undo, find

		public void Copy() { FView.Copy(); }
		public void Cut() { FView.Cut(); }

		public void Paste()
		{
			string text = Clipboard.GetText();
			if (!string.IsNullOrEmpty(text))
				Splice(SelStart, SelEnd, text, SelStart + text.Length, 0);
		}

		public void Delete()
		{
			if (SelEnd > SelStart)
				Splice(SelStart, SelEnd, "", SelStart, 0);
		}

		public void Undo()
		{
			if (FUndo.Count == 0)
				return;
			Snapshot current = new Snapshot();
			current.Html = FHtml;
			current.Start = SelStart;
			current.Length = SelEnd - SelStart;
			FRedo.Push(current);
			Snapshot s = FUndo.Pop();
			SetText(s.Html, s.Start, s.Length);
			Changed();
		}

		public void Redo()
		{
			if (FRedo.Count == 0)
				return;
			Snapshot current = new Snapshot();
			current.Html = FHtml;
			current.Start = SelStart;
			current.Length = SelEnd - SelStart;
			FUndo.Push(current);
			Snapshot s = FRedo.Pop();
			SetText(s.Html, s.Start, s.Length);
			Changed();
		}

		/// <summary>Runs an editing command by its number: 2300 copies, 2301 cuts.</summary>
		public void SendIDMCommand(int ACommand)
		{
			switch (ACommand)
			{
				case 2300: Copy(); break;
				case 2301: Cut(); break;
			}
		}

		/// <summary>Where AText occurs in the document's text (not in its markup), from AFrom on, or back from it.</summary>
		internal int IndexOfText(string AText, int AFrom, bool AMatchCase, bool AWholeWord, bool AUp)
		{
			if (string.IsNullOrEmpty(AText))
				return -1;
			StringComparison cmp = AMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int pos = AFrom;
			while (true)
			{
				if (AUp)
				{
					if (pos < 0)
						return -1;
					pos = FHtml.LastIndexOf(AText, Math.Min(pos + AText.Length - 1, FHtml.Length - 1), cmp);
				}
				else
				{
					if (pos > FHtml.Length)
						return -1;
					pos = FHtml.IndexOf(AText, pos, cmp);
				}
				if (pos < 0)
					return -1;
				int end = pos + AText.Length;
				bool ok = !AWholeWord || ((pos == 0 || !char.IsLetterOrDigit(FHtml[pos - 1]))
					&& (end == FHtml.Length || !char.IsLetterOrDigit(FHtml[end])));
				for (int i = pos; ok && i < end; i++)
					ok = !Tree.IsMarkup(i);
				if (ok)
					return pos;
				pos = AUp ? pos - 1 : pos + 1;
			}
		}

		/// <summary>Selects the next occurrence of AText in the document's text.</summary>
		public bool Find(string AText, bool AMatchCase, bool AWholeWord, bool AUp)
		{
			int pos = IndexOfText(AText, AUp ? SelStart - AText.Length : SelEnd, AMatchCase, AWholeWord, AUp);
			if (pos < 0)
				return false;
			Select(pos, AText.Length);
			return true;
		}

		/// <summary>Replaces every occurrence of AText in the document's text; returns how many.</summary>
		public int Replace(string AText, string ANewText, bool AMatchCase, bool AWholeWord, bool AUp)
		{
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			int pos = IndexOfText(AText, 0, AMatchCase, AWholeWord, false);
			while (pos >= 0)
			{
				edits.Add(Edit(pos, pos + AText.Length, ANewText));
				pos = IndexOfText(AText, pos + AText.Length, AMatchCase, AWholeWord, false);
			}
			if (edits.Count > 0)
				Splice(edits, KeepSelection, 0);
			return edits.Count;
		}

		#endregion

		#region Printing

		/// <summary>The text of some HTML without its markup, as printed.</summary>
		private static string PlainText(string AHtml)
		{
			HtmlTree tree = new HtmlTree(AHtml);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < AHtml.Length; i++)
				if (!tree.IsMarkup(i))
					sb.Append(AHtml[i]);
			return System.Net.WebUtility.HtmlDecode(sb.ToString());
		}

		/// <summary>Draws one page of the document's text from line ALine on; returns the first line not drawn.</summary>
		private int DrawPage(Graphics AGraphics, Rectangle AMargins, string AHeader, string[] ALines, int ALine)
		{
			using (Font font = new Font(FontFamily.GenericSansSerif, 10))
			{
				float y = AMargins.Top;
				if (!string.IsNullOrEmpty(AHeader))
				{
					AGraphics.DrawString(AHeader, font, Brushes.Black, AMargins.Left, y);
					y += 2 * font.GetHeight(AGraphics);
				}
				int first = ALine;
				while (ALine < ALines.Length && (ALine == first || y + font.GetHeight(AGraphics) <= AMargins.Bottom))
				{
					SizeF size = AGraphics.MeasureString(ALines[ALine], font, AMargins.Width);
					AGraphics.DrawString(ALines[ALine], font, Brushes.Black, new RectangleF(AMargins.Left, y, AMargins.Width, size.Height));
					y += Math.Max(size.Height, font.GetHeight(AGraphics));
					ALine++;
				}
			}
			return ALine;
		}

		private string[] PrintLines()
		{
			return PlainText(FHtml).Split('\n');
		}

		private static string TemplateHeader(string ATemplate)
		{
			return ATemplate != null && File.Exists(ATemplate) ? PlainText(File.ReadAllText(ATemplate)).Trim() : null;
		}

		public void PrintImmediately()
		{
			PrintDocument doc = new PrintDocument();
			doc.DefaultPageSettings = FPageSettings;
			string[] lines = PrintLines();
			int line = 0;
			doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
			{
				line = DrawPage(e.Graphics, e.MarginBounds, null, lines, line);
				e.HasMorePages = line < lines.Length;
			};
			doc.Print();
		}

		public void PrintWithPreview()
		{
			PrintWithPreview(null);
		}

		/// <summary>
		/// Shows the pages as they would print (A4 or the page setup's paper, at 100 dpi) in a
		/// preview window; a template file's text heads each page. The pages are drawn here, as the
		/// platform's print preview needs an installed printer.
		/// </summary>
		public void PrintWithPreview(string ATemplate)
		{
			string header = TemplateHeader(ATemplate);
			Size size = new Size(827, 1169);
			try
			{
				PaperSize paper = FPageSettings.PaperSize;
				if (paper.Width > 0 && paper.Height > 0)
					size = new Size(paper.Width, paper.Height);
			}
			catch (InvalidPrinterException)
			{
				// No printer: the pages are A4.
			}
			Rectangle margins = new Rectangle(100, 100, size.Width - 200, size.Height - 200);
			string[] lines = PrintLines();
			using (Form preview = new Form())
			{
				FlowLayoutPanel pages = new FlowLayoutPanel();
				pages.Dock = DockStyle.Fill;
				pages.AutoScroll = true;
				pages.BackColor = SystemColors.AppWorkspace;
				int line = 0;
				do
				{
					Bitmap page = new Bitmap(size.Width, size.Height);
					using (Graphics g = Graphics.FromImage(page))
					{
						g.Clear(Color.White);
						line = DrawPage(g, margins, header, lines, line);
					}
					PictureBox box = new PictureBox();
					box.Image = page;
					box.Size = new Size(size.Width / 2, size.Height / 2);
					box.SizeMode = PictureBoxSizeMode.Zoom;
					pages.Controls.Add(box);
				}
				while (line < lines.Length);
				preview.Controls.Add(pages);
				preview.Text = string.IsNullOrEmpty(header) ? "Print preview" : "Print preview - " + header;
				preview.ClientSize = new Size(size.Width / 2 + 40, 640);
				preview.StartPosition = FormStartPosition.CenterParent;
				preview.ShowDialog(FindForm());
				foreach (PictureBox box in pages.Controls)
					box.Image.Dispose();
			}
		}

		public void PrintPageSetup()
		{
			using (PageSetupDialog dialog = new PageSetupDialog())
			{
				dialog.PageSettings = FPageSettings;
				dialog.ShowDialog(FindForm());
			}
		}

		#endregion
	}
}
