using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
	public partial class MultiTermTermAccessLoader
	{
		/// <summary>
		/// The provider's termbase as the terminology client's term access opened it, with its language direction and
		/// filter; null until <see cref="Initialize"/> loaded it, or when the termbase could not be loaded.
		/// </summary>
		public ITermbaseInfo TermbaseInfo { get; private set; }
	}
}
