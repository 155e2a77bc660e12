using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Properties;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    /// <summary>
    /// Calls the Pix API on EvoApiHost. It sends no terminal credentials: the user's access token
    /// goes in the Authorization header instead. Errors are returned in the wrapper, not thrown.
    /// </summary>
    public class PixServiceREP : IPixServiceREP
    {
        public Task<RequestResponse<PixMerchantConfigMOD>> GetPixMerchantConfigAsync(string accessToken)
        {
            var request = CreateRequest("local/v2/pix/merchant-config", accessToken);
            return HttpHelper.GetResponseAsync<PixMerchantConfigMOD>(request);
        }

        public Task<RequestResponse<PixTransactionMOD>> GetPixTransactionAsync(string accessToken, string transactionId)
        {
            QueryObject query1 = new QueryObject("transactionId", transactionId);
            var request = CreateRequest("local/v2/pix/transaction", accessToken, query1);
            return HttpHelper.GetResponseAsync<PixTransactionMOD>(request);
        }

        /// <summary>
        /// The body is the PDF in base64 text.
        /// </summary>
        public Task<RequestResponse<byte[]>> GetPixTransactionReceiptAsync(string accessToken, string transactionId)
        {
            QueryObject query1 = new QueryObject("transactionId", transactionId);
            var request = CreateRequest("local/v2/pix/transaction-receipt", accessToken, query1);
            return HttpHelper.GetFileResponseAsync(request);
        }

        private static WebRequest CreateRequest(string path, string accessToken, params QueryObject[] query)
        {
            var request = WebRequest.Create(HttpHelper.BuildCustomUri(path, Settings.Default.EvoApiHost, query).Uri);
            request.Method = "GET";
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + accessToken;
            return request;
        }
    }
}
