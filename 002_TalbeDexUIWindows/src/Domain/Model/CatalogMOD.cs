/*
 * Names a catalog and holds its list of CatalogItemMOD entries.
 */
using System.Collections.Generic;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class CatalogMOD
    {
        public string Description { get; set; }        
        public List<CatalogItemMOD> CatalogItems { get; set; }
    }
}
