using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a termbase has been closed.
	/// </summary>
	public delegate void TermbaseClosedHandler(
		TermbaseStatus termbase, int pass );
}
