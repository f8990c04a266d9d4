/*
 * Declares an exception type derived from EIdException, together with a nested class-reference
 * object, hv, that stands for the type at run time. The single hv is built in hv's static
 * constructor. It records EIdAlreadyConnected's type handle and links to the parent reference
 * EIdException.bf.asw. Its Create overloads then build exceptions through virtual dispatch instead
 * of a new expression.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdAlreadyConnected : EIdException
	{
		public EIdAlreadyConnected(string AMsg) : base(AMsg) { }
		/// <summary>
		/// This form chains implicitly to the base parameterless constructor, so no message is
		/// passed.
		/// </summary>
		public EIdAlreadyConnected() { }
		public EIdAlreadyConnected(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hv : EIdException.bf
		{
			/// <summary>
			/// Holds the one instance the static constructor creates; it is null only until hv's
			/// type initializer has run.
			/// </summary>
			public static hv azk;
			
			public  hv() : base()
			{
				FInstanceTypeHandle = typeof(EIdAlreadyConnected).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static hv()
			{
				azk = new EIdAlreadyConnected.hv();
				RuntimeHelpers.RunClassConstructor(typeof(EIdAlreadyConnected).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdAlreadyConnected(AMsg);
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
					object Self = new EIdAlreadyConnected();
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
					object Self = new EIdAlreadyConnected(message, innerException);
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
