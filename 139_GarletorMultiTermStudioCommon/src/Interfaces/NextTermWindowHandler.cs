namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that next term window is activated.
	/// </summary>
	public delegate void NextTermWindowHandler();
}
