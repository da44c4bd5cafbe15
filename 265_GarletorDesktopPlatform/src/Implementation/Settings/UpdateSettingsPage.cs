/*
 * Maps two stored update values, check and download, onto three mutually exclusive options in the
 * page view and back again. GetControl creates the view lazily and fills it from the stored user
 * setting. Show writes the options and Save reads them back, but Save does nothing if the view was
 * never made.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// The automatic updates options page: check automatically, check and download
    /// automatically, or check only on request. A group policy that decides update checks
    /// disables the page.
    /// </summary>
    public class UpdateSettingsPage : AbstractSettingsPage
    {
        private readonly IUpdateSettings _settings;
        private UpdateSettingsPageView _control;

        public UpdateSettingsPage()
            : this(StudioPluginManager.Resolve<IUpdateSettings>())
        {
        }

        internal UpdateSettingsPage(IUpdateSettings settings)
        {
            _settings = settings;
        }

        public override object GetControl()
        {
            if (_control == null)
            {
                _control = new UpdateSettingsPageView();
                Show(_settings.CheckForUpdateUserSetting, _settings.AutomaticallyDownloadUpdate);
            }

            return _control;
        }

        public override void OnActivate()
        {
            base.OnActivate();
            GetControl();
            // Editing is allowed only when no group policy value exists and NoAutoUpdate is false.
            // The GetControl call above guarantees _control is not null here.
            _control.IsEnabled = !_settings.CheckForUpdateGroupPolicy.HasValue && !_settings.NoAutoUpdate;
        }

        public override bool HasDefaultSettings => true;

        public override void ResetToDefaults()
        {
            GetControl();
            // The defaults are check on and download off, which selects the automatic check
            // option.
            Show(true, false);
        }

        public override void Save()
        {
            if (_control == null)
            {
                return;
            }

            _settings.AutomaticallyDownloadUpdate = _control.AutomaticallyDownloadUpdateOptionChecked;
            // Choosing automatic download also turns checking on. Only the manual option leaves it
            // off.
            _settings.CheckForUpdateUserSetting = _control.AutomaticallyCheckForUpdatesChecked || _control.AutomaticallyDownloadUpdateOptionChecked;
        }

        /// <summary>
        /// For example, (true, false) selects automatic check, (true, true) selects automatic
        /// download, and (false, anything) selects manual.
        /// </summary>
        private void Show(bool check, bool download)
        {
            _control.AutomaticallyCheckForUpdatesChecked = check && !download;
            _control.AutomaticallyDownloadUpdateOptionChecked = check && download;
            _control.ManuallyCheckForUpdatesOptionChecked = !check;
        }
    }
}
