/*
 * Adds a Display attribute to the iterator wrapper and keeps it on the same element through the
 * inherited FElem. The value is written as the enum name and read back case-insensitively. Missing
 * or unknown text falls back to Bullets.
 */
using System;

using Comzept.Genesis.NetRix.WebEditing.Elements;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public class IWSIterator2 : IWSIterator
	{
		public IWSIterator2(Comzept.Genesis.NetRix.WebEditing.Elements.IElement Elem) : base(Elem)
		{
		}
		
		private IWSIteratorDisplay IWSIteratorDisplayFromString(string s)
		{
			if (s == null)
				s = String.Empty;
		
			switch (s.ToLower())
			{
				case "bullets": 
					return IWSIteratorDisplay.Bullets;
				case "numbers": 
					return IWSIteratorDisplay.Numbers;
				case "commaseparated": 
					return IWSIteratorDisplay.CommaSeparated;
				case "table": 
					return IWSIteratorDisplay.Table;
				default: 
					return IWSIteratorDisplay.Bullets;
			}
		}

		/// <summary>
		/// The switch has only a default branch, so every value is written by its enum name, for
		/// example CommaSeparated as "CommaSeparated".
		/// </summary>
		private string FStr_IWSIteratorDisplay(IWSIteratorDisplay d)
		{
			switch (d)
			{
				default: 
					return d.ToString();
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(IWSIteratorDisplay.Bullets)]
		public IWSIteratorDisplay Display
		{
			get
			{ 
				return IWSIteratorDisplayFromString(((System.String)FElem.GetAttribute("Display")));
			}

			set
			{ 
				FElem.SetAttribute("Display", FStr_IWSIteratorDisplay(value));
			}
		}
	}
}
