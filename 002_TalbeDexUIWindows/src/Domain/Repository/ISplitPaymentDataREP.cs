/*
 * Gets split payment data for a list of catalog item values, returned as a bare list with no
 * RequestResponse wrapper.
 */
using System.Collections.Generic;
using TalbeDex.UI.Windows.Domain.Model;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ISplitPaymentDataREP
    {
        Task<List<SplitPaymentDataMOD>> GetSplitPaymentData(List<CatalogItemValueMOD> CatalogItemValues);
    }
}
