/*
 * Fetches the transaction category options from the local service with a GET on
 * local/v2/getTransactionCategoryOptions. It hands HttpHelper's wrapper back unchanged, so callers
 * must check its Error instead of catching exceptions.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class CategoryREP : ICategoryREP
    {
        /// <summary>
        /// Errors are returned in the wrapper, not thrown.
        /// </summary>
        public Task<RequestResponse<List<CategoryOptionMOD>>> GetTransactionCategoryOptionsAsync()
        {
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getTransactionCategoryOptions").Uri);
            request.Method = "GET";
            return HttpHelper.GetResponseAsync<List<CategoryOptionMOD>>(request);
        }
    }
}
