using System.ComponentModel;

namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Transaction method.
	/// </summary>
	public enum TransactionMethodEnum
    {
		// IMPORTANT: declare the enum order as described in paragraph 12.2.1 of the SiTef documentation.

		/// <summary>
		/// Card inserted in the card reader.
		/// </summary>
		[Description("I")]
		Chip,

		/// <summary>
		/// Typed card number.
		/// </summary>
		[Description("D")]
		Typed,

		/// <summary>
		/// Card swiped in a card reader.
		/// </summary>
		[Description("M")]
		MagStripe
    }
}
