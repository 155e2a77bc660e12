using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class AmazonCognitoREP : IAmazonCognitoREP
    {
        /// <summary>
        /// Asks the local service for the terminal's temporary queue credentials. Errors are
        /// returned in the wrapper, not thrown.
        /// </summary>
        public Task<RequestResponse<CognitoTokenMOD>> GetCognitoTokenAsync()
        {
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getCognitoToken").Uri);
            request.Method = "POST";
            return HttpHelper.GetResponseAsync<CognitoTokenMOD>(request);
        }
    }
}
