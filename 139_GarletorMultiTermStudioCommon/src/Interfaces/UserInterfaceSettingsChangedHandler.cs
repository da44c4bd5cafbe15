namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that general user interface settings has been changed.
	/// </summary>
	public delegate void UserInterfaceSettingsChangedHandler(IUserInterfaceSettings settings);
}
