/*
 * Holds one catalog entry: an id, a description, a fixed value and a separate editable value that
 * can change without touching the fixed one.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    public class CatalogItemMOD
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public decimal? Value { get; set; }
        public decimal? EditableValue { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. All four properties are strings or nullable
        /// decimals, so editing the copy's values leaves the original unchanged.
        /// </summary>
        public CatalogItemMOD Copy()
        {
            return (CatalogItemMOD)this.MemberwiseClone();
        }
    }
}
