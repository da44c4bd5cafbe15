/*
 * Edits the auto-text entries of the auto-text preference, which is resolved from the plug-in
 * manager when the control is first asked for. Save writes the entries back only when they
 * changed, and reset loads the preference's defaults into the control.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The auto-suggest settings' auto-text page: the auto-text entries of each language, saved to the auto-text
    /// preference.
    /// </summary>
    internal class AutoSuggestAutoTextPage : AbstractSettingsPage
    {
        public const string ID = "IntellisenseUserPreference-AutoText";

        private AutoSuggestAutoTextPageControl _control;
        private IIntellisensePreferenceAutoText _preference;

        public override object GetControl()
        {
            if (_control == null)
            {
                // The preference is resolved here only, so Save and ResetToDefaults depend on
                // GetControl having run first.
                _preference = StudioPluginManager.Resolve<IIntellisensePreferenceAutoText>();
                _control = new AutoSuggestAutoTextPageControl { AutoTextEntries = _preference.AutoTextEntries };
            }
            return _control;
        }

        public override void Save()
        {
            // The control's getter rebuilds the entry string each time, and the preference is
            // assigned only when that string differs from its current value.
            if (_preference.AutoTextEntries != _control.AutoTextEntries)
            {
                _preference.AutoTextEntries = _control.AutoTextEntries;
            }
        }

        public override void ResetToDefaults()
        {
            // Only the control changes here; the preference takes the defaults on the next Save.
            _control.AutoTextEntries = _preference.AutoTextEntriesDefault;
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }
}
