/*
 * Lists, cancels and fetches pending remote transactions through local v2 endpoints. Each call
 * builds a WebRequest from QueryObject pairs via HttpHelper.BuildDefaultUri and sends it with
 * HttpHelper.GetResponseAsync. The list and cancel calls return the raw RequestResponse for the
 * caller to check. GetTransactionAsync unwraps it and turns both an Error and an empty result into
 * exceptions.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class RemoteTransactionREP : IRemoteTransactionREP
    {
        /// <summary>
        /// Paging and ordering travel as separate query parameters beside the search model. None of
        /// them is validated here.
        /// </summary>
        public Task<RequestResponse<List<RemoteTransactionMOD>>> GetTransactionListAsync(SearchRemoteTransactionMOD requestInfo, int start, int limit, string direction, string sort)
        {
            QueryObject query1 = new QueryObject("searchInputDTO", requestInfo);
            QueryObject query2 = new QueryObject("start", start.ToString());
            QueryObject query3 = new QueryObject("limit", limit.ToString());
            QueryObject query4 = new QueryObject("direction", direction);
            QueryObject query5 = new QueryObject("sort", sort);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getPendingRemoteTransactions", query1, query2, query3, query4, query5).Uri);
            request.Method = "POST";
            return HttpHelper.GetResponseAsync<List<RemoteTransactionMOD>>(request);
        }

        public Task<RequestResponse<bool>> CancelTransactionAsync(string transactionId)
        {
            // The query key is spelled "transactionID" here but "transactionId" in
            // GetTransactionAsync. Each key must match what its endpoint reads.
            QueryObject query1 = new QueryObject("transactionID", transactionId);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/cancelRemoteTransaction", query1).Uri);
            request.Method = "POST";
            return HttpHelper.GetResponseAsync<bool>(request);
        }

        public async Task<RemoteTransactionMOD> GetTransactionAsync(string transactionId)
        {
            QueryObject query1 = new QueryObject("transactionId", transactionId);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getRemoteTransaction", query1).Uri);
            request.Method = "GET";
            var requestResult = await HttpHelper.GetResponseAsync<RemoteTransactionMOD>(request);
            if (requestResult.Error != null)
            {
                throw requestResult.Error;
            }
            // A call that succeeds without a payload is treated as a failure, and the message
            // names the id so the missing transaction can be traced.
            if (requestResult.Response == null)
            {
                throw new Exception("GetTransactionAsync[transactionId=" + transactionId + "] = null");
            }
            return requestResult.Response;
        }
    }
}
