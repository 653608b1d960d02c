/*
 * Checks that a new LibPOS answers HasLock with false and IsDemo with true, and that a second
 * Dispose throws nothing while HasLock after it is expected to throw AccessViolationException.
 */
using micrpos;
using Xunit;

namespace Tests
{
    public class LibPOSTests
    {
        [Fact]
        public void AnswersComeFromTheHelperAndDisposeReleasesItOnce()
        {
            LibPOS pos = new LibPOS();
            Assert.False(pos.HasLock());
            Assert.True(pos.IsDemo());
            pos.StopService();
            pos.Dispose();
            pos.Dispose();
            Assert.Throws<System.AccessViolationException>(() => pos.HasLock());
        }
    }
}
