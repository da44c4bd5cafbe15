using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a termbase has been activated.
	/// </summary>
	public delegate void TermbaseActivatedHandler(
		TermbaseStatus termbase );
}
