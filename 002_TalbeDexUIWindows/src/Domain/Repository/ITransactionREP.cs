/*
 * Covers the server calls for a card transaction. It lists transactions with filter and paging
 * arguments, opens one from an OpenTransactionDTO, and pre-approves or cancels one from a
 * ReceiptTransactionDataDTO. It also closes one from a CloseTransactionDTO, fetches details by
 * number, and gets installment values per payment brand for a sale value given as text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ITransactionREP
    {
        Task<RequestResponse<List<TransactionMOD>>> GetTransactionListAsync(SearchTransactionMOD requestInfo, int start,int limit,string direction,string sort);
        Task<RequestResponse<TransactionReturnMOD>> OpenTransactionAsync(OpenTransactionDTO newTransaction);
        Task<RequestResponse<TransactionMOD>> PreApproveTransactionAsync(ReceiptTransactionDataDTO nsuDTO);
        Task<RequestResponse<TransactionReturnMOD>> CloseTransactionAsync(CloseTransactionDTO closeTransaction);
        Task<RequestResponse<PaymentBrandsInstallmentsValuesMOD>> GetPaymentBrandsInstallmentsValue(string saleValue);
        Task<RequestResponse<TransactionMOD>> CancelTransactionAsync(ReceiptTransactionDataDTO cancelTransaction);
        Task<RequestResponse<TransactionMOD>> GetTransactionDetails(string transactionNumber);
    }
}
