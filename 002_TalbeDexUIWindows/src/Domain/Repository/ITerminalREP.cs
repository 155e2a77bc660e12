/*
 * Checks real-time terminal info by sending the local and updated version strings, and marks the
 * terminal offline. Both replies come in RequestResponse.
 */
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Data;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ITerminalREP
    {
        Task<RequestResponse<RealTimeInfoDTO>> CheckRealTimeInfoAsync(string localVersion, string updatedVersion);
        Task<RequestResponse<ErrorMOD>> SetOfflineAsync();
    }
}
