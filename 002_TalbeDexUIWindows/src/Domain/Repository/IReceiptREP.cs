/*
 * Sends a transaction's receipt by email or SMS, and updates the stored receipts from a
 * ReceiptTransactionDataDTO.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface IReceiptREP
    {
        Task<RequestResponse<ErrorMOD>> SendReceiptByEmail(string transactionNumber, string email);
        Task<RequestResponse<ErrorMOD>> SendReceiptBySms(string transactionNumber, string phone);
        /// <summary>
        /// email defaults to null, so callers may omit it.
        /// </summary>
        Task<RequestResponse<TransactionMOD>> UpdateTransactionReceipts(ReceiptTransactionDataDTO nsuDTO, string email=null);
    }
}
