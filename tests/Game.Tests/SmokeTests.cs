using Xunit;

namespace Game.Tests
{
    public class SmokeTests : HostTest
    {
        [Fact]
        public void MainMenuOpens()
        {
            Assert.Contains("Canvas", Host.Show());
        }
    }
}
