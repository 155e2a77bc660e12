/*
 * Carries what a new sale starts from. TransactionType says whether it comes from a remote
 * transaction, from catalog items with extra values and a discount, or from neither. None is the
 * default because it is the first enum member.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Data
{
    public class NewSaleNavigationDTO
    {
        public enum TransactionTypeEnum
        {
            None, RemoteTransaction, Catalog
        }

        public TransactionTypeEnum TransactionType { get; set; }

        public RemoteTransactionMOD RemoteTransaction { get; set; }

        public List<CatalogItemValueMOD> CatalogItemValues { get; set; }

        public decimal OtherValues { get; set; }

        public decimal Discount { get; set; }
    }
}
