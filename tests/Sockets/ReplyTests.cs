/*
 * Checks IsEndMarker on two reply classes: a three-digit code followed by a space ends a reply, a
 * code followed by a hyphen continues it.
 */
using Solbevio.Sockets;
using Xunit;

namespace Tests.Sockets
{
    /// <summary>The end-of-reply rule: "ddd text" ends a reply, "ddd-text" is continued.</summary>
    public class ReplyTests
    {
        [Fact]
        public void RfcReplyEndsOnSpaceAfterCode()
        {
            Assert.True(ReplyRFC.hs.azh.IsEndMarker("250 OK"));
            Assert.False(ReplyRFC.hs.azh.IsEndMarker("250-First of several lines"));
        }

        [Fact]
        public void FtpReplyEndsOnSpaceAfterCodeOrBareCode()
        {
            Assert.True(ReplyFTP.yl.bpu.IsEndMarker("226 Transfer complete"));
            Assert.False(ReplyFTP.yl.bpu.IsEndMarker("226-Continuing"));
            // The FTP rule also takes a bare code with no text as an end.
            Assert.True(ReplyFTP.yl.bpu.IsEndMarker("226"));
            // A line without a leading code never ends a reply.
            Assert.False(ReplyFTP.yl.bpu.IsEndMarker("Hi there"));
        }
    }
}
