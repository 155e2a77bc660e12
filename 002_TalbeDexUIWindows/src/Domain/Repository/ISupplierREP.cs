/*
 * Gets the suppliers tied to a transaction number as a plain list.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ISupplierREP
    {
        Task<List<SupplierMOD>> getSuppliers(string transactionNumber);
    }
}
