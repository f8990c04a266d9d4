/*
 * Declares SocketHandles, a TOwnedCollection whose only constructor takes the owning Component,
 * and its reference class gx, kept as a single instance in aym. gx links to
 * TOwnedCollection.MetaClass.Instance as its parent. It overrides Create, so a call through a
 * TOwnedCollection.MetaClass reference holding aym builds a SocketHandles for the given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdSocketHandle")]
	public class SocketHandles : TOwnedCollection
	{
		public SocketHandles(Component AOwner) : base(AOwner) { }
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public class gx : TOwnedCollection.MetaClass
		{
			public static gx aym;
			
			public  gx() : base()
			{
				FInstanceTypeHandle = typeof(SocketHandles).TypeHandle;
				FClassParent = TOwnedCollection.MetaClass.Instance;
			}
			static gx()
			{
				aym = new SocketHandles.gx();
				RuntimeHelpers.RunClassConstructor(typeof(SocketHandles).TypeHandle);
			}
			
			public override object Create(Component AOwner)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new SocketHandles(AOwner);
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
