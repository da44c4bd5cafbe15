/*
 * Shows the dialog for choosing the cloud project location.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICloudProjectLocationDialog
    {
        void ShowDialog();
    }
}
