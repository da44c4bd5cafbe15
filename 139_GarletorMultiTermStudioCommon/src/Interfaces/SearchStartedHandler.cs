namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a search has been started.
	/// </summary>
	public delegate void SearchStartedHandler( string pattern );
}
