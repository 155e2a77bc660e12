/*
 * Groups the e-commerce calls. It sends recurrence contracts by email or returns them as encoded
 * documents, builds receipts for a transaction or a supplier split, creates a transaction and
 * checks the risk of a value and installment count.
 */
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface IEcommerceREP
    {
        Task<RequestResponse<ErrorMOD>> SendRecurrenceContractByEmail(string recurId, string email);
        Task<RequestResponse<EncodedResponseMOD>> GenerateRecurrenceContract(string recurId);
        Task<RequestResponse<EncodedResponseMOD>> GenerateEcommerceReceipt(string transactionNumber);
        /// <summary>
        /// Unlike the other calls here, returns a bare string with no RequestResponse wrapper.
        /// </summary>
        Task<string> GenerateSplitReceipt(string transactionNumber, string supplierId);
        Task<RequestResponse<EcommerceReturnMOD>> NewEcommerceTransaction(EcommerceTransactionDTO ecommerceTransactionDTO);
        Task<RequestResponse<RiskMOD>> VerifyRisk(decimal value, int installmentsNumber);
    }
}
