using System;
using System.Linq;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Properties;
using Xunit;

namespace TalbeDex.Tests.Api
{
    /// <summary>
    /// The program's jobs against the API stand-in, through its own repositories and HttpHelper.
    /// </summary>
    [Collection("api")]
    public class ApiTests
    {
        private readonly ApiFixture _api;

        public ApiTests(ApiFixture api)
        {
            _api = api;
            _api.LogIn();
        }

        private static T Run<T>(Task<T> task) => task.GetAwaiter().GetResult();

        [Fact] // VoucherDialogsVM's calls, after its e-mail and phone dialogs (which need WPF)
        public void ReceiptByEmailAndSms()
        {
            var sale = new TalbeDexApi.Transaction { Number = _api.Store.NextNumber(), Date = DateTime.Now, ReceiptClient = "VIA CLIENTE" };
            lock (_api.Store.Lock) _api.Store.Transactions.Add(sale);
            var receipts = new ReceiptREP();
            Assert.Null(Run(receipts.SendReceiptByEmail(sale.Number, "rita@mail.local")).Error);
            Assert.Null(Run(receipts.SendReceiptBySms(sale.Number, "5511999998888")).Error);
            lock (_api.Store.Lock)
                Assert.Equal(new[] { "email rita@mail.local", "sms 5511999998888" },
                    _api.Store.Outbox.Where(o => (string)o["TransactionNumber"] == sale.Number).Select(o => o["Kind"] + " " + o["To"]));
        }

        [Fact] // an empty answer is an error, not a null remote sale
        public void PaidRemoteSaleIsAnError()
        {
            lock (_api.Store.Lock) _api.Store.RemoteTransactions.Add(new TalbeDexApi.RemoteTransaction { Id = "remote-paid", Date = DateTime.Now, Value = 50m, ClientName = "Ana Remote", Used = true });
            Assert.Contains("= null", Assert.ThrowsAny<Exception>(() => Run(new RemoteTransactionREP().GetTransactionAsync("remote-paid"))).Message);
        }

        [Fact] // the sale's and the cancellation's setup call, with the server unreachable: a communication error, which asks for a retry
        public void UnreachableServerAsksForARetry()
        {
            int port = Settings.Default.Port;
            Settings.Default["Port"] = 1;
            try { Assert.IsType<RetryException>(Assert.ThrowsAny<Exception>(() => Run(new UserREP().GetSetupDataAsync(false)))); }
            finally { Settings.Default["Port"] = port; }
        }

        [Fact] // the crash report App.UnhandledException sends
        public void CrashReportReachesGraylog()
        {
            var log = new LogMOD { Date = DateTime.Now.ToShortDateString(), Level = log4net.Core.Level.Fatal.Value, UserName = ApiFixture.User, Logger = "tests", Message = "crash report", StackTrace = "at Somewhere()" };
            Assert.Null(Run(new LogREP(Settings.Default.GraylogUrl).SendGelfAsync(log)).Error);
            lock (_api.Store.Lock)
                Assert.Contains(_api.Store.Logs, l => (string)l["Kind"] == "gelf" && l["Message"].ToJsonString().Contains("crash report"));
        }
    }
}
