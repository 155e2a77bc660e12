using System.ComponentModel;

namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Abort options.
	/// </summary>
    public enum AbortOptionEnum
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

		/// <summary>
		/// Type value.
		/// </summary>
		[Description("Digitar")]
		Type
    }
}
