/*
 * Supplies the account image as a WPF DrawingImage.
 */
using System.Windows.Media;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    public interface ISmartHelpIconsProvider
    {
        DrawingImage GetAccountImage();
    }
}
