/*
 * Adds a revenue from a RevenueMOD or for a transaction number, and searches revenues with a
 * filter plus start, limit, direction and sort. Each reply is wrapped in RequestResponse.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{ 
    public interface IRevenueREP
    {
        Task<RequestResponse<RevenueDto>> AddRevenue(RevenueMOD revenueMod);
        Task<RequestResponse<RevenueDto>> AddRevenueForTransaction(string transactionNumber);
        Task<RequestResponse<List<RevenueDto>>> Find(SearchRevenueMOD searchRevenueMOD, int start, int limit, string direction, string sort);
    }
}
