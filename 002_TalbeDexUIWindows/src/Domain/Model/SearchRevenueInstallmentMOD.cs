/*
 * Search filters for revenue installments: receipt period, revenue category and client name, all
 * as text.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SearchRevenueInstallmentMOD
    {
        public string ReceiptPeriod { get; set; }
        public string RevenueCategory { get; set; }
        public string ClientName { get; set; }
    }
}
