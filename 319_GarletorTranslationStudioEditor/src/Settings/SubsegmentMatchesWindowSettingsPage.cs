/*
 * Options page for the subsegment matches window. It builds its control on first request and binds
 * it to the settings object from the editor preferences. Reset and save are delegated to that
 * control.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Settings
{
    public class SubsegmentMatchesWindowSettingsPage : AbstractSettingsPage
    {
        private SubsegmentMatchesWindowSettingsPageControl _control;
        private readonly IEditorPreferences _settings;

        public SubsegmentMatchesWindowSettingsPage(IEditorPreferences settings)
        {
            _settings = settings;
        }

        public override object GetControl()
        {
            // Built once and reused; later calls return the same control until Dispose clears it.
            if (_control == null)
            {
                _control = new SubsegmentMatchesWindowSettingsPageControl
                {
                    SubsegmentMatchesWindowSettings = _settings.SubsegmentMatchesWindowSettings
                };
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            // Assumes GetControl has already run; _control is null before then.
            _control.ResetToDefaults();
        }

        public override void Save()
        {
            _control.Save();
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                // Cleared so that a later GetControl call builds a fresh control instead of
                // returning the disposed one.
                _control = null;
            }
        }
    }
}
