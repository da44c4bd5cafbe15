namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that invalid term windows should be closed.
	/// </summary>
	public delegate void InvalidWindowsCloseHandler();
}
