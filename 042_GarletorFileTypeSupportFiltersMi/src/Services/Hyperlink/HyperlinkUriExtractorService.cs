/*
 * Picks the sub-paragraph marked as the "Address" part of a hyperlink, or the first sub-paragraph
 * when none is marked. It then takes the target text of that paragraph's active version and
 * converts it back into URI form.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// The translated address of a hyperlink, from the sub-paragraphs offered for it (the address
    /// is the one marked as the hyperlink's "Address" part).
    /// </summary>
    internal class HyperlinkUriExtractorService
    {
        private readonly HyperlinkTagWriterService _hyperlinkTagWriterService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly HyperlinkWriterContext _hyperlinkWriterContext;

        public HyperlinkUriExtractorService(HyperlinkTagWriterService hyperlinkTagWriterService, SymbolConversionService symbolConversionService,
            DocxTextConversionService docxTextConversionService, ActiveContentParagraphService activeContentParagraphService,
            HyperlinkWriterContext hyperlinkWriterContext)
        {
            _hyperlinkTagWriterService = hyperlinkTagWriterService;
            _symbolConversionService = symbolConversionService;
            _docxTextConversionService = docxTextConversionService;
            _activeContentParagraphService = activeContentParagraphService;
            _hyperlinkWriterContext = hyperlinkWriterContext;
        }

        public virtual string ExtractUri(IEnumerable<IParagraphUnit> subParagraphUnits)
        {
            // GetMetadataFromParagraphUnit returns null for a unit without contexts, so such a
            // unit never matches "Address". The fallback means a lone unmarked sub-paragraph is
            // still read as the address.
            var addressParagraphUnit = subParagraphUnits.FirstOrDefault(paragraphUnit =>
                _hyperlinkTagWriterService.GetMetadataFromParagraphUnit(paragraphUnit, HyperlinkParagraphInfrastructureService.HyperlinkPartKey) == "Address")
                ?? subParagraphUnits.FirstOrDefault();
            // An empty sequence gives an empty string, not null.
            if (addressParagraphUnit == null)
            {
                return string.Empty;
            }

            // The active paragraph for the unit is resolved first, and the translated text is read
            // from that.
            var address = _symbolConversionService.GetSubParagraphTargetText(_activeContentParagraphService.GetActiveParagraph(addressParagraphUnit));
            return _docxTextConversionService.BackwardUriConversion(address);
        }
    }
}
