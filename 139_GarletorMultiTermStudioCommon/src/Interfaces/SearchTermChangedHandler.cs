namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the search term has been changed.
	/// </summary>
	public delegate void SearchTermChangedHandler( string term );
}
