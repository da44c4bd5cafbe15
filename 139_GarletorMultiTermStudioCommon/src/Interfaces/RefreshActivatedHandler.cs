namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that refresh has been activated.
	/// </summary>
	public delegate void RefreshActivatedHandler( bool refreshing );
}
