namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a termbase windows should be closed.
	/// </summary>
	public delegate void TermWindowsCloseHandler( string termbase, ref bool cancel );
}
