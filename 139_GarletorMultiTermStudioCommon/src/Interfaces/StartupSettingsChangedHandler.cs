namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that startup settings has been changed.
	/// </summary>
	public delegate void StartupSettingsChangedHandler(IStartupSettings settings);
}
