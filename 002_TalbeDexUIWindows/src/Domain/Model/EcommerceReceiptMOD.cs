/*
 * Outcome of an ecommerce transaction as shown on a receipt. Every field is text except
 * TransactionStatusId.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class EcommerceReceiptMOD
    {
        public string TransactionStatus { get; set; }
        /// <summary>
        /// Numeric status that goes with the TransactionStatus text above.
        /// </summary>
        public int TransactionStatusId { get; set; }
        public string TransactionDate { get; set; }
        public string Brand { get; set; }
        public string BrandType { get; set; }
        /// <summary>
        /// Amounts, the installment count and the date are stored as strings, so any arithmetic or
        /// comparison has to parse them first.
        /// </summary>
        public string TransactionValue { get; set; }
        public string InstallmentsNumber { get; set; }
        public string InstallmentValue { get; set; }
        public string CardOwnerName { get; set; }
        public string AuthorizationNumber { get; set; }
        /// <summary>
        /// ErrorMsg and ResponseCode describe a failed or declined transaction.
        /// </summary>
        public string ErrorMsg { get; set; }
        public string TransactionNumberAcquirer { get; set; }
        public string ResponseCode { get; set; }
        public string TransactionNumber { get; set; }
    }
}
