namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	public interface ICompoundJobRequest : IAbstractJobRequest
	{
		/// <summary>
		/// Gets the child requests.
		/// </summary>
		/// <value>The requests.</value>
		IJobRequest[] Requests { get; }
	}
}
