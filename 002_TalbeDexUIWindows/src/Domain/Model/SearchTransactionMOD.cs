/*
 * Search filters for transactions: date, merchant status, transaction categories and a name, all
 * as text.
 */
using MahApps.Metro;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SearchTransactionMOD 
    {
        public string Date { get; set; }
        public string StatusMerchant { get; set; }
        public string TransactionCategories { get; set; }
        public string Name { get; set; }
    }
}
