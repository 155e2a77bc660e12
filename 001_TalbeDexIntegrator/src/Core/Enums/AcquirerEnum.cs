using System.ComponentModel;
using TalbeDex.Integrator.DalsaTra;

namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Acquirer enum.
	/// </summary>
    [DefaultValue(None)]
    public enum AcquirerEnum
    {
        /// <summary>
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// Cielo Acquirer.
        /// </summary>
        [Description("Cielo")]
        [SitefCode("125")]
        [SitefPaymentMean(ImmediatePayment = "A VISTA", Financed = "Parcelado Loja")]
        Cielo = 1,
        /// <summary>
        /// Rede Acquirer.
        /// </summary>
        [Description("Redecard")]
        [SitefCode("5")]
        [SitefPaymentMean(ImmediatePayment = "A VISTA", Financed = "PARCELADO PELO ESTABELECIMENTO")]
        Rede = 2,
        /// <summary>
        /// Banrisul Acquirer.
        /// </summary>
        [Description("Banrisul")]
        [SitefCode("21")]
        [SitefPaymentMean(ImmediatePayment = "A Vista", Financed = "Parcelado pelo Estabelecimento")]
        Banrisul = 8,
        /// <summary>
        /// Stone Acquirer.
        /// </summary>
        [Description("Stone")]
        [SitefCode("265")]
        [SitefPaymentMean(ImmediatePayment = "A vista", Financed = "Parcelado pelo Estabelecimento")]
        Stone = 11
    }
}
