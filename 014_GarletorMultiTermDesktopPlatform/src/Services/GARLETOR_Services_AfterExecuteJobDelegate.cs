namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Method called after a job has been executed.
	/// </summary>
	public delegate void AfterExecuteJobDelegate(IJob job);
}
