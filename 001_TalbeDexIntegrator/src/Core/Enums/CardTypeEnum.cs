using System.ComponentModel;
using TalbeDex.Integrator.DalsaTra;

namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Card type used in the payment.
	/// </summary>
    [DefaultValue(None)]
    public enum CardTypeEnum
    {	
		/// <summary>
		/// None.
		/// </summary>
		None,

		/// <summary>
		/// Credit.
		/// </summary>
		[Description("Credito")]
		[SitefCardTypeOptions(PaymentMean = "Cartao de Credito", CancellationType = "CANCELAMENTO DE CARTAO DE CREDITO", function = SitefIntegratorFunctionEnum.Credit)]
		Credit = 1,

		/// <summary>
		/// Debit.
		/// </summary>
		[Description("Debito")]
		[SitefCardTypeOptions(PaymentMean = "Cartao de Debito", CancellationType = "CANCELAMENTO DE CARTAO DE DEBITO", function = SitefIntegratorFunctionEnum.Debit)]
		Debit = 2
    }
}
