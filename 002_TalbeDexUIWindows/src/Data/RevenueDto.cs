/*
 * Flat revenue record with its id, its date as text, its value, the installment count, the client
 * name, and the revenue category name and id, all held in auto-properties with no logic.
 */
namespace TalbeDex.UI.Windows.Data
{
    public class RevenueDto
    {
        private string _date;

        private decimal _value;

        private int _installmentsNumber;

        private string _clientName;

        private string _revenueCategory;

        private int _revenueCategoryId;

        public string RevenueId { get; set; }

        public string Date { get; set; }

        public decimal Value { get; set; }

        public int InstallmentsNumber { get; set; }

        public string ClientName { get; set; }

        public string RevenueCategory { get; set; }
        
        public int RevenueCategoryId { get; set; }
    }
}
