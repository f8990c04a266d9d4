/*
 * Declares EIdSocksRequestServerFailed, another EIdSocksError subclass, and hj, the reference
 * class that creates it. hj's type initializer builds the single hj kept in ayy; its constructor
 * stores the exception's type handle and the parent link EIdSocksError.hf.ayu. The type
 * initializer then runs EIdSocksRequestServerFailed's type initializer. Create calls on hj return
 * fresh exceptions as plain object references.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksRequestServerFailed : EIdSocksError
	{
		public EIdSocksRequestServerFailed(string AMsg) : base(AMsg) { }
		public EIdSocksRequestServerFailed() { }
		/// <summary>
		/// Forwards both arguments to the EIdSocksError two-argument constructor.
		/// </summary>
		public EIdSocksRequestServerFailed(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hj : EIdSocksError.hf
		{
			public static hj ayy;
			
			public  hj() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksRequestServerFailed).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hj()
			{
				ayy = new EIdSocksRequestServerFailed.hj();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksRequestServerFailed).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksRequestServerFailed(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// No arguments reach the exception; it is built with the parameterless constructor,
			/// which relies on the base's defaults.
			/// </summary>
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksRequestServerFailed();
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
					object Self = new EIdSocksRequestServerFailed(message, innerException);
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
