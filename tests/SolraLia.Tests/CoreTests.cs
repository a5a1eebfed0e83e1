using LibCore;
using Xunit;

namespace SolraLia.Tests
{
    // 002_LibCore: the rules the jobs rest on.
    public class CoreTests
    {
        [Fact]
        public void Crc32OfAStringWeightsEachUnitByItsIndex()
        {
            // The plugin engine keys each plugin file by this checksum of its name.
            Assert.Equal(131u, new CRC32("AB").CRC);
            Assert.Equal(0u, new CRC32((string)null).CRC);
            Assert.Equal(9u, new CRC32(new byte[] { 1, 2, 3 }).CRC);
        }
    }
}
