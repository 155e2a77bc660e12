/*
 * Checks that AsyncUtils.ExecuteWithRetryAsync calls again while the predicate accepts the
 * TimeoutException and rethrows it after one call when the predicate refuses.
 */
using System;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Threading;
using Xunit;

namespace TalbeDex.Tests.Rules
{
    public class RetryTests
    {
        [Fact]
        public async Task Retries_while_asked_to_and_stops_when_not()
        {
            int calls = 0;
            // Throws on calls 1 and 2 and completes on call 3.
            Func<Task> failTwice = () => ++calls < 3 ? throw new TimeoutException() : Task.CompletedTask;

            await AsyncUtils.ExecuteWithRetryAsync<TimeoutException>(failTwice, e => true);
            Assert.Equal(3, calls);

            calls = 0;
            Assert.IsType<TimeoutException>(await Record.ExceptionAsync(() => AsyncUtils.ExecuteWithRetryAsync<TimeoutException>(failTwice, e => false)));
            // A refused exception ends the retries after the first call.
            Assert.Equal(1, calls);
        }
    }
}
