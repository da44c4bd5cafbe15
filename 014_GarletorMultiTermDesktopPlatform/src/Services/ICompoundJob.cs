namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// A job made of child jobs, run in order.
	/// </summary>
	public interface ICompoundJob : IJob
	{

		IJob[] Jobs { get; }

		bool ContinueOnError { get; }
	}
}
