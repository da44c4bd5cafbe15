using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    /// <summary>
    /// Converts between the bilingual content model used by the service and the Studio translation
    /// unit and bilingual models.
    /// </summary>
    public interface IBCMConverter
    {
        /// <summary>
        /// Converts the plain text to a translation unit
        /// </summary>
        /// <param name="text">Plain text</param>
        /// <param name="includeAlignmentData">
        /// True, if alignment data from sub-segment level should be exposed, false otherwise. For example, MT suggestions for sdlxliff
        /// documents have alignment data (tags processed better)
        /// </param>
        /// <returns>The Lingua <see cref="TranslationUnit"/></returns>
        TranslationUnit ConvertToLingua(string text, bool includeAlignmentData = false);

        /// <summary>
        /// Converts the document to a translation unit
        /// </summary>
        /// <param name="doc">the document</param>
        /// <param name="includeAlignmentData">
        /// True, if alignment data from sub-segment level should be exposed, false otherwise. For example, MT suggestions for sdlxliff
        /// documents have alignment data (tags processed better)
        /// </param>
        /// <returns>The Lingua <see cref="TranslationUnit"/></returns>
        TranslationUnit ConvertToLingua(Document doc, bool includeAlignmentData = false);

        /// <summary>
        /// Convert translation units to a document
        /// </summary>
        /// <param name="translationUnits">The translation units</param>
        /// <param name="targetCultureCode">The target language</param>
        /// <returns>The document</returns>
        Document ConvertToDocument(IList<TranslationUnit> translationUnits, string targetCultureCode);

        /// <summary>
        /// Convert the specified array of <see cref="TranslationUnit"/> objects to
        /// a <see cref="Fragment"/>.
        /// </summary>
        /// <param name="tus">The <see cref="TranslationUnit"/> array.</param>
        /// <returns>The <see cref="Fragment"/> containing the data from the <see cref="TranslationUnit"/> array.</returns>
        Fragment ConvertToFragment(TranslationUnit[] tus);

        /// <summary>
        /// Converts document to translation units
        /// </summary>
        /// <param name="document">The document</param>
        /// <param name="includeAlignmentData">
        /// True, if alignment data from sub-segment level should be exposed, false otherwise. For example, MT suggestions for sdlxliff
        /// documents have alignment data (tags processed better)
        /// </param>
        /// <returns>The translation units</returns>
        TranslationUnit[] ConvertDocumentToTranslationUnits(Document document, bool includeAlignmentData = false);

        /// <summary>
        /// Converts document to translation units
        /// </summary>
        /// <param name="jsonDoc">The Json document</param>
        /// <returns>The translation units</returns>
        TranslationUnit[] ConvertDocumentToTranslationUnits(string jsonDoc);

        /// <summary>
        /// Converts the Bcm framework fragment to a Studio translation unit.
        /// </summary>
        /// <param name="fragment">Bcm Framework fragment</param>
        /// <returns>The Studio <see cref="TranslationUnit"/></returns>
        TranslationUnit ConvertToLingua(Fragment fragment);

        /// <summary>
        /// Converts the Bcm framework fragment to a Studio bilingual segment pair.
        /// </summary>
        /// <param name="fragment">Bcm Framework fragment</param>
        /// <returns>The Studio <see cref="ISegmentPair"/></returns>
        ISegmentPair ConvertToBilingual(Fragment fragment);
    }
}
