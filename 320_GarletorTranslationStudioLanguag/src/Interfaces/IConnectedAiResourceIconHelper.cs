/*
 * Returns a WPF drawing image for a named AI resource.
 */
using System.Windows.Media;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IConnectedAiResourceIconHelper
    {
        DrawingImage GetIcon(string resourceName);
    }
}
