using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a termbase state has been changed.
	/// </summary>
	public delegate void TermbaseSearchEnabledHandler( TermbaseStatus termbase, bool enabled );
}
