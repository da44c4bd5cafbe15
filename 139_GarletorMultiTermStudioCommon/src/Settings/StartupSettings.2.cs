/*
 * Defines the startup restore choices and a plain settings class that holds one of them.
 */
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Settings
{
	public enum RestoreSessionSetting
	{
		/// <summary>
		/// The explicit 0 makes AutomaticallyOnStartup the default value, so a new StartupSettings
		/// starts with it.
		/// </summary>
		AutomaticallyOnStartup = 0,
		PromptToRestoreSession,
		DoNotRestoreSession
	}

	public class StartupSettings : IStartupSettings
	{
		public RestoreSessionSetting RestoreSessionSetting { get; set; }
	}
}
