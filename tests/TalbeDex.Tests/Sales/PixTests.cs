using System;
using System.Net.Http;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.Services;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>J8: the Pix status poll; the test stands where NewSaleVM (the feedback, whose dialogs need WPF) stands.</summary>
    [Collection("api")]
    public class PixTests : IShowPixTransactionFeedback
    {
        readonly ApiFixture _api;
        PixTransactionMOD _final;
        int _notStarted;
        public PixTests(ApiFixture api) { _api = api; }

        public Task ShowPixTransactionFinalStatusFeedback(PixTransactionMOD transaction, Exception error) { Assert.Null(error); _final = transaction; return Task.CompletedTask; }
        public Task ShowPixTransactionNotStartedFeedback() { _notStarted++; return Task.CompletedTask; }

        [Fact]
        public void PollReportsNotStartedPaidAndExpired()
        {
            Start(_api);
            var poll = (PixTransactionStatusService)Get<IPixTransactionStatusService>();
            var browser = new HttpClient();
            // NewSaleVM.OpenOnlinePixSaleAsync: the customer's page, then the poll (each tick is run here by hand).
            string Sell(bool open)
            {
                string id = Guid.NewGuid().ToString();
                if (open) Run(browser.GetStringAsync(HttpHelper.BuildCustomUri("venda", Settings.Default.EvoMerchantWebHost, new QueryObject("uniqueId", id), new QueryObject("value", "1250")).Uri));
                // Its 30 s timer is a DispatcherTimer, which needs WindowsBase; the poll is set up before the timer is made.
                Assert.IsType<System.IO.FileNotFoundException>(poll.PollPixTransactionStatus(id, this).Exception?.InnerException);
                _final = null;
                return id;
            }
            string Check() { Run(poll.CheckPixTransactionStatus()); return _final?.Status; }

            Sell(false);
            Check(); Check();
            Assert.Equal(0, _notStarted);
            Check();
            Assert.Equal(1, _notStarted);

            foreach (var end in new[] { "pay", "expire" })
            {
                string id = Sell(true);
                Assert.Null(Check());
                Run(browser.PostAsync(HttpHelper.BuildCustomUri("venda/" + end, Settings.Default.EvoMerchantWebHost, new QueryObject("uniqueId", id)).Uri, null));
                Assert.Equal(end == "pay" ? "paid" : "expired", Check());
                Assert.True(end == "pay" ? _final.IsPaid : _final.IsExpired);
            }
            Assert.Equal(1, _notStarted);
        }
    }
}
