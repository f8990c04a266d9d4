/*
 * Defines an exception derived from EIdException, plus a nested class-reference object whose
 * overridden Create methods build it from a message, no arguments, or a message with an inner
 * exception. The static constructors make sure the IdSMTPRelay unit and this type are initialized
 * before use.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Solbevio.Sockets.Units;
namespace Solbevio.Sockets{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdSMTPRelay")]
	public class EIdDirectSMTPCannotAssingHost : EIdException{
		/// <summary>
		/// Runs the IdSMTPRelay unit's type initializer first, so unit-level state is ready
		/// whenever this exception type is touched.
		/// </summary>
		static EIdDirectSMTPCannotAssingHost()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdSMTPRelay).TypeHandle);
		}
		public EIdDirectSMTPCannotAssingHost(string AMsg):base(AMsg)
		{}
		
		public EIdDirectSMTPCannotAssingHost():base()
		{}
		
		public EIdDirectSMTPCannotAssingHost(string message, System.Exception innerException):base(message, innerException)
		{}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public new class vu:EIdException.cm{
			public static vu bwg;
			
			/// <summary>
			/// Records the instance type and points to the parent's shared instance, chaining class
			/// references.
			/// </summary>
			public vu()
			{FInstanceTypeHandle=typeof(EIdDirectSMTPCannotAssingHost).TypeHandle;
			FClassParent=EIdException.cm.bdg;
			}
			
			
			/// <summary>
			/// bwg is assigned before the exception type's initializer runs, so that initializer
			/// sees a ready singleton.
			/// </summary>
			static vu()
			{bwg=new vu();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdDirectSMTPCannotAssingHost).TypeHandle);
			}
			
			/// <summary>
			/// Each overload mirrors one constructor, so code holding only the class reference can
			/// create instances.
			/// </summary>
			public override object Create(string AMsg){
				object result=(new EIdDirectSMTPCannotAssingHost(AMsg));
				return result;
			}
			public override object Create(){
				object result=(new EIdDirectSMTPCannotAssingHost());
				return result;
			}
			public override object Create(string message, System.Exception innerException){
				object result=(new EIdDirectSMTPCannotAssingHost(message, innerException));
				return result;
			}
		} // vu
	} // EIdDirectSMTPCannotAssingHost
} // Solbevio.Sockets
