/*
 * Generates a revenue receipt from a RevenueReceiptMOD, returned as an EncodedResponseMOD inside a
 * RequestResponse.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface IRevenueReceiptREP
    {
        Task<RequestResponse<EncodedResponseMOD>> generateReceipt(RevenueReceiptMOD receiptMod);
    }
}
