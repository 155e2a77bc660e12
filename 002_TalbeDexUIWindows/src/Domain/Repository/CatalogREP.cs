using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Helper;
using System.Net;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public class CatalogREP : ICatalogREP
    {
        /// <summary>
        /// Unwraps the response: a request error is thrown and only the catalog is returned.
        /// </summary>
        public async Task<CatalogMOD> GetCatalog()
        {
            var request = WebRequest.Create(HttpHelper.BuildDefaultUri("local/v2/getCatalog").Uri);
            request.Method = "GET";

            var requestResult = await HttpHelper.GetResponseAsync<CatalogMOD>(request);
            if (requestResult.Error != null)
            {
                throw requestResult.Error;
            }
            return requestResult.Response;
        }
    }
}
