// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): the table commands. They
// work on the table cell that holds the caret and change the table's HTML.
using System;
using System.Collections.Generic;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing.Elements;

namespace Comzept.Genesis.NetRix
{
	public class TableFormatter : EditorCommands
	{
		private const string EmptyCell = "<td>&nbsp;</td>";

		public event TableEventHandler TableLoaded;
		public event TableEventHandler TableUnloaded;
		public event TableCellSelectionEventHandler CellSelectionChanged;
		public event TableCellSelectionEventHandler CellsMerged;

		internal TableFormatter(HtmlEditor AEditor) : base(AEditor) { }

		internal void RaiseTableLoaded(TableElement ATable)
		{
			if (TableLoaded != null)
				TableLoaded(new TableEventArgs(ATable));
		}

		internal void RaiseTableUnloaded()
		{
			if (TableUnloaded != null)
				TableUnloaded(new TableEventArgs(null));
		}

		internal void RaiseCellSelectionChanged(IElement[] ACells)
		{
			if (CellSelectionChanged != null)
				CellSelectionChanged(this, new TableCellSelectionEventArgs(ACells));
		}

		#region Table structure

		private HtmlNode Cell
		{
			get { return Enclosing("td", "th"); }
		}

		private static List<HtmlNode> Rows(HtmlNode ATable)
		{
			List<HtmlNode> rows = new List<HtmlNode>();
			foreach (HtmlNode n in ATable.Descendants())
				if (n.Name == "tr" && n.Ancestor("table") == ATable)
					rows.Add(n);
			return rows;
		}

		private static List<HtmlNode> Cells(HtmlNode ARow)
		{
			List<HtmlNode> cells = new List<HtmlNode>();
			foreach (HtmlNode n in ARow.Children)
				if (n.Name == "td" || n.Name == "th")
					cells.Add(n);
			return cells;
		}

		private static int Span(HtmlNode ACell, string AName)
		{
			HtmlAttr attr = ACell.GetAttr(AName);
			int value;
			return attr != null && int.TryParse(attr.Value, out value) && value > 1 ? value : 1;
		}

		/// <summary>The cell at the same place in the row AOffset rows away, or null.</summary>
		private HtmlNode Neighbour(HtmlNode ACell, int AOffset)
		{
			HtmlNode table = ACell.Ancestor("table");
			List<HtmlNode> rows = Rows(table);
			int r = rows.IndexOf(ACell.Parent) + AOffset;
			if (r < 0 || r >= rows.Count || rows.IndexOf(ACell.Parent) < 0)
				return null;
			List<HtmlNode> cells = Cells(rows[r]);
			int c = Cells(ACell.Parent).IndexOf(ACell);
			return c < cells.Count ? cells[c] : null;
		}

		private HtmlNode Sibling(HtmlNode ACell, int AOffset)
		{
			List<HtmlNode> cells = Cells(ACell.Parent);
			int c = cells.IndexOf(ACell) + AOffset;
			return c >= 0 && c < cells.Count ? cells[c] : null;
		}

		private string CellEnd(HtmlNode ACell)
		{
			return "</" + ACell.Name + ">";
		}

		/// <summary>The cells the selection runs over, when it spans more than one cell of a row.</summary>
		internal IElement[] SelectedCells()
		{
			List<IElement> list = new List<IElement>();
			if (Editor.SelEnd > Editor.SelStart)
			{
				HtmlNode first = Editor.Tree.ElementAt(Editor.SelStart, Editor.SelStart + 1);
				first = first == null ? null : first.Ancestor("td", "th");
				if (first != null && first.Parent.Name == "tr")
					foreach (HtmlNode cell in Cells(first.Parent))
						if (cell.End > Editor.SelStart && cell.Start < Editor.SelEnd)
							list.Add(Editor.Wrap(cell));
			}
			return list.Count >= 2 ? list.ToArray() : new IElement[0];
		}

		private void PutCaretIn(string APath)
		{
			HtmlNode node = Editor.Tree.Resolve(APath);
			if (node != null)
				Editor.Select(node.StartTagEnd, 0);
		}

		#endregion

		public IElement CurrentCell
		{
			get { return Editor.Wrap(Cell); }
		}

