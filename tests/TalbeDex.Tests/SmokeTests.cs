using Xunit;
namespace TalbeDex.Tests { public class SmokeTests { [Fact] public void Builds() { } } }
