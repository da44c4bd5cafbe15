namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// The state of an operation the server runs on its own, such as publishing a project package.
	/// </summary>
	public enum AsyncServerOperationStatus
	{
		NotStarted,
		InProgress,
		Validating,
		Processing,
		Cancelling,
		Cancelled,
		Succeeded,
		SucceededWithWarnings,
		Completed,
		Failed
	}
}
