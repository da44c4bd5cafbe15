using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a term window should be opened.
	/// </summary>
	public delegate void OpenTermWindowHandler( ITermHit term, bool newWindow, bool addToHistory );
}
