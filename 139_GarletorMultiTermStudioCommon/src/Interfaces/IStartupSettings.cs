namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	// We need to make this public so that extensions can add/remove properties to the settings
	public interface IStartupSettings
	{
		/// <summary>
		/// Chooses how the previous session is restored at startup.
		/// </summary>
		Settings.RestoreSessionSetting RestoreSessionSetting { get; set; }
	}
}
