/*
 * Searches revenue installments with paging and sorting. It POSTs the search model and the paging
 * values as query parameters to the revenueInstallment endpoint and returns the RequestResponse
 * unchecked, so the caller must look at its Error.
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
    class RevenueInstallmentsREP : IRevenueInstallmentsREP
    {
        public Task<RequestResponse<List<Data.RevenueInstallmentDto>>> Find(SearchRevenueInstallmentMOD searchMOD, int start, int limit, string direction, string sort)
        {
            QueryObject query1 = new QueryObject("searchDto", searchMOD);
            QueryObject query2 = new QueryObject("start", start.ToString());
            QueryObject query3 = new QueryObject("limit", limit.ToString());
            // This endpoint reads the sort direction from "dir", not from "direction" as the
            // remote transaction search does.
            QueryObject query4 = new QueryObject("dir", direction);
            QueryObject query5 = new QueryObject("sort", sort);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/revenueInstallment/", query1, query2, query3, query4, query5).Uri);
            request.Method = "POST";
            return HttpHelper.GetResponseAsync<List<Data.RevenueInstallmentDto>>(request);
        }
    }
}
