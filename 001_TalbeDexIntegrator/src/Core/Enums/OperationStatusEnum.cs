namespace TalbeDex.Integrator.Core.Enums
{
	/// <summary>
	/// Operation status enum.
	/// </summary>
	public enum OperationStatusEnum
    {
		/// <summary>
		/// Success.
		/// </summary>
		Success,

		/// <summary>
		/// Incomplete.
		/// </summary>
		Incomplete,

		/// <summary>
		/// Aborted.
		/// </summary>
		Aborted,

		/// <summary>
		/// Error.
		/// </summary>
		Error,

		/// <summary>
		/// Failed.
		/// </summary>
		Failed,

		/// <summary>
		/// None.
		/// </summary>
		None
    }
}
