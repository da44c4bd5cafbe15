using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that an term has been activated.
	/// </summary>
	public delegate void TermActivatedHandler( ITermHit term, int pass );
}
