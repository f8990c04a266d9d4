/*
 * An attribute for structs and enums that records a System.Type given at construction and exposes
 * it read-only through ElementType. A nested MetaClass singleton holds the attribute's type handle
 * and creates instances from a type argument.
 */
using System;
using Elrevia.Delphi.Units;
namespace Elrevia.Delphi
{
	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Struct|AttributeTargets.Enum)]
	public class TSetElementTypeAttribute : Attribute
	{
		/// <summary>
		/// Set only by the constructor and never changed later; a null argument is stored as given.
		/// </summary>
		global::System.Type FElementType;
		public TSetElementTypeAttribute(global::System.Type AElementType)
		{
			FElementType = AElementType;
		}
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Type ElementType
		{
			get
			{
				global::System.Type Result;
				Result = FElementType;
				return Result;
			}
		}
		static TSetElementTypeAttribute()
		{
			// Runs the Elrevia.Delphi.Units.System class constructor first, so that unit is
			// initialized before this attribute is used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#region Run-Time Type Information
		[CLSCompliant(false),global::System.Runtime.InteropServices.ComVisible(false)]
		public class MetaClass : TClass
		{
			public static MetaClass Instance = new MetaClass();
			/// <summary>
			/// The base TClass field links this metaclass to TSetElementTypeAttribute.
			/// </summary>
			public MetaClass() : base() { FInstanceTypeHandle = typeof(TSetElementTypeAttribute).TypeHandle; }
			public virtual object Create(global::System.Type AElementType)
			{
				object Result;
				Result = new TSetElementTypeAttribute(AElementType);
				return Result;
			}
			static MetaClass()
			{
				// Makes sure the attribute's own static setup has run before Create builds an
				// instance.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSetElementTypeAttribute).TypeHandle);
			}
		}
		#endregion
	}
}
