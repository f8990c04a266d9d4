/*
 * An exception type whose three constructors forward their arguments to EIdException. A nested tk
 * object creates these exceptions through overridable Create methods. Static constructors make the
 * type's initialization chain run before either class is used.
 */
using Solbevio.Sockets.Units;
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Solbevio.Sockets {
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdExceptionCore")]
	public partial class EIdIcmpException : EIdException {
		static EIdIcmpException() {
			// Runs IdExceptionCore's static constructor before this exception type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(IdExceptionCore).TypeHandle);
		}
		
		#region Constructor EIdIcmpException
		public EIdIcmpException(string AMsg) : base(AMsg) {
			
		}
		
		public EIdIcmpException() {
			
		}
		
		public EIdIcmpException(string message, Exception innerException) : base(message, innerException) {
			
		}
		#endregion
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class tk : EIdException.cs {
			public static tk btw;
			
			public tk() {
				FInstanceTypeHandle = typeof(EIdIcmpException).TypeHandle;
				FClassParent = EIdException.cs.bdm;
			}
			
			static tk() {
				// Builds the shared btw instance, then forces the outer exception's static
				// constructor.
				btw = new tk();
				RuntimeHelpers.RunClassConstructor(typeof(EIdIcmpException).TypeHandle);
			}
			
			#region Constructor EIdIcmpException
			/// <summary>
			/// Each Create overload calls the matching constructor and returns the exception as an
			/// object.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdIcmpException(AMsg);
				return result;
			}
			
			public override object Create() {
				object result = new EIdIcmpException();
				return result;
			}
			
			public override object Create(string message, Exception innerException) {
				object result = new EIdIcmpException(message, innerException);
				return result;
			}
			#endregion
		}
	}
}
