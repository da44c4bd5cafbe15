namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that a new object can be selected.
	/// </summary>
	public delegate void TypeSelectedFinishedHandler();
}
