namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Integrators Identifiers.
	/// </summary>
    public enum IntegratorEnum
    {
		/// <summary>
		/// Value SPAGUE.
		/// </summary>
		VSPAGUE = 1,
		/// <summary>
		/// SITEF.
		/// </summary>
		SITEF = 5,
    }
}
