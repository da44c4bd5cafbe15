/*
 * Adapts a segmentor to the bilingual content handler interface so that it segments with a source
 * language fixed at construction. The explicit Initialize discards the document properties it
 * receives and passes a fresh DocumentProperties to the other Initialize overload.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.LanguagePlatform.Core.Resources;

using DocumentProperties = Garletor.FileTypeSupport.Framework.Bilingual.DocumentProperties;
namespace Garletor.Core.Bcm.BcmConverters;

internal class CompactSegmentor : Segmentor, IBilingualContentHandler
{
    readonly Language _sourceLanguage;
    
    public CompactSegmentor(Garletor.Core.LanguageProcessing.Segmentation.Settings settings,
        IResourceDataAccessorAsync resourceDataAccessor,
        ICultureMetadataManager cultureMetadataManager, Language sourceLanguage) :
        base(settings, resourceDataAccessor, cultureMetadataManager)
    {
        _sourceLanguage = sourceLanguage;
    }

    /// <summary>
    /// None of the incoming properties are forwarded; only the source language from the constructor
    /// is set.
    /// </summary>
    void IBilingualContentHandler.Initialize(IDocumentProperties documentInfo)
    {
        Initialize(new DocumentProperties {SourceLanguage = _sourceLanguage});
    }
}
