/*
 * Returns a WPF drawing image icon matching a translation resource model.
 */
using System.Windows.Media;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ITranslationResourceIconHelper
    {
        DrawingImage GetIcon(Resource resource);
    }
}
