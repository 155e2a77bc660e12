/*
 * Loads the list of transaction category options asynchronously, wrapped in a RequestResponse so
 * callers can check for an error.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ICategoryREP
    {
        Task<RequestResponse<List<CategoryOptionMOD>>> GetTransactionCategoryOptionsAsync();
    }
}
