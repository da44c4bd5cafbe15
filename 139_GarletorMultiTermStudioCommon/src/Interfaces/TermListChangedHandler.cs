namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that term list has changed.
	/// </summary>
	public delegate void TermListChangedHandler();
}
