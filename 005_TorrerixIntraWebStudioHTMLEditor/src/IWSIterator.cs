/*
 * Exposes the attributes of one editor element as typed properties that a property grid can show.
 * No values are cached. Every getter reads the element's attribute and converts it with a private
 * helper, and every setter writes the value back as text. The constructor must supply the element
 * before any property is used. Missing attributes fall back to Documents, false or 0, which match
 * the declared defaults.
 */
using System;

using Comzept.Genesis.NetRix.WebEditing.Elements;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	public class IWSIterator
	{
		/// <summary>
		/// The element behind every property. It is protected so IWSIterator2 reads and writes the
		/// same element.
		/// </summary>
		protected Comzept.Genesis.NetRix.WebEditing.Elements.IElement FElem;
		
		/// <summary>
		/// Only a case-insensitive "true" gives true. Null, empty or any other text, such as "yes",
		/// gives false. The setters write "True" or "False", which this reads back correctly.
		/// </summary>
		private bool BoolFromString(string s)
		{
			if (s == null) {
				return false;
			} else {
				return (s.ToLower() == "true");
			}
		}
		
		private IWSIteratorType IWSIteratorTypeFromString(string s)
		{
			if (s == null)
				s = String.Empty;
		
			switch (s.ToLower())
			{
				case "documents": 
					return IWSIteratorType.Documents;
				case "files": 
					return IWSIteratorType.Files;
				case "subdirs": 
					return IWSIteratorType.SubDirs;
				case "search": 
					return IWSIteratorType.Search;
				// "toc" maps to Documents because FStr_IWSIteratorType writes Documents as "TOC".
				// Unknown or missing values also become Documents.
				case "toc": 
					return IWSIteratorType.Documents;
				default: 
					return IWSIteratorType.Documents;
			}
		}

		/// <summary>
		/// Documents is stored as "TOC". Other values are stored by enum name, for example Files as
		/// "Files", and the reader matches them case-insensitively.
		/// </summary>
		private string FStr_IWSIteratorType(IWSIteratorType t)
		{
			if (t == Torrerix.IntraWeb.Studio.HTMLEditor.IWSIteratorType.Documents)
				return "TOC";
			else
				return t.ToString();
		}
		
		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(IWSIteratorType.Documents)]
		public IWSIteratorType Type
		{
			get
			{ 
				// The attribute value is cast to string, so an attribute holding a non-string
				// object throws InvalidCastException here.
				return IWSIteratorTypeFromString(((System.String)FElem.GetAttribute("Type")));
			}

			set
			{ 
				FElem.SetAttribute("Type", FStr_IWSIteratorType(value));
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string Name
		{
			get
			{
				return ((System.String)FElem.GetAttribute("Name"));
			}

			set
			{
				FElem.SetAttribute("Name", value);
			}
		}

		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.Category("Advanced")]
		public string RegEx
		{
			get
			{
				return ((System.String)FElem.GetAttribute("RegEx"));
			}

			set
			{
				FElem.SetAttribute("RegEx", value);
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool IncludeSubDirs
		{
			get
			{ 
				return BoolFromString(((System.String)FElem.GetAttribute("IncludeSubDirs")));
			}

			set
			{
				// bool.ToString writes "True" or "False", and BoolFromString accepts both because
				// it compares in lower case.
				FElem.SetAttribute("IncludeSubDirs", value.ToString());
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool IncludeSelf
		{
			get
			{ 
				return BoolFromString(((System.String)FElem.GetAttribute("IncludeSelf")));
			}

			set
			{
				FElem.SetAttribute("IncludeSelf", value.ToString());
			}
		}

		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.Category("Iterator")]
		public string BaseDir
		{
			get
			{
				return ((System.String)FElem.GetAttribute("BaseDir"));
			}

			set
			{
				FElem.SetAttribute("BaseDir", value);
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string FileName
		{
			get
			{
				return ((System.String)FElem.GetAttribute("FileName"));
			}

			set
			{
				FElem.SetAttribute("FileName", value);
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool Reverse
		{
			get
			{ 
				return BoolFromString(((System.String)FElem.GetAttribute("Reverse")));
			}

			set
			{
				FElem.SetAttribute("Reverse", value.ToString());
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool Random
		{
			get
			{ 
				return BoolFromString(((System.String)FElem.GetAttribute("Random")));
			}

			set
			{
				FElem.SetAttribute("Random", value.ToString());
			}
		}

		/// <summary>
		/// Null or empty gives 0, matching DefaultValue(0). Other text goes to int.Parse, which
		/// throws FormatException on text such as "ten" and OverflowException past the int range.
		/// </summary>
		private int IntFromStr(string s)
		{
			if (s == "" || s == null) {
				return 0;
			} else {
				return int.Parse(s);
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public int MaxItems
		{
			get
			{ 
				return IntFromStr(((System.String)FElem.GetAttribute("MaxItems")));
			}

			set
			{
				// Writes 0 as "0" rather than clearing the attribute. Either way it reads back as
				// 0.
				FElem.SetAttribute("MaxItems", value.ToString());
			}
		}

		[System.ComponentModel.Category("Iterator")]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public int ItemsPerPage
		{
			get
			{ 
				return IntFromStr(((System.String)FElem.GetAttribute("ItemsPerPage")));
			}
		
			set
			{
				FElem.SetAttribute("ItemsPerPage", value.ToString());
			}
		}
		
		/// <summary>
		/// The element is stored without a null check, so a null element makes every later property
		/// access throw NullReferenceException.
		/// </summary>
		public IWSIterator(Comzept.Genesis.NetRix.WebEditing.Elements.IElement Elem)
		{
			FElem = Elem;
		}
	}
}
