/*
 * Fetches split payment data for a list of catalog item values, which is sent as one query
 * parameter on a GET. The result is unwrapped, and an Error is rethrown as an exception.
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
    class SplitPaymentDataREP : ISplitPaymentDataREP
    {
        public async Task<List<SplitPaymentDataMOD>> GetSplitPaymentData(List<CatalogItemValueMOD> CatalogItemValues)
        {
            QueryObject query1 = new QueryObject("catalogItemValues", CatalogItemValues);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getPaymentDataFromCatalogItemValues", query1).Uri);
            request.Method = "GET";
            
            var requestResult =  await HttpHelper.GetResponseAsync<List<SplitPaymentDataMOD>>(request);
            if (requestResult.Error != null) {
                throw requestResult.Error;
            }
            // Response is returned without a null check, unlike GetTransactionAsync, so a missing
            // payload reaches the caller as null.
            return requestResult.Response;
        }
    }
}
