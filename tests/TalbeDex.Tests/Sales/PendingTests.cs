using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Properties;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>The pending list the sale page settles on each visit.</summary>
    [Collection("api")]
    public class PendingTests
    {
        readonly ApiFixture _api;
        public PendingTests(ApiFixture api) { _api = api; }

        TalbeDexApi.Transaction Sale(int status)
        {
            var t = new TalbeDexApi.Transaction { Number = _api.Store.NextNumber(), Date = DateTime.Now, Status = status, Product = "PINPAD", Type = "C", Value = 10m, InterestValue = 10m, Installments = 1, PaymentBrand = "VISA_CREDITO" };
            lock (_api.Store.Lock) _api.Store.Transactions.Add(t);
            return t;
        }

        // As SaleDialogsVM and CancelDialogsVM buffer a close and a cancel, and SaleDialogsVM a sale left at its print step.
        static BufferDataDTO Close(TalbeDexApi.Transaction t, TransactionBufferStatus status, BufferType type = BufferType.Close) => new BufferDataDTO
        {
            BufferType = type,
            Transaction = new TransactionBufferDataDTO { TransactionNumber = t.Number, Status = status, Nsu = "000123", AuthorizationNumber = "654321", Date = DateTime.Now, MerchantVoucher = "VIA ESTABELECIMENTO", ClientVoucher = "VIA CLIENTE" }
        };

        [Fact] // a close the server refuses neither stops the others nor leaves the list unsaved
        public void PendingCloseAndCancelResolved()
        {
            Start(_api);
            TalbeDexApi.Transaction refused = Sale(5), preApproved = Sale(9), approved = Sale(1), printed = Sale(9);
            var properties = Get<IPropertiesHelper>();
            properties.PendingTransactions = new List<BufferDataDTO> { Close(refused, TransactionBufferStatus.PENDENTE), Close(preApproved, TransactionBufferStatus.APROVADA), Close(approved, TransactionBufferStatus.CANCELADA), Close(printed, TransactionBufferStatus.APROVADA, BufferType.Print) };

            // As NewSaleVM's setup: the entries that went through the integrator, the first of them for ShowPendencyResult.
            var shown = Run(Get<IOfflineBuffer>().ResolvePendencies());

            Assert.Equal(new object[] { 5, 1, "000123", "VIA CLIENTE", 5 }, new object[] { refused.Status, preApproved.Status, preApproved.Nsu, preApproved.ReceiptClient, approved.Status });
            // The sale left at print asks the replay's ResolvePendency, which has no pending transaction, so it is closed as PENDENTE (11).
            Assert.Equal(printed.Number, Assert.Single(shown).TransactionNumber);
            Assert.Equal(11, printed.Status);
            Assert.Empty(properties.PendingTransactions);
        }

        [Fact] // a close and a cancel that can't reach the server settle nothing, so they stay for the next visit
        public void UnreachedCloseAndCancelStayPending()
        {
            Start(_api);
            TalbeDexApi.Transaction preApproved = Sale(9), approved = Sale(1);
            var properties = Get<IPropertiesHelper>();
            properties.PendingTransactions = new List<BufferDataDTO> { Close(preApproved, TransactionBufferStatus.APROVADA), Close(approved, TransactionBufferStatus.CANCELADA) };

            Run(new OffLineBuffer(new CutOff(), properties).ResolvePendencies());
            Assert.Equal(new[] { preApproved.Number, approved.Number }, properties.PendingTransactions.Select(p => p.Transaction.TransactionNumber));

            Run(Get<IOfflineBuffer>().ResolvePendencies());
            Assert.Equal(new[] { 1, 5 }, new[] { preApproved.Status, approved.Status });
            Assert.Empty(properties.PendingTransactions);
        }

        /// <summary>The program's repository, with the server unreachable (a closed port) for the close and the cancel.</summary>
        class CutOff : ITransactionREP
        {
            readonly ITransactionREP _rep = Get<ITransactionREP>();

            static async Task<T> Unreached<T>(Func<Task<T>> call)
            {
                int port = Settings.Default.Port;
                Settings.Default["Port"] = 1;
                try { return await call(); }
                finally { Settings.Default["Port"] = port; }
            }

            public Task<RequestResponse<TransactionReturnMOD>> CloseTransactionAsync(CloseTransactionDTO closeTransaction) => Unreached(() => _rep.CloseTransactionAsync(closeTransaction));
            public Task<RequestResponse<TransactionMOD>> CancelTransactionAsync(ReceiptTransactionDataDTO cancelTransaction) => Unreached(() => _rep.CancelTransactionAsync(cancelTransaction));
            public Task<RequestResponse<TransactionMOD>> GetTransactionDetails(string transactionNumber) => _rep.GetTransactionDetails(transactionNumber);
            public Task<RequestResponse<List<TransactionMOD>>> GetTransactionListAsync(SearchTransactionMOD requestInfo, int start, int limit, string direction, string sort) => throw new NotSupportedException();
            public Task<RequestResponse<TransactionReturnMOD>> OpenTransactionAsync(OpenTransactionDTO newTransaction) => throw new NotSupportedException();
            public Task<RequestResponse<TransactionMOD>> PreApproveTransactionAsync(ReceiptTransactionDataDTO nsuDTO) => throw new NotSupportedException();
            public Task<RequestResponse<PaymentBrandsInstallmentsValuesMOD>> GetPaymentBrandsInstallmentsValue(string saleValue) => throw new NotSupportedException();
        }
    }
}
