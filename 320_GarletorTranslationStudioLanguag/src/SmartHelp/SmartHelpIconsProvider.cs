/*
 * Builds a WPF image for the currently selected cloud account. It takes the account's name, or an
 * empty string when no account is selected, and asks AccountIcon for a 24-size image. It converts
 * that image to a bitmap source with the platform converter and wraps it in a DrawingImage sized
 * to the bitmap's own width and height.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon;
using Garletor.Desktop.Platform.Controls.Converters;

using System.Windows.Media;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    public class SmartHelpIconsProvider : ISmartHelpIconsProvider
    {
        private readonly ILanguageCloudService _languageCloudService;
        public SmartHelpIconsProvider(ILanguageCloudService languageCloudService)
        {
            _languageCloudService = languageCloudService;
        }

        /// <inheritdoc/>
        public DrawingImage GetAccountImage()
        {
            var converter = new ImageToBitmapImageConverter();
            var accountIconName = _languageCloudService.SelectedAccount?.Name ?? string.Empty;
            var image = AccountIcon.GetImage(accountIconName, 24);

            // The direct cast throws if the converter returns anything other than a BitmapSource.
            var bitmap = (System.Windows.Media.Imaging.BitmapSource)converter.Convert(image, null, null, null);

            var drawing = new ImageDrawing()
            {
                ImageSource = bitmap,
                Rect = new System.Windows.Rect(0, 0, bitmap.Width, bitmap.Height)
            };
            
            return new System.Windows.Media.DrawingImage(drawing);
        }
    }
}
