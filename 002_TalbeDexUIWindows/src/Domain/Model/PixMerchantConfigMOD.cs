/*
 * Data holder for a merchant's Pix settings: an identifier, audit fields kept as strings, a
 * liquidation value and a percentage fee that is null when absent.
 */
namespace TalbeDex.UI.Windows.Domain.Model
{
    using Helper;
    using Helper.Enums;
    using System.ComponentModel.DataAnnotations;
    using static Helper.Extensions.StringExtension;

    public class PixMerchantConfigMOD
    {
        public string Id { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedAt { get; set; }
        public string UpdatedAt { get; set; }
        public string Liquidation { get; set; }
        public int? PercentageFee { get; set; }
    }
}
