using TalbeDex.Integrator.Core.Enums;

namespace TalbeDex.Integrator.Core.Data
{
    /// <summary>
    /// Reprint request. The inherited Date identifies which sale's voucher to reprint.
    /// </summary>
    public class ReprintVoucherData : AdministrationData
    {
        /// <summary>
		/// Opcao de reimpressao de cupom
		/// </summary>
		public ReprintVoucherOptionEnum? ReprintOption { get; set; }
    }
}
