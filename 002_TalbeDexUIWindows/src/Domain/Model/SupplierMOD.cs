/*
 * Supplier id and name pair.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class SupplierMOD
    {

        public string SupplierId { get; set; }

        public string SupplierName { get; set; }
    }
}
