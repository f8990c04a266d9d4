// Stand-in for Comzept.Genesis.NetRix (an HTML editing control no registry serves): enums, event arguments,
// delegates and small value types that the HTML editor calls, written from those callers.
using System;
using System.Drawing;
using System.Xml;

namespace Comzept.Genesis.NetRix
{
	public enum HtmlFormat { Normal, P, Pre, Blockquote, Address, Div, H1, H2, H3, H4, H5, H6, Li }

	public enum Alignment { Left, Center, Right }

	public enum BlockDefaultType { DefaultIsParagraph, DefaultIsBreak }

	[Flags]
	public enum InternetConnectState
	{
		Modem = 1,
		Lan = 2,
		Proxy = 4,
		Offline = 32,
		Configured = 64
	}

	public enum UnitType { Pixel, Point, Pica, Inch, Mm, Cm, Percentage, Named }

	/// <summary>A font size: a named HTML size 1 (XXSmall) to 7 (XXLarge), or a CSS length.</summary>
	public struct FontUnit
	{
		private UnitType FType;
		private double FValue;

		public FontUnit(double AValue, UnitType AType)
		{
			FValue = AValue;
			FType = AType;
		}

		public UnitType Type { get { return FType; } }
		public double Value { get { return FValue; } }

		public static FontUnit XXSmall { get { return new FontUnit(1, UnitType.Named); } }
		public static FontUnit XSmall { get { return new FontUnit(2, UnitType.Named); } }
		public static FontUnit Small { get { return new FontUnit(3, UnitType.Named); } }
		public static FontUnit Medium { get { return new FontUnit(4, UnitType.Named); } }
		public static FontUnit Large { get { return new FontUnit(5, UnitType.Named); } }
		public static FontUnit XLarge { get { return new FontUnit(6, UnitType.Named); } }
		public static FontUnit XXLarge { get { return new FontUnit(7, UnitType.Named); } }

		/// <summary>A named size moves by steps within 1..7; a length moves by units.</summary>
		public static FontUnit operator +(FontUnit AUnit, int ASteps)
		{
			double value = AUnit.FValue + ASteps;
			if (AUnit.FType == UnitType.Named)
				value = Math.Max(1, Math.Min(7, value));
			return new FontUnit(value, AUnit.FType);
		}

		public static FontUnit operator -(FontUnit AUnit, int ASteps)
		{
			return AUnit + (-ASteps);
		}

		/// <summary>Reads a font size attribute ("1".."7", "+1", "12px", "10pt", "50%").</summary>
		public static FontUnit Parse(string AText)
		{
			if (string.IsNullOrEmpty(AText))
				return Medium;
			AText = AText.Trim().ToLower();
			string[] units = { "px", "pt", "pc", "in", "mm", "cm", "%" };
			UnitType[] types = { UnitType.Pixel, UnitType.Point, UnitType.Pica, UnitType.Inch, UnitType.Mm, UnitType.Cm, UnitType.Percentage };
			for (int i = 0; i < units.Length; i++)
				if (AText.EndsWith(units[i]))
					return new FontUnit(double.Parse(AText.Substring(0, AText.Length - units[i].Length), System.Globalization.CultureInfo.InvariantCulture), types[i]);
			double value;
			if (!double.TryParse(AText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
				return Medium;
			if (AText.StartsWith("+") || AText.StartsWith("-"))
				value = 3 + value;
			return new FontUnit(value, UnitType.Named);
		}

		public override string ToString()
		{
			string value = FValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
			switch (FType)
			{
				case UnitType.Pixel: return value + "px";
				case UnitType.Point: return value + "pt";
				case UnitType.Pica: return value + "pc";
				case UnitType.Inch: return value + "in";
				case UnitType.Mm: return value + "mm";
				case UnitType.Cm: return value + "cm";
				case UnitType.Percentage: return value + "%";
				default: return value;
			}
		}
	}

	/// <summary>How misspelt words are marked.</summary>
	public class HighLightStyle
	{
		public Color Color = Color.Red;
	}

	public delegate bool WordCheckerHandler(object sender, NetSpell.SpellChecker.SpellingEventArgs e);
	public delegate bool WordCheckerStopHandler();
}

namespace Comzept.Genesis.NetRix.Events
{
	using Comzept.Genesis.NetRix.WebEditing.Elements;

	public enum MouseEventType { MouseClick, MouseDblClick }
	public enum KeyEventType { KeyPressed, KeyDown }

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(ElementCollection AElements) { SelectedElements = AElements; }
		public ElementCollection SelectedElements { get; private set; }
	}

	public class HtmlElementChangedEventArgs : EventArgs
	{
		public HtmlElementChangedEventArgs(IElement AElement) { CurrentElement = AElement; }
		public IElement CurrentElement { get; private set; }
	}

	public class ShowContextMenuEventArgs : EventArgs
	{
		public ShowContextMenuEventArgs(Point ALocation) { Location = ALocation; }
		public Point Location { get; private set; }
	}

