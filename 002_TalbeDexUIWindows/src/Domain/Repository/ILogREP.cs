/*
 * Uploads a log file with a token, or sends one LogMOD entry through the GELF call, each wrapped
 * in RequestResponse.
 */
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ILogREP
    {
        Task<RequestResponse<ErrorMOD>> SendFileAsync(string path, string token);
        Task<RequestResponse<object>> SendGelfAsync(LogMOD log);
    }
}
