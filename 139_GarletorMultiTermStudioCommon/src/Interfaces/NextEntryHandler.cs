namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the next entry should be shown - manually or through a filter.
	/// </summary>
	public delegate void NextEntryHandler( bool useFilter );
}
