/*
 * Checks that UniqueInstanceT<CameraHistoryEntry>.Value returns the same non-null object on every
 * read until New() replaces it with a different one, which later reads then return.
 */
using Ralsavel.Internal.Common;

using Xunit;

namespace DORTENOR.DVRLPR.Tests
{
    public class UniqueInstanceTTests
    {
        [Fact]
        public void ValueIsSharedUntilNewReplacesIt()
        {
            var first = UniqueInstanceT<CameraHistoryEntry>.Value;
            Assert.NotNull(first);
            Assert.Same(first, UniqueInstanceT<CameraHistoryEntry>.Value);

            UniqueInstanceT<CameraHistoryEntry>.New();
            var second = UniqueInstanceT<CameraHistoryEntry>.Value;
            Assert.NotSame(first, second);
            Assert.Same(second, UniqueInstanceT<CameraHistoryEntry>.Value);
        }
    }
}
