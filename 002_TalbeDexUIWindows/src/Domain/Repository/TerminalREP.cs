/*
 * Calls the terminal status endpoints: a GET that reports real-time info for the local and updated
 * version strings, and a parameterless POST that marks the terminal offline. Both return the
 * RequestResponse as is and leave any Error for the caller.
 */
using TalbeDex.UI.Windows.Data;
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Helper;
using TalbeDex.UI.Windows.Helper.Classes;
using System;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class TerminalREP : ITerminalREP
    {
        public Task<RequestResponse<RealTimeInfoDTO>> CheckRealTimeInfoAsync(string localVersion, string updatedVersion)
        {
            QueryObject query1 = new QueryObject("currentVersion", localVersion);
            QueryObject query2 = new QueryObject("updatedVersion", updatedVersion);
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/checkRealTimeInfo", query1, query2).Uri);
            request.Method = "GET";
            return HttpHelper.GetResponseAsync<RealTimeInfoDTO>(request);
        }

        public Task<RequestResponse<ErrorMOD>> SetOfflineAsync()
        {
            // BuildDefaultUri gets the path alone because this endpoint takes no query parameters.
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/setTerminalOffline").Uri);
            request.Method = "POST";

            return HttpHelper.GetResponseAsync<ErrorMOD>(request);
        }
    }
}
