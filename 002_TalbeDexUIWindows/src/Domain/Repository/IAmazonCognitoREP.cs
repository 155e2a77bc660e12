/*
 * Fetches a Cognito token asynchronously, wrapped in a RequestResponse that holds the token or an
 * Error.
 */
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface IAmazonCognitoREP
    {
        Task<RequestResponse<CognitoTokenMOD>> GetCognitoTokenAsync();
    }
}
