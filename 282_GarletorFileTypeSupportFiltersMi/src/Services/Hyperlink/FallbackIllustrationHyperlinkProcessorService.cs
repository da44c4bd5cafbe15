/*
 * Turns an illustration's fallback hyperlink into extra paragraph units. ExtractFallbackProperty
 * copies Href and Title out of the interpreter's result. ProcessHyperlinks later takes the
 * illustration's stored property and has the infrastructure service build the link and tooltip
 * paragraphs and add them to the parser context. Nothing is produced when hyperlink extraction is
 * switched off or no illustration property is given.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink
{
	#region Using Directives

	#endregion

	internal class FallbackIllustrationHyperlinkProcessorService
    {
        private readonly HyperlinkInterpreterService _hyperlinkInterpreterService;
        private readonly IllustrationHyperlinkInfrastructureService _illustrationHyperlinkInfrastructureService;

        public FallbackIllustrationHyperlinkProcessorService(HyperlinkInterpreterService hyperlinkInterpreterService, IllustrationHyperlinkInfrastructureService illustrationHyperlinkInfrastructureService)
        {
            _hyperlinkInterpreterService = hyperlinkInterpreterService;
            _illustrationHyperlinkInfrastructureService = illustrationHyperlinkInfrastructureService;
        }

        /// <summary>
        /// Only Href and Title are copied into the new property; the extraction result itself is
        /// not kept.
        /// </summary>
        public virtual FallbackIllustrationHyperlinkProperty ExtractFallbackProperty(Entity entity)
        {
            FallbackHyperlinkExtractionResult fallbackHyperlink = _hyperlinkInterpreterService.ExtractFallbackHyperlink(entity);
            return new FallbackIllustrationHyperlinkProperty
                   {
                       Href = fallbackHyperlink.Href,
                       Title = fallbackHyperlink.Title
                   };
        }
        
        public virtual void ProcessHyperlinks(IllustrationProperty illustrationProperty)
        {
            if (!_illustrationHyperlinkInfrastructureService.ExtractHyperlinks)
            {
                return;
            }

            if (illustrationProperty == null)
            {
                return;
            }

            // Properties are set on the infrastructure service before any paragraph is created and
            // added.
            _illustrationHyperlinkInfrastructureService.SetProperties(illustrationProperty);

            IEnumerable<IParagraphUnit> hyperlinkParagraphs = CreateHyperlinkParagraphs(illustrationProperty.FallbackHyperlinkProperty, illustrationProperty.IllustrationType);
            _illustrationHyperlinkInfrastructureService.AddSubparagraphsToDocxParserContext(hyperlinkParagraphs);
        }

        /// <summary>
        /// Href paragraphs come first and only for a non-empty Href. The tooltip paragraph is
        /// requested even with an empty Href and added whenever the service returns one, so the
        /// list can hold link paragraphs, a tooltip, both or neither.
        /// </summary>
        private IEnumerable<IParagraphUnit> CreateHyperlinkParagraphs(FallbackIllustrationHyperlinkProperty fallbackIllustrationHyperlinkProperty, IllustrationType? illustrationType)
        {
            List<IParagraphUnit> paragraphUnits = new List<IParagraphUnit>();
            if (!string.IsNullOrEmpty(fallbackIllustrationHyperlinkProperty.Href))
            {
                IEnumerable<IParagraphUnit> hyperlinkParagraphs = _illustrationHyperlinkInfrastructureService.CreateFallbackHyperlinkParagraphs(fallbackIllustrationHyperlinkProperty.Href, illustrationType);
                paragraphUnits.AddRange(hyperlinkParagraphs);
            }

            IParagraphUnit fallbackTooltipParagraphUnit = _illustrationHyperlinkInfrastructureService.CreateFallbackHyperlinkTooltipParagraph(fallbackIllustrationHyperlinkProperty.Title, illustrationType);
            if (fallbackTooltipParagraphUnit != null)
            {
                paragraphUnits.Add(fallbackTooltipParagraphUnit);
            }

            return paragraphUnits;
        }
    }
}