		public bool CanMergeLeft { get { HtmlNode c = Cell; return c != null && Sibling(c, -1) != null; } }
		public bool CanMergeRight { get { HtmlNode c = Cell; return c != null && Sibling(c, 1) != null; } }
		public bool CanMergeUp { get { HtmlNode c = Cell; return c != null && Neighbour(c, -1) != null; } }
		public bool CanMergeDown { get { HtmlNode c = Cell; return c != null && Neighbour(c, Span(c, "rowspan")) != null; } }
		public bool CanSplitHorizontal { get { HtmlNode c = Cell; return c != null && Span(c, "rowspan") > 1; } }
		public bool CanSplitVertical { get { HtmlNode c = Cell; return c != null && Span(c, "colspan") > 1; } }
		public bool CanDeleteTableRow { get { return Cell != null; } }

		/// <summary>Joins ASecond into AFirst: spans add up, contents follow each other.</summary>
		private void Merge(HtmlNode AFirst, HtmlNode ASecond, string ASpan)
		{
			if (AFirst == null || ASecond == null)
				return;
			HtmlTree tree = Editor.Tree;
			string path = AFirst.Path;
			string tag = tree.StartTagWith(AFirst, ASpan, (Span(AFirst, ASpan) + Span(ASecond, ASpan)).ToString());
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			if (ASecond.Start >= AFirst.End && AFirst.Parent == ASecond.Parent)
			{
				edits.Add(HtmlEditor.Edit(AFirst.Start, ASecond.End, tag + tree.Inner(AFirst) + tree.Inner(ASecond) + CellEnd(AFirst)));
			}
			else
			{
				edits.Add(HtmlEditor.Edit(AFirst.Start, AFirst.End, tag + tree.Inner(AFirst) + tree.Inner(ASecond) + CellEnd(AFirst)));
				edits.Add(HtmlEditor.Edit(ASecond.Start, ASecond.End, ""));
			}
			Editor.Splice(edits, Editor.SelStart, 0);
			PutCaretIn(path);
		}

		public void MergeLeft() { HtmlNode c = Cell; if (c != null) Merge(Sibling(c, -1), c, "colspan"); }
		public void MergeRight() { HtmlNode c = Cell; if (c != null) Merge(c, Sibling(c, 1), "colspan"); }
		public void MergeUp() { HtmlNode c = Cell; if (c != null) Merge(Neighbour(c, -1), c, "rowspan"); }
		public void MergeDown() { HtmlNode c = Cell; if (c != null) Merge(c, Neighbour(c, Span(c, "rowspan")), "rowspan"); }

		/// <summary>Joins the selected cells of a row into the first of them.</summary>
		public void MergeCells()
		{
			IElement[] cells = SelectedCells();
			if (cells.Length < 2)
				return;
			HtmlTree tree = Editor.Tree;
			HtmlNode first = Editor.NodeOf(cells[0]);
			HtmlNode last = Editor.NodeOf(cells[cells.Length - 1]);
			int span = 0;
			string content = "";
			foreach (IElement e in cells)
			{
				HtmlNode n = Editor.NodeOf(e);
				span += Span(n, "colspan");
				content += tree.Inner(n);
			}
			string path = first.Path;
			Editor.Splice(first.Start, last.End, tree.StartTagWith(first, "colspan", span.ToString()) + content + CellEnd(first), first.Start, 0);
			PutCaretIn(path);
			if (CellsMerged != null)
				CellsMerged(this, new TableCellSelectionEventArgs(new IElement[] { CurrentCell }));
		}

		public void SplitVertical()
		{
			HtmlNode c = Cell;
			if (c == null || Span(c, "colspan") < 2)
				return;
			int span = Span(c, "colspan") - 1;
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			edits.Add(HtmlEditor.Edit(c.Start, c.StartTagEnd, Editor.Tree.StartTagWith(c, "colspan", span > 1 ? span.ToString() : null)));
			edits.Add(HtmlEditor.Edit(c.End, c.End, EmptyCell));
			Editor.Splice(edits, c.Start, 0);
			PutCaretIn(c.Path);
		}

