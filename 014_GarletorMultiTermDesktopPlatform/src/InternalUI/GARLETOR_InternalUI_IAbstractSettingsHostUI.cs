using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
	public delegate void SettingsPageReferenceEventHandler(ISettingsPageReference settingsPageReference);
	/// <summary>
	/// Setting cancel to true stops the page change.
	/// </summary>
	public delegate void SettingsPageReferenceCancelEventHandler(ISettingsPageReference settingsPageReference, ref bool cancel);
}
