using System.Windows.Media;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    /// <summary>
    /// Provides icons for files
    /// </summary>
    public interface IFileIconProvider
    {
        /// <summary>
        /// Returns the image shown for the given file name.
        /// </summary>
        ImageSource GetIconFromFileName(string fileName);
    }
}
