/*
 * Lists remote transactions with a filter plus start, limit, direction and sort arguments, fetches
 * one by id without a wrapper, and cancels one, returning a bool.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{ 
    public interface IRemoteTransactionREP
    {
        Task<RequestResponse<List<RemoteTransactionMOD>>> GetTransactionListAsync(SearchRemoteTransactionMOD requestInfo, int start, int limit, string direction, string sort);
        Task<RemoteTransactionMOD> GetTransactionAsync(string transactionId);
        Task<RequestResponse<bool>> CancelTransactionAsync(string transactionId);
    }
}
