/*
 * Declares EIdNotConnected, a direct EIdException subclass, with a nested reference type hr whose
 * single instance lives in azg. Building that instance stamps it with EIdNotConnected's type
 * handle and with EIdException.bf.asw as parent. The static constructor then forces the
 * exception's own static initialization. The Create overloads forward their arguments unchanged to
 * the matching constructors.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdNotConnected : EIdException
	{
		public EIdNotConnected(string AMsg) : base(AMsg) { }
		public EIdNotConnected() { }
		public EIdNotConnected(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hr : EIdException.bf
		{
			public static hr azg;
			
			public  hr() : base()
			{
				FInstanceTypeHandle = typeof(EIdNotConnected).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static hr()
			{
				azg = new EIdNotConnected.hr();
				RuntimeHelpers.RunClassConstructor(typeof(EIdNotConnected).TypeHandle);
			}
			
			/// <summary>
			/// The finally block copies instance into result even when the constructor throws, but
			/// the exception still propagates. So this method never returns the null left in
			/// instance by a failed construction.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdNotConnected(AMsg);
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
					object Self = new EIdNotConnected();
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
					object Self = new EIdNotConnected(message, innerException);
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
