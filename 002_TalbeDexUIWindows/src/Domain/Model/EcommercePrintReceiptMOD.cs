/*
 * Receipt data for printing: transaction fields plus merchant identity, recurrence details and
 * page layout settings.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    /// <summary>
    /// Inherits every transaction field from EcommerceReceiptMOD, so one object carries both the
    /// data and the print settings.
    /// </summary>
    public class EcommercePrintReceiptMOD : EcommerceReceiptMOD
    {
        public string MerchantName { get; set; }
        public string MerchantDocumentType { get; set; }
        public string MerchantDocument { get; set; }
        public string CostumerCardNumber { get; set; }
        public string PagNumber { get; set; }
        public string ReceiptName { get; set; }
        public string SignerCls { get; set; }
        /// <summary>
        /// PageWidth, Margin and FontSize are integers, while LogoWidth below is kept as text.
        /// </summary>
        public int PageWidth { get; set; }
        public int Margin { get; set; }
        public int FontSize { get; set; }                        
        public string SalePointBillName { get; set; }
        public string LogoWidth { get; set; }
        public string ReceiptLogoPath { get; set; }
        /// <summary>
        /// RecurrenceId is only meaningful for a transaction marked as recurring.
        /// </summary>
        public bool IsRecurrenceTransaction { get; set; }        
        public string RecurrenceId { get; set; }
        public string BillName { get; set; }
    }
}
