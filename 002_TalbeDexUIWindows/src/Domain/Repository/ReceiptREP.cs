/*
 * Sends transaction receipts by email or SMS and updates a transaction's receipts, each as a POST
 * to a local endpoint. Every method wraps its arguments in QueryObject instances, builds the
 * address with HttpHelper.BuildDefaultUri and hands the request to HttpHelper.GetResponseAsync.
 * The task is returned without being awaited or inspected, so any failure has to be checked on the
 * Error of the RequestResponse.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class ReceiptREP : IReceiptREP
    {
        /// <summary>
        /// Both arguments travel as query parameters; nothing is written to the request body here.
        /// </summary>
        public Task<RequestResponse<ErrorMOD>> SendReceiptByEmail(string transactionNumber, string email)
        {
            var query1 = new QueryObject("transactionNumber", transactionNumber);
            var query2 = new QueryObject("email", email);
            var uri = HttpHelper.BuildDefaultUri("local/v2/sendVoucherByEmail",
                                                 query1,
                                                 query2
                                                );

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<ErrorMOD>(request);
        }

        /// <summary>
        /// Works like SendReceiptByEmail, but the number is sent under the parameter name
        /// phoneNumber.
        /// </summary>
        public Task<RequestResponse<ErrorMOD>> SendReceiptBySms(string transactionNumber, string phone)
        {
            var query1 = new QueryObject("transactionNumber", transactionNumber);
            var query2 = new QueryObject("phoneNumber", phone);
            var uri = HttpHelper.BuildDefaultUri("local/v2/sendVoucherBySms",
                                                 query1,
                                                 query2
                                                );

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<ErrorMOD>(request);
        }

        /// <summary>
        /// The whole nsuDTO object is handed to QueryObject as one parameter. The email is
        /// optional.
        /// </summary>
        public Task<RequestResponse<TransactionMOD>> UpdateTransactionReceipts(ReceiptTransactionDataDTO nsuDTO, string email = null)
        {
            UriBuilder uri;
            var query1 = new QueryObject("nsuDTO", nsuDTO);

            // Only a null email leaves the parameter out. An empty string is still sent as an
            // email parameter.
            if (email != null)
            {
                var query2 = new QueryObject("email", email);

                uri = HttpHelper.BuildDefaultUri("local/v2/updateTransactionReceipts",
                     query1,
                     query2
                    );
            }
            else
            {
                uri = HttpHelper.BuildDefaultUri("local/v2/updateTransactionReceipts",
                     query1
                    );
            }
                                                 

            // The request is created from the URI chosen in either branch, so both paths share the
            // same POST call.
            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<TransactionMOD>(request);
        }


    }
}
