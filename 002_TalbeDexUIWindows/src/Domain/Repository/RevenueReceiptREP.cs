/*
 * Asks the server to generate receipts for a RevenueReceiptMOD. The model is sent as the single
 * "receiptDto" query parameter of a POST, and the encoded result comes back unchecked in a
 * RequestResponse.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using System;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    class RevenueReceiptREP : IRevenueReceiptREP
    {
        public Task<RequestResponse<EncodedResponseMOD>> generateReceipt(RevenueReceiptMOD receiptMod)
        {
            QueryObject query1 = new QueryObject("receiptDto", receiptMod);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("/local/v2/generateReceipts", query1).Uri);
            request.Method = "POST";
            return HttpHelper.GetResponseAsync<EncodedResponseMOD>(request);
        }
    }
}
