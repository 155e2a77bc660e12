using Xunit;

namespace TalbeDex.Tests.Api
{
    [Collection("api")]
    public class SmokeApiTests
    {
        private readonly ApiFixture _api;
        public SmokeApiTests(ApiFixture api) { _api = api; }

        [Fact]
        public void LogsIn()
        {
            Assert.False(string.IsNullOrEmpty(_api.LogIn().Token));
        }
    }
}
