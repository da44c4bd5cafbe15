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
		Prompt
	}
}
