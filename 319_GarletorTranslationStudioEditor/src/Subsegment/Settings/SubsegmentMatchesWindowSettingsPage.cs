/*
 * Settings page that lazily builds one control seeded with the provider's settings and forwards
 * reset and save to that control. ResetToDefaults and Save use the control directly, so GetControl
 * must have run first.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Subsegment.Settings
{
    public class SubsegmentMatchesWindowSettingsPage : AbstractSettingsPage, ISettingsPageSiteAware
    {
        private SubsegmentMatchesWindowSettingsPageControl _control;
        private readonly ISubsegmentMatchesSettingsProvider _settingsProvider;

        public SubsegmentMatchesWindowSettingsPage(ISubsegmentMatchesSettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;
        }

        public override object GetControl()
        {
            // The null-coalescing assignment creates the control only on the first call and
            // returns the same instance on every later call.
            return _control ?? (_control = new SubsegmentMatchesWindowSettingsPageControl
            {
                SubsegmentMatchesWindowSettings = _settingsProvider.Settings
            });
        }

        public override void ResetToDefaults()
        {
            _control.ResetToDefaults();
        }

        public override void Save()
        {
            _control.Save();
        }

        public ISettingsPageSite Site { get; set; }

        public override void Dispose()
        {
            // Clearing the field after disposal lets a later GetControl build a new control
            // instead of returning the disposed one.
            if (_control == null) return;
            _control.Dispose();
            _control = null;
        }
    }
}
