/*
 * Searches revenue installments with a filter plus start, limit, direction and sort arguments, the
 * same paging shape the other list calls use.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{ 
    public interface IRevenueInstallmentsREP
    {
        Task<RequestResponse<List<RevenueInstallmentDto>>> Find(SearchRevenueInstallmentMOD searchMOD, int start, int limit, string direction, string sort);
    }
}
