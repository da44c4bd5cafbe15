using System.Runtime.CompilerServices;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Common.Settings
{
    /// <summary>
    /// Reads the editor's display settings of a settings bundle, one instance a bundle, so everything that shows
    /// the user's display settings shares the edit control settings and follows their changes.
    /// </summary>
    public static class UserSettingsHelper
    {
        private static readonly ConditionalWeakTable<ISettingsBundle, DisplaySettings> DisplaySettingsOfBundles = new ConditionalWeakTable<ISettingsBundle, DisplaySettings>();

        public static IDisplaySettings GetDisplaySettings(ISettingsBundle settingsBundle)
        {
            return DisplaySettingsOfBundles.GetValue(settingsBundle, bundle => new DisplaySettings(bundle));
        }
    }
}
