/*
 * Wraps the local v2 e-commerce endpoints. Each method packs its arguments into QueryObject pairs,
 * builds the URI with HttpHelper.BuildDefaultUri, and sends a WebRequest through
 * HttpHelper.GetResponseAsync. The contract, receipt and email calls return the RequestResponse
 * unchecked, while NewEcommerceTransaction and VerifyRisk rethrow its Error. GenerateSplitReceipt
 * breaks this pattern: it saves a PDF to disk with WebClient and returns the file path.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using System;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    class EcommerceREP : IEcommerceREP
    {
        /// <summary>
        /// Sends the recurrence id and client email as query parameters of a POST with no body. Any
        /// Error stays in the returned RequestResponse for the caller to check.
        /// </summary>
        public Task<RequestResponse<ErrorMOD>> SendRecurrenceContractByEmail(string recurId, string email)
        {
            QueryObject query1 = new QueryObject("recurId", recurId);
            QueryObject query2 = new QueryObject("clientEmail", email);
            var request =
                WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/sendRecurrenceContractByEmail", query1, query2).Uri);
            request.Method = "POST";
            return HttpHelper.GetResponseAsync<ErrorMOD>(request);

        }

        /// <summary>
        /// Returns the contract as an EncodedResponseMOD, not a file, so decoding or saving it is
        /// left to the caller.
        /// </summary>
        public Task<RequestResponse<EncodedResponseMOD>> GenerateRecurrenceContract(string recurId)
        {
            QueryObject query1 = new QueryObject("recurId", recurId);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/recurrencePdfContract", query1).Uri);
            request.Method = "GET";
            return  HttpHelper.GetResponseAsync<EncodedResponseMOD>(request);

        }

        public Task<RequestResponse<EncodedResponseMOD>> GenerateEcommerceReceipt(string transactionNumber)
        {
            QueryObject query1 = new QueryObject("transactionNumber", transactionNumber);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getReceiptPDF", query1).Uri);
            request.Method = "GET";
            return HttpHelper.GetResponseAsync<EncodedResponseMOD>(request);
        }

        /// <summary>
        /// The download finishes synchronously before the already-completed Task is returned. A
        /// failed download throws from DownloadFile instead of being reported through a
        /// RequestResponse.
        /// </summary>
        public Task<string> GenerateSplitReceipt(string transactionNumber, string supplierId)
        {
            QueryObject query1 = new QueryObject("transactionNumber", transactionNumber);
            QueryObject query2 = new QueryObject("supplierId", supplierId);
            UriBuilder uri = HttpHelper.BuildDefaultUri("local/v2/getReceiptSplitPDF", query1, query2);

            // The file name uses the transaction number and the supplier, so split receipts for
            // different suppliers of one transaction go to their own paths.
            string PATH = DocumentHelper.generateDownloadFolderPath("Voucher" + transactionNumber + "_" + supplierId + ".pdf");
            using (var client = new WebClient())
            {
                client.DownloadFile(uri.Uri, PATH);
            }

            return Task.FromResult(PATH);
        }

        /// <summary>
        /// The whole DTO travels as one query parameter. On success the full RequestResponse is
        /// returned, so callers still read its Response.
        /// </summary>
        public async Task<RequestResponse<EcommerceReturnMOD>> NewEcommerceTransaction(EcommerceTransactionDTO eCommerceTransactionDTO)
        {
            QueryObject query1 = new QueryObject("eCommerceTransactionDto", eCommerceTransactionDTO);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/newTransaction", query1).Uri);
            request.Method = "POST";
            var requestResult = await HttpHelper.GetResponseAsync<EcommerceReturnMOD>(request);
            if (requestResult.Error != null) {
                throw requestResult.Error;
            }   
            return requestResult;

        }

        public async Task<RequestResponse<RiskMOD>> VerifyRisk(decimal value, int installmentsNumber)
        {
            // The en-US culture fixes the decimal separator to a dot. For example, 1234.5m is sent
            // as "1234.5" even where the machine culture would write "1234,5".
            QueryObject query1 = new QueryObject("value", value.ToString(CultureInfo.GetCultureInfo("en-US")));
            QueryObject query2 = new QueryObject("installmentsNumber", installmentsNumber.ToString());
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/verifyRisk",  query1, query2).Uri);
            request.Method = "POST";

            var requestResult = await HttpHelper.GetResponseAsync<RiskMOD>(request);
            if (requestResult.Error != null) {
                throw requestResult.Error;
            }   
            return requestResult;
        }
    }
}
