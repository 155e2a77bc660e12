/*
 * Bundles a sale's transaction data, the CancellationTokenSource for its pending work, an
 * ecommerce flag and an error message.
 */
using System.Threading;

namespace TalbeDex.UI.Windows.Data
{
    public class SaleResultNavigationDTO
    {
        public TransactionDataDTO TransactionData { get; set; }

        public CancellationTokenSource CancellationTokenSource { get; set; }

        public bool IsEcommerce { get; set; }

        public string ErrorMsg { get; set; }
    }
}
