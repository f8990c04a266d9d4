/*
 * Declares an empty EIdException subclass, and ExtList, a TList subclass that adds nothing and
 * behaves exactly as TList.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Solbevio.Sockets;

namespace Solbevio.Sockets
{
    public class EIdCorruptServicesFile : EIdException
    {
    }


    public class ExtList : TList
    {
    }
}
