// Stand-in for the Elrevia.Delphi run-time (a Delphi-style runtime no registry serves): the attributes,
// the root metaclass TClass and the System unit members that Solbevio.Sockets calls. Written from its callers.
using Elrevia.Delphi.Units;

namespace Elrevia.Delphi
{
    /// <summary>Names the Delphi unit a type was declared in.</summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public class TUnitNameAttribute : global::System.Attribute
    {
        public TUnitNameAttribute(string AUnitName) { UnitName = AUnitName; }
        public string UnitName { get; }
    }

    /// <summary>Keeps the Delphi name of a member (e.g. a constructor named CreateError).</summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public class TIdentifierAttribute : global::System.Attribute
    {
        public TIdentifierAttribute(string AName) { Name = AName; }
        public string Name { get; }
    }

    /// <summary>Root metaclass ("class reference"): the type it builds and the metaclass of its parent.</summary>
    public class TClass
    {
        protected internal global::System.RuntimeTypeHandle FInstanceTypeHandle;
        protected internal TClass FClassParent;
    }
}

namespace Elrevia.Delphi.Units
{
    /// <summary>The runtime's System unit.</summary>
    public static class System
    {
        /// <summary>Unit start; the unit holds no state to set up.</summary>
        public static void EnsureInitialized() { }

        /// <summary>Copy(S, Index, Count): Count characters from the 1-based Index, clipped to S; "" when out of range.</summary>
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null) return "";
            if (Index < 1) Index = 1;
            if (Index > S.Length || Count <= 0) return "";
            return S.Substring(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
        }

        /// <summary>CompareStr(S1, S2): ordinal, case-sensitive; 0 when equal, below 0 when S1 sorts first.</summary>
        public static int CompareStr(string S1, string S2)
        {
            return global::System.String.CompareOrdinal(S1 ?? "", S2 ?? "");
        }
    }
}

// Namespaces that the callers name in using lines only.
namespace Elrevia.Delphi.System { internal class _ { } }
namespace Elrevia.Delphi.System.RTL2 { internal class _ { } }
namespace Elrevia.Delphi.Runtime { internal class _ { } }
namespace Elrevia.Delphi.Exceptions { internal class _ { } }
namespace Elrevia.Delphi.Classes { internal class _ { } }
