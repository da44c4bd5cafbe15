using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The colours page of the options: the user's display settings (the ones the editor's preferences hand out)
    /// edited through the colours control.
    /// </summary>
    public class EditorColorsSettingsPage : AbstractSettingsPage
    {
        private readonly IDisplaySettings _displaySettings = UserSettingsHelper.GetDisplaySettings(GlobalServices.UserSettingsService.UserSettings);
        private EditorColorsPreferencesPageControl _control;

        public override object GetControl()
        {
            return _control ?? (_control = new EditorColorsPreferencesPageControl(_displaySettings));
        }

        public override void ResetToDefaults()
        {
            _control?.ResetDefaults();
        }

        public override void Save()
        {
            _control?.ApplySettings();
        }

        public override void Dispose()
        {
            _control?.Dispose();
            _control = null;
        }
    }
}
