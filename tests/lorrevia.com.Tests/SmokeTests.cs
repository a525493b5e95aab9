using Xunit;

namespace lorrevia.com.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void VersionString()
        {
            Assert.Equal("1.19.0", lorrevia.com.UCS.Common.Version.VersionString);
        }
    }
}
