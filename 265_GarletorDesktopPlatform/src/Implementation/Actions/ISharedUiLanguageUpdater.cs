using System.Globalization;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    /// <summary>
    /// Records the user interface language the user chose where the other desktop programs read it too.
    /// </summary>
    public interface ISharedUiLanguageUpdater
    {
        void UpdateSharedDrarovexLanguage(CultureInfo uiCulture);
    }
}
