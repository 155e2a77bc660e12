/*
 * Drives the SiTef integrator through recorded exchanges: each test copies a recorded log into the
 * working directory, gets the integrator from IntegratorManager and runs one job on a pool thread
 * with a time limit. The job reports each state through ReportProgress, which records it and runs
 * the answer registered for that state in _on, so a test registers its answers before starting the
 * job. All log4net output of the integrator's assembly goes into one static writer, cleared by
 * Use, and the tests look in it for the values the integrator sent.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.Integrator.DalsaTra;
using Xunit;
using static TalbeDex.Integrator.Core.Enums.IntegratorStateEnum;

namespace TalbeDex.Tests.Integrator
{
    /// <summary>
    /// Parallel runs are off because every test overwrites the same sitef-replay.log in the working
    /// directory and clears the same static Log.
    /// </summary>
    [CollectionDefinition("replay", DisableParallelization = true)]
    public class ReplayCollection { }

    /// <summary>
    /// The integrator's jobs on CliSiTefReplay, through IntegratorManager's one integrator. Each test
    /// copies Data/&lt;name&gt;.log to sitef-replay.log in the working directory (the replay reloads it at
    /// every job start) and answers prompts from ReportProgress, as the program does.
    /// </summary>
    [Collection("replay")]
    public class ReplayTests : IReportProgress
    {
        // Every log line, the replay's included (what the integrator sent: buffer=, continua=, confirma=).
        static readonly StringWriter Log = new StringWriter();
        /// <summary>
        /// A static constructor runs once, so the appender is added once and lines are not repeated
        /// per test instance; the pattern keeps only the message, so tests can match plain
        /// substrings.
        /// </summary>
        static ReplayTests() => BasicConfigurator.Configure(LogManager.GetRepository(typeof(IIntegrator).Assembly), new TextWriterAppender { Writer = Log, Layout = new PatternLayout("%message%newline") });

        /// <summary>
        /// Answers keyed by state; a state without an entry is only recorded. The constructor's
        /// print confirmation answer stays until a test replaces it.
        /// </summary>
        readonly Dictionary<IntegratorStateEnum, Action> _on = new Dictionary<IntegratorStateEnum, Action>();
        /// <summary>
        /// Each reported state in order, for checks that a state came at all, such as Print in
        /// AdminTools.
        /// </summary>
        readonly List<IntegratorStateEnum> _states = new List<IntegratorStateEnum>();
        /// <summary>
        /// The integrator of the job in progress, set by Use and read by the answers in _on.
        /// </summary>
        IIntegrator I;

        /// <summary>
        /// xunit makes a new instance for each test, so every test starts with just this answer,
        /// confirming the print.
        /// </summary>
        public ReplayTests() => _on[AwaitingPrintConfirmation] = () => I.NotifyConfirmation(true);

        /// <summary>
        /// Called on the job's thread from inside the integrator, so the answer is given before
        /// ReportProgress returns and the integrator goes on.
        /// </summary>
        void IReportProgress.ReportProgress(IntegratorState state)
        {
            _states.Add(state.State);
            if (_on.TryGetValue(state.State, out var answer)) answer();
        }

        IIntegrator Use(string file)
        {
            // The copy overwrites the previous test's file, so each job replays only the recording
            // named here.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", file + ".log"), "sitef-replay.log", true);
            // Clearing here makes the log assertions see only the lines of this test's job.
            Log.GetStringBuilder().Clear();
            return I = IntegratorManager.Instance.GetIntegrator(IntegratorEnum.SITEF);
        }

        // Fails instead of hanging when a job waits for an answer that never comes.
        static T Run<T>(Func<T> job)
        {
            // On the thread pool the test can stop waiting after 20000 ms instead of blocking
            // forever; a hung job is not cancelled.
            var task = Task.Run(job);
            Assert.True(task.Wait(20000), "job hung");
            // A job that threw makes Result throw an AggregateException carrying it.
            return task.Result;
        }

        /// <summary>
        /// Fixed values the tests expect to come back or be sent, e.g. 12.50m sent as buffer=12,50
        /// in CancelAmountSentWithComma, DocNumber 987654 as buffer=987654 in CancelTransaction,
        /// and ReferenceNumber 000123 in ResolvePendency.
        /// </summary>
        static T Data<T>(T t, CardTypeEnum type = CardTypeEnum.Credit) where T : TransactionData
        {
            t.ReferenceNumber = "000123"; t.Value = 12.50m; t.Installments = 1; t.CardType = type; t.DocNumber = "987654";
            t.Acquirer = AcquirerEnum.Cielo; t.CardNetwork = CardNetworkEnum.VisaCredito; t.Date = new DateTime(2024, 3, 5, 10, 30, 0);
            return t;
        }

        static TransactionData Sale(CardTypeEnum type = CardTypeEnum.Credit) => Data(new TransactionData(), type);

        /// <summary>
        /// The credit recording with its prompts answered: security code 123, confirmation Yes, and
        /// printed as the print confirmation, which decides between confirma=1 and confirma=0.
        /// </summary>
        IntegratorResult Credit(bool printed)
        {
            Use("credit");
            _on[AwaitingSecurityCode] = () => I.Notify("123");
            _on[AwaitingConfirmationOption] = () => I.Notify(ConfirmationEnum.Yes);
            _on[AwaitingPrintConfirmation] = () => I.NotifyConfirmation(printed);
            return Run(() => I.ApproveTransaction(Sale(), this));
        }

        /// <summary>
        /// The message is compared with the enum member's name, as the result carries it as text.
        /// </summary>
        static void Is(IntegratorResult r, OperationStatusEnum status, IntegratorResultEnum message)
        {
            Assert.Equal(status, r.Status);
            Assert.Equal(message.ToString(), r.Message);
        }

        [Fact]
        public void Configure()
        {
            Use("credit");
            Is(I.Configure(new InitData { ServerHost = "127.0.0.1", StoreId = "00000000", TerminalId = "REPLAY01" }), OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            // The sub-merchant fields and TLS token do not show in the result; the check is on the
            // configuration parameters the integrator logged.
            var sub = new InitData { ServerHost = "tls-prod.fiservapp.com", StoreId = "00000000", TerminalId = "REPLAY01", IsSubMerchant = true, Acquirer = "2", PvBillName = "PV", FantasyName = "LOJA TESTE", City = "PORTO ALEGRE", TlsToken = "TOKEN123" };
            Is(I.Configure(sub), OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Contains("paramAdic=[DadosSubAdquirencia=0013PV*LOJA TESTE0212PORTO ALEGRE];[TipoComunicacaoExterna=TLSGWP];[TokenRegistro=TOKEN123];", Log.ToString());
        }

        [Fact] // the replay answered 0 ("no pin pad")
        public void VerifyPinPad() => Assert.Equal(OperationStatusEnum.Success, Use("credit").VerifyPinPad().Status);

        [Fact] // the amount was written in the current culture and read as invariant
        public void CreditSale()
        {
            var culture = CultureInfo.CurrentCulture;
            // Restored in finally, so a failure here leaves the culture of the later tests on this
            // thread unchanged.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR"); // the merchants' machines
            TransactionResult t;
            try { t = Credit(true).Transaction; }
            finally { CultureInfo.CurrentCulture = culture; }
            // Comparing arrays reports every field of a mismatch in one message.
            Assert.Equal(new object[] { "000045", "A1B2C3", 1, 1, 1, "411111", "M", 12.50m }, new object[] { t.DocNumber, t.AuthorizationNumber, t.Acquirer, t.CardNetwork, t.CardType, t.CardBIN, t.TransactionMethod, t.TransactionValue });
            Assert.StartsWith("VIA CLIENTE", t.ReceiptCustomer);
            // The security code given at AwaitingSecurityCode went out as a buffer, and the print
            // confirmed with true went out as confirma=1.
            Assert.Contains("buffer=123,", Log.ToString());
            Assert.Contains("confirma=1", Log.ToString());
        }

        [Fact]
        public void DebitSale()
        {
            Use("debit");
            var r = Run(() => I.ApproveTransaction(Sale(CardTypeEnum.Debit), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal(new object[] { 2, 2, "476173", "I" }, new object[] { r.Transaction.CardType, r.Transaction.CardNetwork, r.Transaction.CardBIN, r.Transaction.TransactionMethod });
            // The debit sale's start was logged with funcao=2.
            Assert.Contains("funcao=2,", Log.ToString());
        }

        [Fact]
        public void TypedSale()
        {
            Use("typed");
            // Option 2 at the typed-or-card prompt leads the recording to the card number prompt
            // answered next.
            _on[TypedOrCard] = () => I.Notify(2);
            _on[AwaitingCardNumberAllowBack] = () => I.NotifyCardData("5555 6666 7777 8884", "12/27", "321");
            var r = Run(() => I.ApproveTransaction(Sale(), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal(new object[] { "556677", "D", "8884" }, new object[] { r.Transaction.DocNumber, r.Transaction.TransactionMethod, r.Transaction.CardBIN });
            // The card number is sent without its spaces and the expiry 12/27 as 1227.
            Assert.Contains("buffer=5555666677778884,", Log.ToString());
            Assert.Contains("buffer=1227,", Log.ToString());
            Assert.Contains("buffer=321,", Log.ToString());
        }

        [Fact]
        public void DeniedSale()
        {
            Use("denied");
            // A Notify without a value acknowledges the message the recording shows.
            _on[AwaitingUserConfirmation] = () => I.Notify();
            var r = Run(() => I.ApproveTransaction(Sale(), this));
            Is(r, OperationStatusEnum.Failed, IntegratorResultEnum.ResultDenied);
            // The gateway message keeps the library's code and the host's text together.
            Assert.Equal("-40: Transação negada pelo SiTef. (05 NAO AUTORIZADA)", r.GatewayMessage);
        }

        [Fact]
        public void FailedPrintUndoesSale()
        {
            var r = Credit(false);
            // Printing answered false gives an Error result that still carries the sale's
            // DocNumber, with confirma=0 in the log.
            Is(r, OperationStatusEnum.Error, IntegratorResultEnum.ResultVoucherPrintError);
            Assert.Equal("000045", r.Transaction.DocNumber);
            Assert.Contains("confirma=0", Log.ToString());
        }

        [Fact]
        public void AbortSale()
        {
            Use("abort");
            // Aborting at the security code prompt is sent as continua=-1 and reported as aborted
            // by the operator.
            _on[AwaitingSecurityCode] = () => I.NotifyAbort();
            Is(Run(() => I.ApproveTransaction(Sale(), this)), OperationStatusEnum.Aborted, IntegratorResultEnum.ResultAbortedByOperator);
            Assert.Contains("continua=-1", Log.ToString());
        }

        [Fact]
        public void CancelTransaction()
        {
            Use("cancel");
            _on[AwaitingAbortConfirmation] = () => I.Notify(AbortOptionEnum.Yes);
            var r = Run(() => I.CancelTransaction(Data(new CancelTransactionData()), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal(12.50m, r.Transaction.TransactionValue);
            Assert.Equal("000049", r.Transaction.DocNumber);
            // The cancellation sends the sale's DocNumber from Data when the library asks for it.
            Assert.Contains("buffer=987654,", Log.ToString());
            Assert.Contains("confirma=1", Log.ToString());
        }

        [Fact] // the amount the library asks for goes as the start's amount does, in pt-BR, whatever the machine's culture
        public void CancelAmountSentWithComma()
        {
            var culture = CultureInfo.CurrentCulture;
            // Under en-US the amount would read 12.50; the expected buffer=12,50 shows the
            // cancellation writes it in pt-BR anyway.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Use("cancel");
            _on[AwaitingAbortConfirmation] = () => I.Notify(AbortOptionEnum.Yes);
            try { Is(Run(() => I.CancelTransaction(Data(new CancelTransactionData()), this)), OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful); }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Contains("buffer=12,50,", Log.ToString());
        }

        [Fact]
        public void ReprintVoucher()
        {
            Use("reprint");
            _on[AwaitingReprintOption] = () => I.NotifyReprintOption(ReprintVoucherOptionEnum.Both);
            var r = Run(() => I.ReprintVoucher(Data(new ReprintVoucherData()), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal("VIA ESTABELECIMENTO (REIMPRESSAO)", r.Transaction.ReceiptMerchant);
            Assert.Contains("buffer=3,", Log.ToString());
            // A reprint finishes without sending any confirmation.
            Assert.DoesNotContain("confirma=", Log.ToString());
        }

        [Fact]
        public void AdminTools()
        {
            Use("admin");
            _on[AwaitingMenuOption] = () => I.Notify(2);
            var t = Sale();
            // IsMenuSale is set on the data for the menu job; option 2 is the answer to its menu
            // prompt.
            t.IsMenuSale = true;
            Is(Run(() => I.AdminTools(t, this)), OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Contains(Print, _states);
            Assert.DoesNotContain("confirma=", Log.ToString());
        }

        [Fact]
        public void ResolvePendency()
        {
            // Runs without Run because it raises no prompts here; the result carries back the
            // request's ReferenceNumber 000123.
            var r = Use("credit").ResolvePendency(Sale());
            Is(r, OperationStatusEnum.Failed, IntegratorResultEnum.ResultTransactionNotFound);
            Assert.Equal("000123", r.Transaction.ReferenceNumber);
        }

        [Fact] // the loader split lines on "\r\n" only; the integrator writes "\n"
        public void S1_OwnLogReplays()
        {
            Credit(true);
            File.WriteAllText("sitef-replay.log", Log.ToString());
            var r = Run(() => I.ApproveTransaction(Sale(), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal("000045", r.Transaction.DocNumber);
        }

        [Fact] // a recorded buffer with "=" in it replays whole, not up to the "="
        public void BufferWithEqualsSignReplaysWhole()
        {
            Use("credit");
            // The file is read whole before it is overwritten, so the replacement lands in the
            // recorded customer receipt.
            File.WriteAllText("sitef-replay.log", File.ReadAllText("sitef-replay.log").Replace("VIA CLIENTE CIELO", "VIA CLIENTE ====== CIELO"));
            _on[AwaitingSecurityCode] = () => I.Notify("123");
            _on[AwaitingConfirmationOption] = () => I.Notify(ConfirmationEnum.Yes);
            var r = Run(() => I.ApproveTransaction(Sale(), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal("VIA CLIENTE ====== CIELO VISA CREDITO R$ 12,50 AUT A1B2C3", r.Transaction.ReceiptCustomer);
        }

        [Fact] // the payment-type menu threw on the DTO's acquirer before the request's
        public void S3_PaymentTypeMenuFallsBackToRequestAcquirer()
        {
            Use("paytype");
            Is(Run(() => I.ApproveTransaction(Sale(), this)), OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            // The payment-type menu was answered with 1 from the acquirer.
            Assert.Contains("buffer=1,", Log.ToString());
        }

        [Fact] // a failed start went on to ContinuaFuncao and reported its -9
        public void S5_StartFailureIsReported()
        {
            // Built directly with NoLink, bypassing IntegratorManager and the replay; the -5
            // expected in the gateway message is the start's code, not ContinuaFuncao's -9.
            var r = new SitefIntegrator(new NoLink(), null).ApproveTransaction(Sale(), this);
            Is(r, OperationStatusEnum.Error, IntegratorResultEnum.ResultConnectionError);
            Assert.StartsWith("-5:", r.GatewayMessage);
        }

        [Fact] // TransactionResult threw when no card-network field came
        public void S6_ReprintWithoutCardNetwork()
        {
            Use("reprint-no132");
            // The option is set in the data and no answer is registered for AwaitingReprintOption.
            var r = Run(() => I.ReprintVoucher(Data(new ReprintVoucherData { ReprintOption = ReprintVoucherOptionEnum.Both }), this));
            Is(r, OperationStatusEnum.Success, IntegratorResultEnum.ResultOperationSuccessful);
            Assert.Equal("VIA CLIENTE (REIMPRESSAO)", r.Transaction.ReceiptCustomer);
        }

        /// <summary>A SiTef client that has no connection: the start answers -5.</summary>
        class NoLink : ICliSiTef
        {
            /// <summary>
            /// Configuration succeeds with 0 so only the start fails.
            /// </summary>
            public int ConfiguraIntSiTefInterativo(string a, string b, string c, short d) => 0;
            public int ConfiguraIntSiTefInterativoEx(string a, string b, string c, short d, string e) => 0;
            public int IniciaFuncaoSiTefInterativo(int a, string b, string c, string d, string e, string f, string g) => -5;
            /// <summary>
            /// Returns -9 so a job that went on past the failed start would show it.
            /// </summary>
            public int ContinuaFuncaoSiTefInterativo(ref int a, ref int b, ref short c, ref short d, byte[] e, int f, int g) => -9;
            public void FinalizaTransacaoSiTefInterativo(short a, string b, string c, string d) { }
            /// <summary>
            /// Pin pad check answers 1.
            /// </summary>
            public int VerificaPresencaPinPad() => 1;
            public int EscreveMensagemPermanentePinPad(string a) => 0;
            public int ObtemQuantidadeTransacoesPendentes(string a, string b) => 0;
        }
    }
}
