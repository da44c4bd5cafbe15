namespace Garletor.MultiTerm.Studio.Common.Settings
{
	/// <summary>
	/// The various restore session settings.
	/// </summary>
	public enum RestoreSessionSetting
	{
		/// <summary>
		/// Members take implicit values from zero, so NoRestore is the default for an unset field.
		/// </summary>
		NoRestore,
		Restore,
		Prompt,

		/// <summary>
		/// The names the settings page, the views and the command line give the same three choices: start with
		/// nothing open, reopen the last session, or show the termbase dialog.
		/// </summary>
		No = NoRestore,
		NothingOpen = NoRestore,
		Yes = Restore,
		RestoreLastSession = Restore,
		Termbase = Prompt,
		RememberLastSession = Prompt,
		AlwaysShowTemplateDialog = Prompt
	}
}
