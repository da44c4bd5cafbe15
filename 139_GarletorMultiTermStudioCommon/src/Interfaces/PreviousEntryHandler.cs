namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the previous entry should be shown - manually or through a filter.
	/// </summary>
	public delegate void PreviousEntryHandler( bool useFilter );
}
