/*
 * Pix calls that each take an access token. They return the merchant's Pix configuration, one Pix
 * transaction by id, or that transaction's receipt as raw bytes.
 */
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface IPixServiceREP
    {
        Task<RequestResponse<PixMerchantConfigMOD>> GetPixMerchantConfigAsync(string accessToken);
        Task<RequestResponse<PixTransactionMOD>> GetPixTransactionAsync(string accessToken, string transactionId);
        Task<RequestResponse<byte[]>> GetPixTransactionReceiptAsync(string accessToken, string transactionId);
    }
}
