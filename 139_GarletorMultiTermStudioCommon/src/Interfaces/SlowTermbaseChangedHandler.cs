namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the slow termbase state has changed.
	/// </summary>
	public delegate void SlowTermbaseChangedHandler( bool slow );
}
