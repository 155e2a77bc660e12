using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CommonServiceLocator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.Services;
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
        private readonly TransactionREP _transactions = new TransactionREP();

        public ApiTests(ApiFixture api)
        {
            _api = api;
            _api.LogIn();
        }

        private static T Run<T>(Task<T> task) => task.GetAwaiter().GetResult();

        private static string Today => DateTimeHelper.CalculateDateTimeInterval(DateRangeEnum.Today);

        // The repositories the program builds through its container but keeps internal.
        private static T Internal<T>(string name) =>
            (T)Activator.CreateInstance(typeof(T).Assembly.GetType("TalbeDex.UI.Windows.Domain.Repository." + name), true);

        // The portal's and the customer's side of the stand-in, at its root (where GraylogUrl points).
        private static void Post(string pathAndQuery) =>
            Run(new HttpClient().PostAsync(new Uri(new Uri(Settings.Default.GraylogUrl), pathAndQuery), null)).EnsureSuccessStatusCode();

        /// <summary>Opens a card sale as SaleDialogsVM does and returns its data.</summary>
        private TransactionDataDTO Open(decimal value, int installments, string client, List<SplitPaymentDataMOD> splits = null, List<CatalogItemValueMOD> items = null)
        {
            var data = new TransactionDataDTO
            {
                Type = "C", TransactionValue = value, InstallmentsNumber = installments, PaymentBrand = PaymentBrandEnum.VISA_CREDITO,
                CompanyPlanPaymentBrandAcquirerTechnology = "11", ClientName = client, TransactionCategory = "2",
                SplitPaymentDataDtos = splits, CatalogItemValues = items
            };
            data.Update(Run(_transactions.OpenTransactionAsync(new OpenTransactionDTO(data))).Response);
            return data;
        }

        // What the integrator hands back from the terminal (its constructor is internal to it).
        private static TransactionResult TerminalResult() => (TransactionResult)Activator.CreateInstance(typeof(TransactionResult), true);

        /// <summary>Pre-approves and closes it with the terminal's result, as SaleDialogsVM does.</summary>
        private TransactionResult Approve(TransactionDataDTO data)
        {
            var result = TerminalResult();
            result.ReferenceNumber = data.TransactionNumber; result.DocNumber = "123456"; result.AuthorizationNumber = "A1B2C3"; result.CardNetwork = 1; result.Acquirer = 1;
            result.ReceiptMerchant = "VIA ESTABELECIMENTO\nVISA ************1234\n"; result.ReceiptCustomer = "VIA CLIENTE\nVISA ************1234\n";
            result.Date = DateTime.Now; result.CardBIN = "411111";
            var receipt = new ReceiptTransactionDataDTO();
            receipt.Update(result);
            Assert.Null(Run(_transactions.PreApproveTransactionAsync(receipt)).Error);
            var close = new CloseTransactionDTO();
            close.Update(result, TransactionStatusEnum.APPROVED);
            close.UpdateClientData(data);
            Run(_transactions.CloseTransactionAsync(close));
            return result;
        }

        private List<TransactionMOD> History(string status) =>
            Run(_transactions.GetTransactionListAsync(new SearchTransactionMOD { Date = Today, StatusMerchant = status, Name = "" }, 0, 40, "DESC", "date")).Response;

        [Fact]
        public void LoginGivesATokenAndAWrongPasswordIsRefused()
        {
            Assert.False(string.IsNullOrEmpty(_api.LogIn().Token));
            var wrong = Run(new UserREP().AuthenticateAsync(new CredentialsMOD { UserName = ApiFixture.User, Password = "wrong123" }));
            Assert.Null(wrong.Response);
            Assert.Equal("LOGIN_OR_PASSWORD_INVALID", wrong.Error.Message);
        }

        [Fact]
        public void SetupAndPlanFees()
        {
            var setup = Run(new UserREP().GetSetupDataAsync(false)).Response;
            Assert.Equal(5, setup.Integrator);
            Assert.Equal("TD000001", setup.SitefTerminalId);
            Assert.Contains(setup.RevenueConfigs, c => c.RevenueCategory == 3);
            Assert.False(string.IsNullOrEmpty(setup.TlsToken));

            var fees = Run(_transactions.GetPaymentBrandsInstallmentsValue(1000m.ToString("F2", CultureInfo.InvariantCulture))).Response;
            Assert.False(bool.Parse(fees.CatastropheModeOn));
            var visa = fees.PinpadDto.Single(b => b.PaymentBrandDescription == "VISA_CREDITO");
            Assert.Equal(12, visa.Installments.Count);
            Assert.Equal(1000m, visa.Installments[0].Value);
            Assert.True(visa.Installments[11].Value * 12 > 1000m);
        }

        [Fact]
        public void SaleOpenedPreApprovedAndClosedShowsInHistoryAndDetails()
        {
            var data = Open(250m, 1, "Joana Sale");
            Assert.False(data.IsRisky);
            Approve(data);

            Assert.Contains(History("1"), t => t.TransactionNumber == data.TransactionNumber && t.Status == "APPROVED");
            var details = Run(_transactions.GetTransactionDetails(data.TransactionNumber)).Response;
            Assert.Equal("Joana Sale", details.ClientName);
            Assert.Equal("1234", details.CardLastFourDigits);
            Assert.Equal("A1B2C3", details.AutorizationCode);
            Assert.Contains("VIA CLIENTE", details.TransactionReceipt);
            Assert.True(details.IsCancelable);
        }

        [Fact]
        public void Cancellation()
        {
            var data = Open(80m, 1, "Carlos Cancel");
            var sale = Approve(data);
            var cancel = new ReceiptTransactionDataDTO();
            var result = TerminalResult();
            result.ReferenceNumber = data.TransactionNumber; result.DocNumber = sale.DocNumber; result.ReceiptCustomer = "CANCELAMENTO";
            cancel.Update(result);

            var response = Run(_transactions.CancelTransactionAsync(cancel));
            Assert.Null(response.Error);
            Assert.Equal("CANCELLED", response.Response.Status);
            Assert.Contains(History("5"), t => t.TransactionNumber == data.TransactionNumber);
            Assert.False(Run(_transactions.GetTransactionDetails(data.TransactionNumber)).Response.IsCancelable);
        }

        [Fact]
        public void ReceiptByEmailAndSms()
        {
            var data = Open(60m, 1, "Rita Receipt");
            Approve(data);
            var receipts = new ReceiptREP();
            Assert.Null(Run(receipts.SendReceiptByEmail(data.TransactionNumber, "rita@mail.local")).Error);
            Assert.Null(Run(receipts.SendReceiptBySms(data.TransactionNumber, "11999998888")).Error);
            lock (_api.Store.Lock)
            {
                var sent = _api.Store.Outbox.Where(o => (string)o["TransactionNumber"] == data.TransactionNumber).ToList();
                Assert.Contains(sent, o => (string)o["Kind"] == "email" && (string)o["To"] == "rita@mail.local" && ((string)o["Text"]).Contains("VIA CLIENTE"));
                Assert.Contains(sent, o => (string)o["Kind"] == "sms" && (string)o["To"] == "11999998888");
            }
        }

        [Fact]
        public void RemoteSalesListedFetchedAndCancelled()
        {
            var pending = new TalbeDexApi.RemoteTransaction { Id = "remote-1", Date = DateTime.Now, Value = 120m, InstallmentsNumber = 2, PaymentBrand = "VISA_CREDITO", ClientName = "Ana Remote" };
            var paid = new TalbeDexApi.RemoteTransaction { Id = "remote-2", Date = DateTime.Now, Value = 50m, InstallmentsNumber = 1, PaymentBrand = "VISA_CREDITO", ClientName = "Ana Remote", Used = true };
            lock (_api.Store.Lock) _api.Store.RemoteTransactions.AddRange(new[] { pending, paid });
            var remote = new RemoteTransactionREP();
            List<RemoteTransactionMOD> List() =>
                Run(remote.GetTransactionListAsync(new SearchRemoteTransactionMOD { Date = Today, ClientName = "Ana" }, 0, 40, "DESC", "date")).Response;

            Assert.Equal(new[] { "remote-1" }, List().Select(r => r.Id));
            var fetched = Run(remote.GetTransactionAsync("remote-1"));
            Assert.Equal(120m, fetched.Value);
            Assert.Equal(2, fetched.InstallmentsNumber);
            // An empty answer is an error, not a null remote sale (issue 9 item 4).
            Assert.Contains("= null", Assert.ThrowsAny<Exception>(() => Run(remote.GetTransactionAsync("remote-2"))).Message);

            Assert.True(Run(remote.CancelTransactionAsync("remote-1")).Response);
            Assert.Empty(List());
            Assert.ThrowsAny<Exception>(() => Run(remote.GetTransactionAsync("remote-1")));
        }

        [Fact]
        public void RevenueAddedAndFound()
        {
            var culture = CultureInfo.CurrentCulture;
            // The program runs on Brazilian Windows; revenue dates are written in its culture.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                var setup = Run(new UserREP().GetSetupDataAsync(false)).Response;
                var revenue = new RevenueMOD { RevenueConfigMOD = setup.RevenueConfigs.First(c => c.RevenueCategory == 1), ClientName = "Paulo Revenue", Value = 300m };
                revenue.InstallmentNumber = 3;
                var added = Run(new RevenueREP().AddRevenue(revenue));
                Assert.Null(added.Error);
                Assert.Equal(3, added.Response.InstallmentsNumber);

                var found = Run(new RevenueREP().Find(new SearchRevenueMOD { Date = DateTimeHelper.CalculateDateTimeInterval(DateRangeEnum.CurrentMonth), RevenueCategory = "1", ClientName = "Paulo" }, 0, 40, "DESC", "date")).Response;
                var row = Assert.Single(found);
                Assert.Equal(added.Response.RevenueId, row.RevenueId);
                Assert.Equal(300m, row.Value);
                Assert.Equal("Dinheiro", row.RevenueCategory);
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void RevenueInstallmentsOfACardSale()
        {
            var data = Open(600m, 3, "Lucia Installments");
            Approve(data);
            Assert.Null(Run(new RevenueREP().AddRevenueForTransaction(data.TransactionNumber)).Error);

            var search = new SearchRevenueInstallmentMOD { ReceiptPeriod = DateTimeHelper.CalculateDateTimeInterval(DateRangeEnum.NextMonth), RevenueCategory = "3", ClientName = "Lucia" };
            var found = Run(Internal<IRevenueInstallmentsREP>("RevenueInstallmentsREP").Find(search, 0, 40, "ASC", "date")).Response;
            var first = Assert.Single(found);
            Assert.Equal(1, first.InstallmentNumber);
            Assert.Equal(3, first.InstallmentsCount);
            Assert.Equal(200m, first.Value);
        }

        [Fact]
        public void CatalogCategoriesAndSuppliers()
        {
            var catalog = Run(new CatalogREP().GetCatalog());
            Assert.Equal(3, catalog.CatalogItems.Count);
            var options = Run(new CategoryREP().GetTransactionCategoryOptionsAsync()).Response;
            Assert.Contains(options, o => o.Value == "2" && o.Desc == "Odontologia" && o.CategoryName == "Especialidade");

            var items = catalog.CatalogItems.Take(2).Select(i => new CatalogItemValueMOD { CatalogItemId = i.Id, Value = i.Value.Value }).ToList();
            var splits = Run(Internal<ISplitPaymentDataREP>("SplitPaymentDataREP").GetSplitPaymentData(items));
            Assert.Equal(new[] { "ACC-1", "ACC-2" }, splits.Select(s => s.AccountId));
            var data = Open(items.Sum(i => i.Value), 1, "Bia Catalog", splits, items);

            var suppliers = Run(new SupplierREP().getSuppliers(data.TransactionNumber));
            Assert.Equal(new[] { "Dr. Ana Souza", "Dr. Bruno Lima" }, suppliers.Select(s => s.SupplierName));
        }

        [Fact]
        public void PixConfigAndStatus()
        {
            string token = Run(new UserREP().GetAccessTokenAsync()).Response.AccessToken;
            var pix = new PixServiceREP();
            Assert.Equal("nextDay", Run(pix.GetPixMerchantConfigAsync(token)).Response.Liquidation);

            string id = Guid.NewGuid().ToString();
            Assert.Null(Run(pix.GetPixTransactionAsync(token, id)).Response);
            // The page the program opens in the browser records the Pix sale.
            var page = HttpHelper.BuildCustomUri("venda", Settings.Default.EvoMerchantWebHost, new QueryObject("uniqueId", id), new QueryObject("value", "1250"), new QueryObject("name", "Pix Client"));
            Run(new HttpClient().GetAsync(page.Uri)).EnsureSuccessStatusCode();
            Assert.True(Run(pix.GetPixTransactionAsync(token, id)).Response.IsPending);

            Post("venda/pay?uniqueId=" + id);
            var paid = Run(pix.GetPixTransactionAsync(token, id)).Response;
            Assert.True(paid.IsPaid);
            Assert.Equal(12.50m, new TransactionDataDTO(paid).TransactionValue);
            Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(Run(pix.GetPixTransactionReceiptAsync(token, paid.Id)).Response, 0, 4));
        }

        [Fact]
        public void RealTimeInfoAsksForTheLogWhichIsUploaded()
        {
            Post("admin/requestLog");
            var info = Run(new TerminalREP().CheckRealTimeInfoAsync("1.0.0.0", "1.0.0.0")).Response;
            Assert.Equal("1.0.0.0", new Version(info.RemoteVersion).ToString());
            Assert.True(info.IsLogRequested);
            Assert.Equal(60000, info.RequestInterval);

            string file = Path.GetTempFileName();
            File.WriteAllText(file, "log line for upload");
            Assert.Null(Run(new LogREP(Settings.Default.GraylogUrl).SendFileAsync(file, PropertiesHelper.TokenStatic)).Error);
            File.Delete(file);
            lock (_api.Store.Lock)
                Assert.Contains(_api.Store.Logs, l => (string)l["Kind"] == "file" && (string)l["Text"] == "log line for upload");
        }

        [Fact] // J32: the crash report App.UnhandledException sends
        public void CrashReportReachesGraylog()
        {
            var log = new LogMOD { Date = DateTime.Now.ToShortDateString(), Level = log4net.Core.Level.Fatal.Value, UserName = ApiFixture.User, Logger = "tests", Message = "crash report", StackTrace = "at Somewhere()" };
            Assert.Null(Run(new LogREP(Settings.Default.GraylogUrl).SendGelfAsync(log)).Error);
            lock (_api.Store.Lock)
                Assert.Contains(_api.Store.Logs, l => (string)l["Kind"] == "gelf" && l["Message"].ToJsonString().Contains("crash report"));
        }

        private sealed class Restart : ServiceLocatorImplBase, IAppRestartService
        {
            public string MessageKey;
            public void RestartToLogin(string messageKey) => MessageKey = messageKey;
            protected override object DoGetInstance(Type serviceType, string key) => this;
            protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => new[] { this };
        }

        [Fact]
        public void ExpiredTokenSendsBackToLogin()
        {
            Post("admin/expireSessions");
            var error = Run(new TerminalREP().CheckRealTimeInfoAsync("1.0.0.0", "1.0.0.0")).Error;
            Assert.IsType<UnauthorizedAccessException>(error);
            Assert.Throws<UnauthorizedAccessException>(() => Run(new UserREP().GetSetupDataAsync(false)));

            var restart = new Restart();
            var previous = ServiceLocator.IsLocationProviderSet ? ServiceLocator.Current : null;
            ServiceLocator.SetLocatorProvider(() => restart);
            try
            {
                Assert.True(HttpHelper.HandleUnauthorizedError(error));
                Assert.Equal(AppRestartService.SessionExpiredMessageKey, restart.MessageKey);
            }
            finally { ServiceLocator.SetLocatorProvider(previous == null ? null : () => previous); }
        }
    }
}
