/*
 * Declares the EIdSocksAuthMethodError exception under EIdSocksError and its nested reference
 * class hg, with the one hg instance stored in ayv. Constructing that instance sets the type
 * handle to EIdSocksAuthMethodError and the parent link to EIdSocksError.hf.ayu. The static
 * constructor then makes the runtime initialize the exception class. Each Create override maps to
 * the constructor with the same parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksAuthMethodError : EIdSocksError
	{
		public EIdSocksAuthMethodError(string AMsg) : base(AMsg) { }
		public EIdSocksAuthMethodError() { }
		public EIdSocksAuthMethodError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hg : EIdSocksError.hf
		{
			public static hg ayv;
			
			public  hg() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksAuthMethodError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hg()
			{
				ayv = new EIdSocksAuthMethodError.hg();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksAuthMethodError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksAuthMethodError(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksAuthMethodError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Passes message and innerException straight to the matching constructor, which hands
			/// both on to EIdSocksError's two-argument constructor.
			/// </summary>
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksAuthMethodError(message, innerException);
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
