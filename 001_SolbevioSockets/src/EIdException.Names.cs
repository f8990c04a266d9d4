using System;
using System.Runtime.InteropServices;

namespace Solbevio.Sockets
{
	public partial class EIdException
	{
		public EIdException(string AMsg) : base(AMsg) { }
		public EIdException() { }
		public EIdException(string message, Exception innerException) : base(message, innerException) { }

		// EIdException's metaclass bf under the other names the files give it. Each name's shared
		// instance is bf.asw; a derived metaclass declares its own (new static) field.
		[ComVisible(false)][CLSCompliant(false)]
		public class cs : bf { public static bf bdm => asw; }
		[ComVisible(false)][CLSCompliant(false)]
		public class cm : bf { public static bf bdg => asw; }
		[ComVisible(false)][CLSCompliant(false)]
		public class MetaClass : bf { public static bf Instance => asw; public static bf FAsClass => asw; }
		[ComVisible(false)][CLSCompliant(false)]
		public class __ClassType : bf { public static bf System => asw; }
		[ComVisible(false)][CLSCompliant(false)]
		public class EIdExceptionClass : bf { public static bf Instance => asw; }
	}
}
