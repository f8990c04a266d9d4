/*
 * Creates exceptions through metaclass objects and checks their type and message, then reads the
 * private FClassParent field by reflection to check, by reference, that each metaclass points to
 * its parent's metaclass instance.
 */
using System;
using System.Reflection;
using Elrevia.Delphi;
using Solbevio.Sockets;
using Xunit;

namespace Tests.Sockets
{
    /// <summary>An exception built through its metaclass: its type, message and parent metaclass.</summary>
    public class MetaClassTests
    {
        /// <summary>
        /// Throws a NullReferenceException if TClass has no such field.
        /// </summary>
        static TClass ClassParent(TClass m) =>
            (TClass)typeof(TClass).GetField("FClassParent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m);

        [Fact]
        public void DerivedMetaClassKeepsItsParentsInstance()
        {
            // Create returns object, so the result is cast before its type and message are
            // checked.
            var e = (Exception)EIdUDPServerException.MetaClass.Instance.Create("no port");
            Assert.IsType<EIdUDPServerException>(e);
            Assert.Equal("no port", e.Message);
            var parent = ClassParent(EIdUDPServerException.MetaClass.Instance);
            Assert.Same(EIdUDPException.MetaClass.Instance, parent);
            Assert.IsType<EIdUDPException>(((EIdException.bf)parent).Create("x"));
            // Walks two steps up the parent chain, each link compared by reference.
            Assert.Same(EIdException.bf.asw, ClassParent(parent));
        }

        [Fact]
        public void MetaClassReachedUnderAnotherNameIsTheSameOne()
        {
            // Passing an inner exception keeps it as InnerException of the created one.
            var e = (Exception)EIdNNTPNoOnXOVER.te.bkn.Create("no XOVER", new InvalidOperationException());
            Assert.IsType<EIdNNTPNoOnXOVER>(e);
            Assert.Equal("no XOVER", e.Message);
            Assert.IsType<InvalidOperationException>(e.InnerException);
            Assert.Same(EIdNNTPException.__ClassType.System, ClassParent(EIdNNTPNoOnXOVER.te.bkn));
            Assert.IsType<EIdNNTPException>(EIdNNTPException.__ClassType.System.Create());
        }
    }
}
