namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
	/// A settings page that wants to know where it is shown: its host sets the site before the page is used.
	/// </summary>
	public interface ISettingsPageSiteAware
	{
		ISettingsPageSite Site { get; set; }
	}
}
