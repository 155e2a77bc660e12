using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.Services;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The Pix status poll and the approved page's receipt; the test stands where NewSaleVM (the feedback, whose dialogs need WPF) stands.</summary>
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
        public void PollReportsNotStartedThenPaidAndTheReceiptIsFound()
        {
            Start(_api);
            var poll = (PixTransactionStatusService)Get<IPixTransactionStatusService>();
            var browser = new HttpClient();
            // NewSaleVM.OpenOnlinePixSaleAsync: the customer's page, then the poll (each tick is run here by hand).
            string Sell(bool open)
            {
                string id = Guid.NewGuid().ToString();
                if (open) Run(browser.GetStringAsync(HttpHelper.BuildCustomUri("venda", Settings.Default.EvoMerchantWebHost, new QueryObject("uniqueId", id), new QueryObject("value", "1250")).Uri));
                // The poll is set up before its timer, a DispatcherTimer, is made; where WPF is absent that last step faults the task, left unread.
                _ = poll.PollPixTransactionStatus(id, this);
                return id;
            }
            string Check() { Run(poll.CheckPixTransactionStatus()); return _final?.Status; }

            Sell(false);
            Check(); Check();
            Assert.Equal(0, _notStarted);
            Check();
            Assert.Equal(1, _notStarted);

            string paid = Sell(true);
            Assert.Null(Check());
            Run(browser.PostAsync(HttpHelper.BuildCustomUri("venda/pay", Settings.Default.EvoMerchantWebHost, new QueryObject("uniqueId", paid)).Uri, null));
            Assert.Equal("paid", Check());

            // NewSaleVM.ShowPixTransactionPaidDialog hands the approved page this data; ApprovedPixSaleVM.PrintReceipt asks for the receipt with its PixTransactionId.
            var data = new TransactionDataDTO(_final);
            var receipt = Run(Get<IPixServiceREP>().GetPixTransactionReceiptAsync(Run(Get<IUserREP>().GetAccessTokenAsync()).Response.AccessToken, data.PixTransactionId));
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(receipt.Response, 0, 4));
        }

        [Fact] // three failures, each followed by a check that went through, are not three in a row
        public void PollGoesOnAfterFailuresThatAreNotConsecutive()
        {
            Start(_api);
            var poll = (PixTransactionStatusService)Get<IPixTransactionStatusService>();
            string id = Guid.NewGuid().ToString();
            Run(new HttpClient().GetStringAsync(HttpHelper.BuildCustomUri("venda", Settings.Default.EvoMerchantWebHost, new QueryObject("uniqueId", id), new QueryObject("value", "1250")).Uri));
            _ = poll.PollPixTransactionStatus(id, this);
            string token = PropertiesHelper.TokenStatic;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    // A refused access token, then one that is taken: the sale is still open.
                    PropertiesHelper.TokenStatic = "refused";
                    Run(poll.CheckPixTransactionStatus());
                    PropertiesHelper.TokenStatic = token;
                    Run(poll.CheckPixTransactionStatus());
                }
            }
            finally { PropertiesHelper.TokenStatic = token; }
            Assert.Null(_final);
        }
    }
}
