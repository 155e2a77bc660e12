/*
 * Adds and searches revenue entries through local POST endpoints. Each method turns its arguments
 * into query parameters, builds the address with HttpHelper.BuildDefaultUri and returns the
 * GetResponseAsync task as it is. Nothing here throws on a failed call, so callers must check
 * Error on the result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using log4net;
using System.IO;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class RevenueREP : IRevenueREP
    {
        /// <summary>
        /// The whole revenue model is sent as a single parameter named dto.
        /// </summary>
        public Task<RequestResponse<RevenueDto>> AddRevenue(RevenueMOD revenueMod)
        {
            var query = new QueryObject("dto", revenueMod);

            var uri = HttpHelper.BuildDefaultUri("local/revenue/add",
                     query
                    );

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<RevenueDto>(request);
        }

        /// <summary>
        /// Only the transaction number is sent. The endpoint name says it adds the revenue together
        /// with its installments.
        /// </summary>
        public Task<RequestResponse<RevenueDto>> AddRevenueForTransaction(string transactionNumber)
        {
            var query = new QueryObject("transactionNumber", transactionNumber);

            var uri = HttpHelper.BuildDefaultUri("local/revenue/addRevenueAndInstallments",
                     query
                    );

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<RevenueDto>(request);
        }

        /// <summary>
        /// The paging and sort values go out as separate parameters next to the search model. For
        /// example, start 20 and limit 10 become the text values "20" and "10".
        /// </summary>
        public Task<RequestResponse<List<RevenueDto>>> Find(SearchRevenueMOD searchRevenueMOD , int start, int limit, string direction, string sort)
        {
            var query1 = new QueryObject("revenueSearchFieldsDto", searchRevenueMOD);
            // The integers are converted with ToString, so they follow the current culture's
            // number formatting.
            var query2 = new QueryObject("start", start.ToString());
            var query3 = new QueryObject("limit", limit.ToString());
            var query4 = new QueryObject("direction", direction);
            var query5 = new QueryObject("sort", sort);

            // This path ends with a slash, unlike the other endpoints in this class.
            var uri = HttpHelper.BuildDefaultUri("local/revenue/",
                                                query1,
                                                query2,
                                                query3,
                                                query4,
                                                query5
                                               );

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<List<RevenueDto>>(request);
        }
    }
}
