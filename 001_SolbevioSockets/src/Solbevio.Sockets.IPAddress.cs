/*
 * Declares IPAddress, a class with only its implicit parameterless constructor, and hd, a
 * reference class built on TClass that creates it. Unlike the exception reference classes, hd sets
 * no parent link. Its Create is declared virtual here rather than overriding a base method.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIPAddress")]
	public class IPAddress
	{
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hd : Elrevia.Delphi.TClass
		{
			public static hd ays;
			
			public  hd() : base()
			{
				FInstanceTypeHandle = typeof(IPAddress).TypeHandle;
			}
			static hd()
			{
				ays = new IPAddress.hd();
				RuntimeHelpers.RunClassConstructor(typeof(IPAddress).TypeHandle);
			}
			
			public virtual object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new IPAddress();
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
