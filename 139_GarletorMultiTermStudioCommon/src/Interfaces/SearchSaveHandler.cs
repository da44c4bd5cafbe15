namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies search terminated.
	/// </summary>
	public delegate void SearchSaveHandler();
}
