using System;
using System.Collections.Generic;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.ViewModel.Helpers;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>J28: the pending list the sale page settles on each visit.</summary>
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

        [Fact] // issue 9 item 7: a close the server refuses neither stops the others nor leaves the list unsaved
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
    }
}