	public class HtmlMouseEventArgs : EventArgs
	{
		public HtmlMouseEventArgs(IElement AElement, MouseEventType AType) { ElementUnderPointer = AElement; EventType = AType; }
		public IElement ElementUnderPointer { get; private set; }
		public MouseEventType EventType { get; private set; }
	}

	public class HtmlKeyEventArgs : EventArgs
	{
		public HtmlKeyEventArgs(IElement AElement, KeyEventType AType) { ElementUnderPointer = AElement; EventType = AType; }
		public IElement ElementUnderPointer { get; private set; }
		public KeyEventType EventType { get; private set; }
	}

	public class ReadyStateChangedEventArgs : EventArgs
	{
		public ReadyStateChangedEventArgs(string AState) { ReadyState = AState; }
		public string ReadyState { get; private set; }
	}

	public class LoadEventArgs : EventArgs
	{
		public LoadEventArgs(string AUrl) { Url = AUrl; }
		public string Url { get; private set; }
	}

	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(IElement AElement) { SrcElement = AElement; }
		public IElement SrcElement { get; private set; }
	}

	public class FrameEventArgs : EventArgs
	{
		public FrameEventArgs(string AFrameName) { FrameName = AFrameName; }
		public string FrameName { get; private set; }
	}

	public class TableEventArgs : EventArgs
	{
		public TableEventArgs(TableElement ATable) { TableElement = ATable; }
		public TableElement TableElement { get; private set; }
	}

	public class TableCellSelectionEventArgs : EventArgs
	{
		public TableCellSelectionEventArgs(IElement[] ACells) { TableCellCollection = ACells; }
		public IElement[] TableCellCollection { get; private set; }
		public int CellCount { get { return TableCellCollection.Length; } }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
	public delegate void HtmlElementChangedEventHandler(object sender, HtmlElementChangedEventArgs e);
	public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);
	public delegate void HtmlMouseEventHandler(object sender, HtmlMouseEventArgs e);
	public delegate void HtmlKeyEventHandler(object sender, HtmlKeyEventArgs e);
	public delegate void ReadyStateChangedEventHandler(object sender, ReadyStateChangedEventArgs e);
	public delegate void LoadEventHandler(object sender, LoadEventArgs e);
	public delegate void DocumentEvent(DocumentEventArgs e);
	public delegate void FrameActivatedHandler(FrameEventArgs e);
	public delegate void TableEventHandler(TableEventArgs e);
	public delegate void TableCellSelectionEventHandler(object sender, TableCellSelectionEventArgs e);
}

namespace Comzept.Genesis.NetRix.WebEditing.Glyphs
{
	public enum HtmlGlyphsKind { AllTags, ScriptTags, StyleTags, CommentTags, AreaTags, UnknownTags }
}

namespace Comzept.Genesis.NetRix.WebEditing.Exceptions
{
	public class SelectionNotPossibleException : Exception
	{
		public SelectionNotPossibleException(string AMessage) : base(AMessage) { }
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.Formatting
{
	public enum HtmlFormatterCase { PreserveCase, LowerCase, UpperCase }

	/// <summary>How the formatted HTML is written: indent character and size, line length, case of names.</summary>
	public class HtmlFormatterOptions
	{
		public HtmlFormatterOptions(char AIndentChar, int AIndentSize, int AMaxLineLength,
			HtmlFormatterCase AElementCasing, HtmlFormatterCase AAttributeCasing, bool AMakeXhtml)
		{
			IndentChar = AIndentChar;
			IndentSize = AIndentSize;
			MaxLineLength = AMaxLineLength;
			ElementCasing = AElementCasing;
			AttributeCasing = AAttributeCasing;
			MakeXhtml = AMakeXhtml;
		}

		public char IndentChar { get; private set; }
		public int IndentSize { get; private set; }
		public int MaxLineLength { get; private set; }
		public HtmlFormatterCase ElementCasing { get; private set; }
		public HtmlFormatterCase AttributeCasing { get; private set; }
		public bool MakeXhtml { get; private set; }
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.Behaviors
{
	public enum HtmlZOrder { BelowContent, AboveContent }

	/// <summary>A drawing behaviour attached to a frame; kept with the frame (there is no rendered view to draw on).</summary>
	public class BaseBehavior
	{
		public HtmlZOrder HtmlZOrderFlag { get; set; }

		public virtual void Draw(int leftBounds, int topBounds, int rightBounds, int bottomBounds, IntPtr hdc)
		{
		}

		public virtual string Name
		{
			get { return GetType().Name; }
		}
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.Behaviors.HelpLine
{
	public class HelpLine
	{
		public bool SnapElements { get; set; }
		public bool SnapEnabled { get; set; }
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner
{
	public class TableDesignerProperties
	{
		public bool WithCellSelection { get; set; }
		public Color CellSelectionColor { get; set; }
		public Color CellSelectionBorderColor { get; set; }
		public bool SliderAddMode { get; set; }
		public bool SliderActivated { get; set; }
		public bool ProcessTABKey { get; set; }
	}
}
