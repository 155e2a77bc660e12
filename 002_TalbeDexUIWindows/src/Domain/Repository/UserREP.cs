/*
 * Handles the user session: login, setup data, user and access tokens, and logout. Each method
 * builds a request for HttpHelper.GetResponseAsync, and most use POST. GetSetupDataAsync is the
 * only method that inspects the result. It turns communication failures into a RetryException and
 * rethrows any other error, while the other methods return the raw task for the caller to check.
 */
using System;
using System.Threading.Tasks;
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Helper.Extensions;
using System.Net;
using log4net;
using System.IO;


namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class UserREP : IUserREP
    {
        /// <summary>
        /// The credentials are sent as loginDTO.
        /// </summary>
        public Task<RequestResponse<SettingsMOD>> AuthenticateAsync(CredentialsMOD credentials)
        {
            var query = new QueryObject("loginDTO", credentials);

            // Login builds its address with BuildCustomUri and a path starting with a slash, while
            // every other call in this class uses BuildDefaultUri.
            var uri = HttpHelper.BuildCustomUri("/local/v2/authenticate",
                                                    query);

            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<SettingsMOD>(request);
        }

        public async Task<RequestResponse<SetupMOD>> GetSetupDataAsync(bool mustResetTlsToken)
        {
            // The boolean goes into a query parameter like the other values.
            var query1 = new QueryObject("mustResetTlsToken", mustResetTlsToken);

            var uri = HttpHelper.BuildDefaultUri("local/v2/getSetupData",
                                                    query1);
            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            var retorno = await HttpHelper.GetResponseAsync<SetupMOD>(request);
            
            if (retorno.Error != null) {
                // Communication failures become a RetryException whose message is the enum
                // member's name text. Any other error is rethrown as it is.
                if(retorno.Error.IsComunicationError())
                {
                    throw new RetryException(MessagesEnum.CommunicationError.ToString());
                } else
                {
                    throw retorno.Error;
                }
            }
            return retorno;
        }

        /// <summary>
        /// These calls take no arguments, so the URI carries no query parameters.
        /// </summary>
        public Task<RequestResponse<UserTokenMOD>> GetUserTokenAsync()
        {
            var uri = HttpHelper.BuildDefaultUri("local/v2/getUserToken");
            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<UserTokenMOD>(request);
        }

        /// <summary>
        /// This is the only GET request in this class.
        /// </summary>
        public Task<RequestResponse<UserAccessTokenMOD>> GetAccessTokenAsync()
        {
            var uri = HttpHelper.BuildDefaultUri("local/v2/user/session-tokens");
            var request = WebRequest.Create(uri.Uri);
            request.Method = "GET";

            return HttpHelper.GetResponseAsync<UserAccessTokenMOD>(request);
        }

        /// <summary>
        /// Logout returns an ErrorMOD response, and its Error is left for the caller to check.
        /// </summary>
        public Task<RequestResponse<ErrorMOD>> LogoutAsync()
        {
            var uri = HttpHelper.BuildDefaultUri("local/v2/logout");
            var request = WebRequest.Create(uri.Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<ErrorMOD>(request);
        }
    }
}
