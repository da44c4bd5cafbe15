namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that previous term window is activated.
	/// </summary>
	public delegate void PreviousTermWindowHandler();
}
