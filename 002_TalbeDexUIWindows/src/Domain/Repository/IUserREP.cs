/*
 * Handles the user session: authenticating with credentials, loading setup data with an option to
 * reset the TLS token, getting access and user tokens, and logging out.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Domain.Repository.Response;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface IUserREP
    {
        Task<RequestResponse<SettingsMOD>> AuthenticateAsync(CredentialsMOD credentials);
        Task<RequestResponse<SetupMOD>> GetSetupDataAsync(bool mustResetTlsToken);
        Task<RequestResponse<UserAccessTokenMOD>> GetAccessTokenAsync();
        Task<RequestResponse<UserTokenMOD>> GetUserTokenAsync();
        Task<RequestResponse<ErrorMOD>> LogoutAsync();
    }
}
