namespace Garletor.Desktop.Common
{
	/// <summary>
	/// The result of the ProgressAction.
	/// </summary>
	public enum ProgressResult
	{
		/// <summary>
		/// NotStarted is value 0, so it is the default for an unset field.
		/// </summary>
		NotStarted,
		Running,
		Cancelled,
		Error,
		FatalError,
		Completed
	}
}
