/*
 * Declares an exception class directly under EIdException with no fields of its own. Its three
 * constructors mirror the base ones, so it can be raised bare, with a message, or with an inner
 * exception.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdInterceptCircularLink
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIntercept")]
    public class EIdInterceptCircularLink : EIdException
    {
        public EIdInterceptCircularLink()
            : base()
        {
        }
        public EIdInterceptCircularLink(string AMsg)
            : base(AMsg)
        {
        }
        public EIdInterceptCircularLink(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
