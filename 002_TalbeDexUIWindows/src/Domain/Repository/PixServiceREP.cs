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
            var _request = CreateRequest("local/v2/pix/merchant-config", accessToken);
            return HttpHelper.GetResponseAsync<PixMerchantConfigMOD>(_request);
        }

        public Task<RequestResponse<PixTransactionMOD>> GetPixTransactionAsync(string accessToken, string transactionId)
        {
            QueryObject param1 = new QueryObject("transactionId", transactionId);
            var _request = CreateRequest("local/v2/pix/transaction", accessToken, param1);
            return HttpHelper.GetResponseAsync<PixTransactionMOD>(_request);
        }

        /// <summary>
        /// The body is the PDF in base64 text.
        /// </summary>
        public Task<RequestResponse<byte[]>> GetPixTransactionReceiptAsync(string accessToken, string transactionId)
        {
            QueryObject param1 = new QueryObject("transactionId", transactionId);
            var _request = CreateRequest("local/v2/pix/transaction-receipt", accessToken, param1);
            return HttpHelper.GetFileResponseAsync(_request);
        }

        private static WebRequest CreateRequest(string path, string accessToken, params QueryObject[] query)
        {
            var _request = WebRequest.Create(HttpHelper.BuildCustomUri(path, Settings.Default.EvoApiHost, query).Uri);
            _request.Method = "GET";
            _request.Headers[HttpRequestHeader.Authorization] = "Bearer " + accessToken;
            return _request;
        }
    }
}
