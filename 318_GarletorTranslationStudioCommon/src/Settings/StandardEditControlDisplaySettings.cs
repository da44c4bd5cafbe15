/*
 * Edit-control display settings that load from a settings bundle and then fix the font size
 * between 8 and 12, with adaptive sizing off.
 */
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.TranslationStudio.Common.Settings
{
    public class StandardEditControlDisplaySettings : EditControlDisplaySettings
    {
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle)
        {
            base.PopulateFromSettingsBundle(settingsBundle);
            
            // overriding default settings by fixing font size
            AdaptFontSizes = false;
            // Assigned after the base population, so these fixed limits replace any values the
            // base set.
            MinFontSize = 8;
            MaxFontSize = 12;
        }
    }
}
