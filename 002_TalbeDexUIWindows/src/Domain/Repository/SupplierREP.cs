/*
 * Looks up the suppliers of one transaction. The transaction number goes in the query of a GET to
 * local/v2/getSuppliers, and the wrapped answer is unwrapped, so callers get either the list or an
 * exception.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class SupplierREP : ISupplierREP
    {
        /// <summary>
        /// Unwraps the response: a request error is thrown and only the list is returned.
        /// </summary>
        public async Task<List<SupplierMOD>> getSuppliers(string transactionNumber)
        {
            QueryObject query1 = new QueryObject("transactionNumber", transactionNumber);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getSuppliers", query1).Uri);
            request.Method = "GET";

            var requestResult = await HttpHelper.GetResponseAsync<List<SupplierMOD>>(request);
            // Throwing the wrapper's own exception object passes its type and message through, so
            // callers can still test it, e.g. with IsComunicationError.
            if (requestResult.Error != null)
            {
                throw requestResult.Error;
            }
            return requestResult.Response;
        }
    }
}
