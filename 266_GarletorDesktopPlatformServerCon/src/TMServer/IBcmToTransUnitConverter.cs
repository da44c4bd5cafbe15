using Garletor.Core.Bcm.BcmModel;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
    /// <summary>
    /// An interface that describes a service that converts between BCM to translation
    /// unit objects.
    /// </summary>
    public interface IBcmToTransUnitConverter
    {
        /// <summary>
        /// Converts a collection of translation units into a BCM.
        /// </summary>
        /// <param name="tus">The <see cref="TranslationUnit"/>s to be converted.</param>
        /// <returns>A <see cref="Document"/> object.</returns>
        Document TranslationUnitsToBcm(TranslationUnit[] tus);

        /// <summary>
        /// Converts a BCM document into an array of <see cref="TranslationUnit"/>s.
        /// </summary>
        /// <param name="doc">The <see cref="Document"/> instance to be converted.</param>
        /// <param name="includeAlignmentData">Whether to include any annotation alignment data.</param>
        /// <returns>An array of <see cref="TranslationUnit"/>s.</returns>
        TranslationUnit[] BcmToTranslationUnits(Document doc, bool includeAlignmentData = false);

        /// <summary>
        /// Converts a BCM fragment into an array of <see cref="TranslationUnit"/>s.
        /// </summary>
        /// <param name="fragment">The <see cref="Fragment"/> instance to be converted.</param>
        /// <param name="includeAlignmentData">Whether to include any annotation alignment data.</param>
        /// <returns>An array of <see cref="TranslationUnit"/>s.</returns>
        TranslationUnit[] BcmToTranslationUnits(Fragment fragment, bool includeAlignmentData = true);
    }
}
