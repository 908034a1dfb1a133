using Xunit;

namespace IXDAZO.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Loads()
        {
            Assert.Equal(4, IXDAZO.Properties.Settings.Default.ChCount);
        }
    }
}
