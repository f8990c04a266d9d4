/*
 * Declares EIdSocksUnknownError beneath EIdSocksError and the reference class hl, whose single
 * instance is kept in aza. Building that instance records the exception's type handle and the
 * parent link EIdSocksError.hf.ayu. Right after, the static constructor runs
 * EIdSocksUnknownError's own type initializer. The Create overrides construct the exception and
 * return it as object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksUnknownError : EIdSocksError
	{
		public EIdSocksUnknownError(string AMsg) : base(AMsg) { }
		public EIdSocksUnknownError() { }
		public EIdSocksUnknownError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hl : EIdSocksError.hf
		{
			/// <summary>
			/// Null until hl's static constructor runs, which happens before the first access to
			/// this field.
			/// </summary>
			public static hl aza;
			
			public  hl() : base()
			{
				// Identifies EIdSocksUnknownError as the class this reference object creates.
				FInstanceTypeHandle = typeof(EIdSocksUnknownError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hl()
			{
				aza = new EIdSocksUnknownError.hl();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksUnknownError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksUnknownError(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Uses the parameterless constructor, so this path supplies no message.
			/// </summary>
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksUnknownError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksUnknownError(message, innerException);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
		}
		
	}
	
}
