namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies text search request.
	/// </summary>
	public delegate void SearchTextHandler();
}
