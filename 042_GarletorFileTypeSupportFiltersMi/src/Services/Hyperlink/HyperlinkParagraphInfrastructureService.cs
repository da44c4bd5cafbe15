using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink
{
    /// <summary>
    /// Makes the sub-paragraph units that carry the translatable parts of a hyperlink (its
    /// address, its tooltip) and ties them to the paragraph they belong to.
    /// </summary>
    internal class HyperlinkParagraphInfrastructureService
    {
        public const string HyperlinkSubParagraphKey = "HyperlinkSubParagraph";
        public const string HyperlinkPartKey = "HyperlinkPart";

        private readonly DocxParserContext _docxParserContext;
        private readonly ContextInformationParserContext _contextInformationParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly SubParagraphUnitService _subParagraphUnitService;
        private readonly HyperlinkAddressProcessor _hyperlinkAddressProcessor;
        private readonly HyperlinkInterpreterService _hyperlinkInterpreterService;

        public HyperlinkParagraphInfrastructureService(DocxParserContext docxParserContext, ContextInformationParserContext contextInformationParserContext,
            RelationshipParserContext relationshipParserContext, SymbolConversionService symbolConversionService, SubParagraphUnitService subParagraphUnitService,
            HyperlinkAddressProcessor hyperlinkAddressProcessor, HyperlinkInterpreterService hyperlinkInterpreterService)
        {
            _docxParserContext = docxParserContext;
            _contextInformationParserContext = contextInformationParserContext;
            _relationshipParserContext = relationshipParserContext;
            _symbolConversionService = symbolConversionService;
            _subParagraphUnitService = subParagraphUnitService;
            _hyperlinkAddressProcessor = hyperlinkAddressProcessor;
            _hyperlinkInterpreterService = hyperlinkInterpreterService;
        }

        public virtual bool ExtractHyperlinks => _docxParserContext.CommonSettings.ExtractHyperlinks;

        /// <summary>
        /// A sub-paragraph unit with the text of one part of a hyperlink ("Address", "Tooltip");
        /// null when the text is empty or hyperlinks are not extracted.
        /// </summary>
        public virtual IParagraphUnit CreateHyperlinkPartParagraph(string text, string part, string contextDescription)
        {
            if (!ExtractHyperlinks || string.IsNullOrEmpty(text))
            {
                return null;
            }

            var paragraphUnit = _subParagraphUnitService.CreateTextSubParagraphUnit(text, "x-tm-hyperlink", contextDescription);
            paragraphUnit.SetDefaultContextMetadata(HyperlinkSubParagraphKey, bool.TrueString);
            paragraphUnit.SetDefaultContextMetadata(HyperlinkPartKey, part);
            return paragraphUnit;
        }

        /// <summary>
        /// The address sub-paragraph of a hyperlink whose address has text to translate.
        /// </summary>
        public virtual IParagraphUnit CreateAddressParagraph(string address)
        {
            return _hyperlinkAddressProcessor.IsTranslatable(address) ? CreateHyperlinkPartParagraph(address, "Address", address) : null;
        }

        /// <summary>
        /// Adds the sub-paragraph to the paragraph being read and links the tag to it.
        /// </summary>
        public virtual void AttachToCurrentParagraph(IParagraphUnit subParagraphUnit, IAbstractTag tag, string part)
        {
            if (subParagraphUnit == null)
            {
                return;
            }

            _docxParserContext.AddSubparagraphUnit(subParagraphUnit);
            tag.TagProperties.SetMetaData(HyperlinkSubParagraphKey + part, subParagraphUnit.Properties.ParagraphUnitId.Id);
        }
    }
}
