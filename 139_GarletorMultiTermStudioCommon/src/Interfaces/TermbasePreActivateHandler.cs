using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a termbase must be pre-activate.
	/// </summary>
	public delegate void TermbasePreActivateHandler( TermbaseStatus termbase );
}
