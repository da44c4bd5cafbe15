using System.Globalization;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// Records the user interface language under HKCU\Software\Drarovex\Shared\UI Language, where the
    /// other desktop programs read it: a value named by each language's decimal LCID, "on" for the
    /// chosen one and "off" for the others, as the first value that is "on" wins.
    /// </summary>
    public class SharedUiLanguageUpdater : ISharedUiLanguageUpdater
    {
        private const string SharedUiLanguageKey = @"Software\Drarovex\Shared\UI Language";

        private readonly IRegistry _registry;

        public SharedUiLanguageUpdater(IRegistry registry)
        {
            _registry = registry;
        }

        public void UpdateSharedDrarovexLanguage(CultureInfo uiCulture)
        {
            var key = _registry.CreateCurrentUserSubKey(SharedUiLanguageKey);
            foreach (var name in key.GetValueNames())
            {
                key.SetValue(name, "off");
            }
            key.SetValue(uiCulture.LCID.ToString(CultureInfo.InvariantCulture), "on");
        }
    }
}
