using System.ComponentModel;

namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Confirmation options.
	/// </summary>
	public enum ConfirmationEnum
	{
		/// <summary>
		/// Yes.
		/// </summary>
		[Description("Sim")]
		Yes,

		/// <summary>
		/// No.
		/// </summary>
		[Description("Nao")]
		No,
	}
}
