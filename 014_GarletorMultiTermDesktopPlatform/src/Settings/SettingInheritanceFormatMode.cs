namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
	/// When a setting's control is formatted to show whether its value is inherited.
	/// </summary>
	public enum SettingInheritanceFormatMode
	{
		/// <summary>
		/// Only when the setting becomes inherited or stops being inherited.
		/// </summary>
		OnInheritanceChanged,

		/// <summary>
		/// On every change of the setting, as the mark depends on the value too.
		/// </summary>
		OnSettingChanged
	}
}
