/*
 * Adds the nested class object ta for EIdNNTPNoOnNewsgroupList under EIdNNTPException.sz. It keeps
 * one shared instance in bkj, created by the static constructor. The three Create overrides mean a
 * reference typed as sz can build this exception instead of the base one.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdNNTP")]
    public partial class EIdNNTPNoOnNewsgroupList : Solbevio.Sockets.EIdNNTPException
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ta : Solbevio.Sockets.EIdNNTPException.sz
        {
            public ta()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdNNTPNoOnNewsgroupList).TypeHandle;
                // Links to the NNTP base exception's object, the same parent its sibling class
                // objects use.
                FClassParent = Solbevio.Sockets.EIdNNTPException.sz.bki;
            }
            
            static ta()
            {
                bkj = new Solbevio.Sockets.EIdNNTPNoOnNewsgroupList.ta();
                // bkj is assigned first, then EIdNNTPNoOnNewsgroupList's static constructor is
                // forced to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdNNTPNoOnNewsgroupList).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdNNTPNoOnNewsgroupList(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                // Uses the parameterless constructor, so no message is supplied.
                Result = new EIdNNTPNoOnNewsgroupList();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdNNTPNoOnNewsgroupList(message, innerException);
                return Result;
            }
        }
        
    }
}