		public void SplitHorizontal()
		{
			HtmlNode c = Cell;
			if (c == null || Span(c, "rowspan") < 2)
				return;
			int span = Span(c, "rowspan") - 1;
			List<HtmlNode> rows = Rows(c.Ancestor("table"));
			int r = rows.IndexOf(c.Parent) + span;
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			edits.Add(HtmlEditor.Edit(c.Start, c.StartTagEnd, Editor.Tree.StartTagWith(c, "rowspan", span > 1 ? span.ToString() : null)));
			if (r < rows.Count)
			{
				List<HtmlNode> cells = Cells(rows[r]);
				int index = Math.Min(Cells(c.Parent).IndexOf(c), cells.Count);
				int at = index < cells.Count ? cells[index].Start : rows[r].EndTagStart;
				edits.Add(HtmlEditor.Edit(at, at, EmptyCell));
			}
			Editor.Splice(edits, c.Start, 0);
			PutCaretIn(c.Path);
		}

		/// <summary>Adds an empty row below the caret's row, with as many cells.</summary>
		public void InsertTableRow()
		{
			HtmlNode c = Cell;
			if (c == null)
				return;
			HtmlNode row = c.Parent;
			string cells = "";
			foreach (HtmlNode cell in Cells(row))
				cells += Span(cell, "colspan") > 1 ? "<td colspan=\"" + Span(cell, "colspan") + "\">&nbsp;</td>" : EmptyCell;
			Editor.Splice(row.End, row.End, "<tr>" + cells + "</tr>", row.End + 4 + 4, 0);
		}

		/// <summary>Adds an empty cell to every row, right of the caret's column.</summary>
		public void InsertTableColumn()
		{
			HtmlNode c = Cell;
			if (c == null)
				return;
			int index = Cells(c.Parent).IndexOf(c);
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			foreach (HtmlNode row in Rows(c.Ancestor("table")))
			{
				List<HtmlNode> cells = Cells(row);
				int at = index < cells.Count ? cells[index].End : row.EndTagStart;
				edits.Add(HtmlEditor.Edit(at, at, EmptyCell));
			}
			string path = c.Path;
			Editor.Splice(edits, c.StartTagEnd, 0);
			PutCaretIn(path);
		}

		public void DeleteTableRow()
		{
			HtmlNode c = Cell;
			if (c != null)
				Editor.Splice(c.Parent.Start, c.Parent.End, "", c.Parent.Start, 0);
		}

		public void DeleteTableColumn()
		{
			HtmlNode c = Cell;
			if (c == null)
				return;
			int index = Cells(c.Parent).IndexOf(c);
			List<KeyValuePair<int[], string>> edits = new List<KeyValuePair<int[], string>>();
			foreach (HtmlNode row in Rows(c.Ancestor("table")))
			{
				List<HtmlNode> cells = Cells(row);
				if (index < cells.Count)
					edits.Add(HtmlEditor.Edit(cells[index].Start, cells[index].End, ""));
			}
			Editor.Splice(edits, c.Parent.StartTagEnd, 0);
		}

		public void InsertCell()
		{
			HtmlNode c = Cell;
			if (c != null)
				Editor.Splice(c.End, c.End, EmptyCell, c.End + 4, 0);
		}

		public void DeleteCell()
		{
			HtmlNode c = Cell;
			if (c != null)
				Editor.Splice(c.Start, c.End, "", c.Start, 0);
		}

		/// <summary>The table's caption; one is added first when the table has none.</summary>
		public CaptionElement AddCaption()
		{
			HtmlNode c = Editor.CurrentNode;
			HtmlNode table = c == null ? null : c.Ancestor("table");
			if (table == null)
				return null;
			foreach (HtmlNode child in table.Children)
				if (child.Name == "caption")
					return (CaptionElement)Editor.Wrap(child);
			string path = table.Path;
			Editor.Splice(table.StartTagEnd, table.StartTagEnd, "<caption></caption>", table.StartTagEnd + 9, 0);
			return (CaptionElement)Editor.Wrap(Editor.Tree.Resolve(path + "/caption[1]"));
		}

		public void RemoveCaption()
		{
			HtmlNode c = Editor.CurrentNode;
			HtmlNode table = c == null ? null : c.Ancestor("table");
			if (table == null)
				return;
			foreach (HtmlNode child in table.Children)
				if (child.Name == "caption")
				{
					Editor.Splice(child.Start, child.End, "", table.StartTagEnd, 0);
					return;
				}
		}
	}
}
