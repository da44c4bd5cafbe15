namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that the current term window should be closed.
	/// </summary>
	public delegate void TermWindowCloseHandler();
}
