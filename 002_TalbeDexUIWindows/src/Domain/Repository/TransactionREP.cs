/*
 * Covers the transaction lifecycle against local v2 endpoints: history, plan fees, opening,
 * cancelling, pre-approving, closing and details. Every method builds query parameters with
 * QueryObject, creates a POST request for the address from HttpHelper.BuildDefaultUri and awaits
 * HttpHelper.GetResponseAsync. Error handling differs by method.
 * GetPaymentBrandsInstallmentsValue, OpenTransactionAsync and CloseTransactionAsync throw the
 * response's Error, while the rest return it for the caller to check. Cancel, pre-approve and
 * close write entry and exit log lines marked with >> and <<.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using log4net;
using System.Net;
using System.IO;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class TransactionREP : ITransactionREP
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection rather than a
        /// typeof expression.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The search model, paging and sort settings each become a query parameter, with start and
        /// limit sent as text.
        /// </summary>
        public async Task<RequestResponse<List<TransactionMOD>>> GetTransactionListAsync(SearchTransactionMOD requestInfo, int start, int limit, string direction, string sort)
        {
            var query1 = new QueryObject("searchSalesDTO", requestInfo);
            var query2 = new QueryObject("start", start.ToString());
            var query3 = new QueryObject("limit", limit.ToString());

            var query4 = new QueryObject("direction", direction);
            var query5 = new QueryObject("sort", sort);

            var uri = HttpHelper.BuildDefaultUri("local/v2/getTransactionHistory",
                                                    query1,
                                                    query2,
                                                    query3,
                                                    query4,
                                                    query5);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            // Awaiting only unwraps the task. A failed call comes back with Error set, not as an
            // exception.
            return await HttpHelper.GetResponseAsync<List<TransactionMOD>>(request);
        }

        public async Task<RequestResponse<PaymentBrandsInstallmentsValuesMOD>> GetPaymentBrandsInstallmentsValue(string saleValue)
        {
            // The sale value is passed on exactly as the caller formatted it.
            var query1 = new QueryObject("saleValue", saleValue);

            var uri = HttpHelper.BuildDefaultUri("local/v2/getPlanFees",
                                                    query1);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            var response = await HttpHelper.GetResponseAsync<PaymentBrandsInstallmentsValuesMOD>(request);

            // Turning Error into an exception means that a response returned from here always has
            // a null Error, so callers need try/catch rather than an Error check.
            if (response.Error != null)
            {
                throw response.Error;
            }

            return response;
        }

        public async Task<RequestResponse<TransactionReturnMOD>> OpenTransactionAsync(OpenTransactionDTO newTransaction)
        {
            var query1 = new QueryObject("newTransaction", newTransaction);

            var uri = HttpHelper.BuildDefaultUri("local/v2/openTransaction",
                                                    query1);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            var response = await HttpHelper.GetResponseAsync<TransactionReturnMOD>(request);
            // Same rule as the plan fee call: a failed open throws, and a success returns a
            // response with no error.
            if (response.Error != null)
            {
                throw response.Error;
            }
            return response;
        }

        public async Task<RequestResponse<TransactionMOD>> CancelTransactionAsync(ReceiptTransactionDataDTO cancelTransaction)
        {
            // Cancelling goes through the endpoint named cancelPinpadTransaction.
            log.Info(">>cancelPinpadTransaction");

            var query1 = new QueryObject("cancelTransaction", cancelTransaction);
            var uri = HttpHelper.BuildDefaultUri("local/v2/cancelPinpadTransaction",
                                                    query1);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            var server_response = await HttpHelper.GetResponseAsync<TransactionMOD>(request);

            // The exit line is logged even when the response carries an error, because Error is
            // not inspected here.
            log.Info("<<cancelPinpadTransaction");
            return server_response;
        }

        /// <summary>
        /// Follows the same pattern as cancel: the DTO goes out as nsuDTO, and any error is left in
        /// the response.
        /// </summary>
        public async Task<RequestResponse<TransactionMOD>> PreApproveTransactionAsync(ReceiptTransactionDataDTO nsuDTO)
        {
            log.Info(">>preApproveTransaction");

            var query1 = new QueryObject("nsuDTO", nsuDTO);
            var uri = HttpHelper.BuildDefaultUri("local/v2/preApproveTransaction",
                                                    query1);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            var server_response = await HttpHelper.GetResponseAsync<TransactionMOD>(request);

            log.Info("<<preApproveTransaction");
            return server_response;
        }

        public async Task<RequestResponse<TransactionReturnMOD>> CloseTransactionAsync(CloseTransactionDTO closeTransaction)
        {
            log.Info(">>closeTransaction");

            var query1 = new QueryObject("closeTransaction", closeTransaction);
            // This line reads properties of closeTransaction, so a null argument fails here before
            // any request is sent.
            log.Info(String.Format("FlowAcquirer={0}, FlowPaymentBrand={1}", closeTransaction.FlowAcquirer, closeTransaction.FlowPaymentBrand));
            var uri = HttpHelper.BuildDefaultUri("local/v2/closeTransaction",
                                                    query1);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            // The request is sent only after the flow values have been logged, so the log shows
            // what was submitted even when the call fails.
            var response = await HttpHelper.GetResponseAsync<TransactionReturnMOD>(request);
            if (response.Error != null)
            {
                throw response.Error;
            }

            // The exit line appears only on success, because a failing response throws above
            // before this point.
            log.Info("<<closeTransaction");
            return response;
        }

        /// <summary>
        /// Fetches one transaction by its number. Like the history call, it leaves any error in the
        /// response for the caller.
        /// </summary>
        public async Task<RequestResponse<TransactionMOD>> GetTransactionDetails(string transactionNumber)
        {
            var query1 = new QueryObject("transactionNumber", transactionNumber);
            var uri = HttpHelper.BuildDefaultUri("local/v2/getTransactionDetails",
                                                    query1);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return await HttpHelper.GetResponseAsync<TransactionMOD>(request);
        }
    }
}
