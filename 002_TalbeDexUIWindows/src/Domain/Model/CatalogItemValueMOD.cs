/*
 * Pairs a catalog item id with a required, non-null decimal value.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public sealed class CatalogItemValueMOD
    {
        public string CatalogItemId { get; set; }
        public decimal Value       { get; set; }
    }
}
