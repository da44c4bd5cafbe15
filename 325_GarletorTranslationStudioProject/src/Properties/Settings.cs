namespace Garletor.TranslationStudio.ProjectManagement.Properties
{
	/// <summary>
	/// The part's application settings: how many recently assigned users the project server pages remember, and the
	/// address of the page that tells about the project server (none is set, and no view wires the link).
	/// </summary>
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default => defaultInstance;

		[global::System.Configuration.ApplicationScopedSetting]
		[global::System.Configuration.DefaultSettingValue("10")]
		public int MaxNumberOfRecentUsers => (int)this["MaxNumberOfRecentUsers"];

		[global::System.Configuration.ApplicationScopedSetting]
		[global::System.Configuration.DefaultSettingValue("")]
		public string AboutGroupShare => (string)this["AboutGroupShare"];
	}
}
