namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies entry id search request.
	/// </summary>
	public delegate void SearchIdHandler();
}
