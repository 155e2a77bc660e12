/*
 * Walks one card sale from opening through approval, close, reprint and cancel, against the shared
 * API fixture and the integrator. Open fills a TransactionDataDTO from the sale and merges the
 * server's open response into it. The test then feeds the integrator's results to the repositories
 * the view models use, and after each step checks the fixture's stored transaction. The class
 * passes itself as IReportProgress so the integrator's prompts get the dialogs' answers. Start
 * must run before any Get, _integrator must be set before the integrator is called, and
 * sitef-replay.log is overwritten before the reprint and again before the cancel.
 */
using System.Linq;
using System.Threading.Tasks;
using TalbeDex.Integrator;
using TalbeDex.Integrator.Core.Data;
using TalbeDex.Integrator.Core.Enums;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using TalbeDex.UI.Windows.ViewModel.Modules.Sale;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>
    /// What SaleDialogsVM, CancelDialogsVM and DetailsVM hand the server and the integrator.
    /// SaleDialogsVM itself can't be loaded (its type needs PresentationFramework), so its steps are taken here in its order.
    /// </summary>
    [Collection("api")]
    public class CardSaleTests : IReportProgress
    {
        /// <summary>
        /// Shared by the "api" collection; its Store is what the assertions read back.
        /// </summary>
        readonly ApiFixture _api;
        /// <summary>
        /// Set at the start of the test; ReportProgress reads it to answer prompts.
        /// </summary>
        IIntegrator _integrator;
        public CardSaleTests(ApiFixture api) { _api = api; }

        // The answers SaleDialogsVM / CancelDialogsVM give the replay's prompts.
        void IReportProgress.ReportProgress(IntegratorState s)
        {
            // One answer per awaited state; any other state is ignored.
            if (s.State == IntegratorStateEnum.AwaitingSecurityCode) _integrator.Notify("123");
            else if (s.State == IntegratorStateEnum.AwaitingConfirmationOption) _integrator.Notify(ConfirmationEnum.Yes);
            else if (s.State == IntegratorStateEnum.AwaitingAbortConfirmation) _integrator.Notify(AbortOptionEnum.Yes);
            else if (s.State == IntegratorStateEnum.AwaitingPrintConfirmation) _integrator.NotifyConfirmation(true);
        }

        /// <summary>
        /// Order matters: the sale is copied in first, the open request is built from that, and the
        /// server's response is then merged into the same object, which is where TransactionNumber
        /// comes from.
        /// </summary>
        internal static TransactionDataDTO Open(NewTransactionMOD sale)
        {
            var data = new TransactionDataDTO();
            data.Update(sale);
            data.Update(Run(Get<ITransactionREP>().OpenTransactionAsync(new OpenTransactionDTO(data))).Response);
            return data;
        }

        /// <summary>
        /// The client name is padded with spaces so the first assertion can check that it is stored
        /// trimmed.
        /// </summary>
        internal static NewTransactionMOD Visa() => new NewTransactionMOD { PaymentBrandDescription = "VISA_CREDITO", Value = 100m, Type = "C", InstallmentNumber = 2, ClientName = " Ana Lima ", CppbatId = "11", AcquirerID = "1" };

        [Fact]
        public void SaleClosesApprovedThenCancelsAndReprints()
        {
            Start(_api);
            _integrator = Get<IIntegrator>();
            var data = Open(Visa());
            // Single throws unless exactly one stored transaction has this number.
            var t = _api.Store.Transactions.Single(x => x.Number == data.TransactionNumber);
            Assert.Equal(new object[] { 100m, 2, "Ana Lima", "C" }, new object[] { t.Value, t.Installments, t.ClientName, t.Type });

            // The integrator is sent InterestValue rather than Value, and type "C" maps to Credit
            // with anything else Debit.
            var result = Run(Task.Run(() => _integrator.ApproveTransaction(new TransactionData
            {
                Value = data.InterestValue, Installments = data.InstallmentsNumber, ReferenceNumber = data.TransactionNumber, Acquirer = data.Acquirer,
                CardNetwork = (CardNetworkEnum)data.PaymentBrand, CardType = data.Type == "C" ? CardTypeEnum.Credit : CardTypeEnum.Debit, Date = data.TransactionDate
            }, this)));
            // This status is both asserted and carried into the close request.
            var status = result.Status.ToTransactionStatus(false);
            Assert.Equal(TransactionStatusEnum.APPROVED, status);

            // The close takes its fields from the integrator's result, then the client data from
            // the opened sale.
            var close = new CloseTransactionDTO();
            close.Update(result.Transaction, status);
            close.UpdateClientData(data);
            Run(Get<ITransactionREP>().CloseTransactionAsync(close));
            // The close sets the stored transaction's status to 1 and records the NSU and card
            // BIN.
            Assert.Equal(new object[] { 1, "000045", "411111" }, new object[] { t.Status, t.Nsu, t.CardBin });
            Assert.StartsWith("VIA CLIENTE", t.ReceiptClient);

            // DetailsVM's reprint, through ReprintDialogsVM, then updateTransactionReceipts.
            var details = Run(Get<ITransactionREP>().GetTransactionDetails(t.Number)).Response;
            // Overwrite is true so a file from an earlier step or run is replaced; the target path
            // is relative to the working directory.
            System.IO.File.Copy(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "reprint.log"), "sitef-replay.log", true);
            var reprint = Run(ReprintDialogsVM.Create(details).GetIntegratorReceipt());
            Assert.Equal(OperationStatusEnum.Success, reprint.Status);
            var receipt = new ReceiptTransactionDataDTO();
            receipt.Update(reprint.Transaction);
            Run(Get<IReceiptREP>().UpdateTransactionReceipts(receipt));
            // The reprint replaces the stored merchant receipt.
            Assert.Equal("VIA ESTABELECIMENTO (REIMPRESSAO)", t.ReceiptMerchant);

            // The integrator's cancellation result goes to cancelPinpadTransaction.
            System.IO.File.Copy(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data", "cancel.log"), "sitef-replay.log", true);
            // The cancel uses the stored transaction's NSU, set by the close, and the acquirer
            // from the opened sale.
            var cancel = Run(Task.Run(() => _integrator.CancelTransaction(new CancelTransactionData { ReferenceNumber = t.Number, Value = t.InterestValue, DocNumber = t.Nsu, Date = t.Date, Acquirer = data.Acquirer }, this)));
            Assert.Equal(OperationStatusEnum.Success, cancel.Status);
            var cancelData = new ReceiptTransactionDataDTO();
            cancelData.Update(cancel.Transaction);
            Assert.Equal(t.Number, cancelData.TransactionNumber);
            Assert.Null(Run(Get<ITransactionREP>().CancelTransactionAsync(cancelData)).Error);
            // A successful cancel leaves the stored status at 5.
            Assert.Equal(5, t.Status);
        }
    }
}
