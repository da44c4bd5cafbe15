/*
 * Settings host UI with a settable host, a cancellable page-changing event, a page-changed event
 * and a call to update the active page.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.InternalUI
{
	public interface IAbstractSettingsHostUI
	{
		event SettingsPageReferenceCancelEventHandler ActiveSettingsPageChanging;
		event SettingsPageReferenceEventHandler ActiveSettingsPageChanged;
		IAbstractSettingsHost Host { get; set; }
		void UpdateActiveSettingsPage();
	}

	public delegate void SettingsPageReferenceEventHandler(ISettingsPageReference settingsPageReference);
	/// <summary>
	/// Handlers write back through the ref cancel flag, and the code raising the event can read it
	/// after the call.
	/// </summary>
	public delegate void SettingsPageReferenceCancelEventHandler(ISettingsPageReference settingsPageReference, ref bool cancel);
}
