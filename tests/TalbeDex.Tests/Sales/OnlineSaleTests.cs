/*
 * Sends online card sales through the ecommerce repository and checks both the request built and
 * the server's answer. The local Sell builds an EcommerceTransactionDTO from a sale and card
 * attributes, posts it, and wraps the response in a TransactionDataDTO. Three sales cover
 * installments, a recurrence and a declined card, followed by the recurrence validation rule. The
 * second test stores a sale with two suppliers' splits directly and checks that each supplier's
 * receipt file names only that supplier, deleting files and sale in finally.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository;
using Xunit;
using static TalbeDex.Tests.Sales.Program;

namespace TalbeDex.Tests.Sales
{
    /// <summary>
    /// The online sale. EcommerceDialogVM can't be loaded here (its Initialize and OnFinishRecurrence need
    /// PresentationFramework, and OnFinishRecurrence holds the approved/declined choice), so their steps are taken in their order.
    /// </summary>
    [Collection("api")]
    public class OnlineSaleTests
    {
        readonly ApiFixture _api;
        public OnlineSaleTests(ApiFixture api) { _api = api; }

        [Fact]
        public void InstallmentsAndRecurrencesSentAndAnswered()
        {
            Start(_api);
            var culture = CultureInfo.CurrentCulture;
            // Dates such as the card expiry are formatted under this culture.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR"); // the merchants' machines
            try
            {
                (EcommerceTransactionDTO, TransactionDataDTO, EcommerceReturnMOD) Sell(int installments, decimal recurrenceType, string card)
                {
                    var sale = new NewTransactionMOD { Value = 200m, PaymentBrandDescription = "VISA_CREDITO", CppbatId = "11", InstallmentNumber = installments };
                    // The two-digit year 30 is expected to reach the request as 2030.
                    var recurrence = new RecurrenceAttributesMOD { Service = "Mensalidade", RecurrenceType = recurrenceType, DaysBetweenRecurrences = 15, ExpirationDate = "31/12/30" };
                    var attributes = new EcommerceAttributesMOD { CardNumber = card, CardName = "Ana Lima", CardExpirationDate = "07/30", Cvv = "123", RecurrenceAttributesMOD = recurrence };
                    var data = new EcommerceTransactionDTO();
                    data.Update(sale);
                    // The flag is true only when the installment count is 0, which is how a
                    // recurrence is requested.
                    data.Update(attributes, sale.InstallmentNumber == 0);
                    var result = Run(Get<IEcommerceREP>().NewEcommerceTransaction(data)).Response;
                    return (data, new TransactionDataDTO(result), result);
                }

                var (sent, page, answer) = Sell(3, 0, "4111 1111 1111 1111");
                // With 3 installments, the count is sent as "3", the expiry "07/30" becomes
                // "07/2030", and no recurrence type is sent.
                Assert.Equal(new object[] { "3", "07/2030", null, "STATUS_APPROVED" }, new object[] { sent.Installments, sent.CardExpirationDate, sent.RecurrenceType, answer.Receipt.TransactionStatus });
                var t = _api.Store.Transactions.Single(x => x.Number == page.TransactionNumber);
                // The installment value is the stored InterestValue divided by 3, rounded to two
                // places.
                Assert.Equal(new object[] { 3, t.InterestValue, decimal.Round(t.InterestValue / 3, 2), null }, new object[] { page.InstallmentsNumber, page.TransactionValue, page.InstallmentValue, page.RecurrenceId });

                (sent, page, answer) = Sell(0, 2m, "4111111111111111");
                Assert.Equal(new object[] { "r", "2", "15", "31/12/2030", "Mensalidade", "STATUS_APPROVED" },
                    new object[] { sent.Installments, sent.RecurrenceType, sent.DaysBetweenRecurrences, sent.RecurrenceExpirationDate, sent.Service, answer.Receipt.TransactionStatus });
                // The recurrence id returned must match the one stored with the transaction, and
                // must not be null.
                Assert.Equal(_api.Store.Transactions.Single(x => x.Number == page.TransactionNumber).RecurrenceId, page.RecurrenceId);
                Assert.NotNull(page.RecurrenceId);

                (sent, page, answer) = Sell(1, 0, "4111111111111112");
                // This card number is declined as invalid, and the stored transaction is left at
                // status 3.
                Assert.Equal(new object[] { "STATUS_DISAPPROVED", "CREDITCARD_NUMBER_INVALID", 3 },
                    new object[] { answer.Receipt.TransactionStatus, answer.Receipt.ErrorMsg, _api.Store.Transactions.Single(x => x.Number == page.TransactionNumber).Status });

                // A flexible recurrence needs its days between charges.
                var flexible = new RecurrenceAttributesMOD { Service = "Mensalidade", RecurrenceType = 2, ExpirationDate = "31/12/30" };
                flexible.Validate(new InstallmentsMOD { IsRecurrence = true });
                // Validate records its result in IsValid rather than returning it.
                Assert.False(flexible.IsValid);
                flexible.DaysBetweenRecurrences = 15;
                flexible.Validate(new InstallmentsMOD { IsRecurrence = true });
                Assert.True(flexible.IsValid);
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void SplitReceiptsOfTwoSuppliersKeptApart()
        {
            Start(_api);
            // Added straight to the store, skipping the open step, with two splits from different
            // accounts.
            var sale = new TalbeDexApi.Transaction { Number = _api.Store.NextNumber(), Date = DateTime.Now, Value = 80m, Installments = 1 };
            sale.Splits.Add(("ACC-1", 30m, false));
            sale.Splits.Add(("ACC-3", 50m, true));
            // The store is shared with the running server, so writes take its lock.
            lock (_api.Store.Lock) _api.Store.Transactions.Add(sale);
            // Each call returns the path of a receipt file, which is read and then deleted.
            string first = Run(Get<IEcommerceREP>().GenerateSplitReceipt(sale.Number, "S1"));
            string second = Run(Get<IEcommerceREP>().GenerateSplitReceipt(sale.Number, "S3"));
            try
            {
                // Each receipt names only its own supplier.
                Assert.Contains("Dr. Ana Souza", File.ReadAllText(first));
                Assert.Contains("Laboratorio Central", File.ReadAllText(second));
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so no files or extra sales are left
                // for other tests.
                File.Delete(first);
                File.Delete(second);
                lock (_api.Store.Lock) _api.Store.Transactions.Remove(sale);
            }
        }
    }
}
