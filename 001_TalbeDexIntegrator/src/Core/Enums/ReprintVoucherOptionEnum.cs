using System.ComponentModel;

namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Store receipt reprint options.
	/// </summary>
	public enum ReprintVoucherOptionEnum
    {
		/// <summary>
		/// Both.
		/// </summary>
		[Description("Todos")]
		Both = 3,

		/// <summary>
		/// Merchant copy.
		/// </summary>
		[Description("Via Lojista")]
		Merchant = 1,

		/// <summary>
		/// Customer copy.
		/// </summary>
		[Description("Via Portador")]
		Client = 2,
    }
}
