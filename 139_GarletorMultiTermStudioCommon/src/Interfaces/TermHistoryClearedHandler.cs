namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that term history has been cleared.
	/// </summary>
	public delegate void TermHistoryClearedHandler();
}
