/*
 * UI for a settings host: a Changing event with a cancel handler that comes before the active page
 * changes, a Changed event after it, the host itself, and a call to refresh the active page.
 */
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    internal interface IAbstractSettingsHostUI
    {
        event SettingsPageReferenceCancelEventHandler ActiveSettingsPageChanging;
        event SettingsPageReferenceEventHandler ActiveSettingsPageChanged;
        IAbstractSettingsHost Host { get; set; }
        void UpdateActiveSettingsPage();
    }
}
