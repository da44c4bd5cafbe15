namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies requests search field active.
	/// </summary>
	public delegate void SearchFieldActivateHandler();
}
