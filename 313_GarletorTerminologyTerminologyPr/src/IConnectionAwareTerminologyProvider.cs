namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// A terminology provider that reports whether it is connected to its termbase, and why not.
	/// </summary>
	public interface IConnectionAwareTerminologyProvider
	{
		ITerminologyProviderStatus Status { get; }
	}
}
