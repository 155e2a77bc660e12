/*
 * Flat record for one revenue installment: receipt date as text, value, installment number out of
 * InstallmentsCount, client name, numeric revenue category and description, all held in
 * auto-properties with no logic.
 */
namespace TalbeDex.UI.Windows.Data
{
    public class RevenueInstallmentDto
    {
        private string _receiptDate;

        private decimal _value;

        private int _installmentNumber;

        private string _clientName;

        private int _revenueCategory;

        private string _revenueDescription;

        private int _installmentsCount;

        public string ReceiptDate { get; set; }

        public decimal Value { get; set; }

        public int InstallmentNumber { get; set; }

        public string ClientName { get; set; }

        public int RevenueCategory { get; set; }

        public string RevenueDescription { get; set; }

        public int InstallmentsCount { get; set; }
        
    }
}
