/*
 * Loads the catalog asynchronously and returns it directly, with no RequestResponse wrapper.
 */
using TalbeDex.UI.Windows.Domain.Model;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Domain.Repository
{
    public interface ICatalogREP
    {
        Task<CatalogMOD> GetCatalog();
    }
}
