/*
 * Builds the translatable sub-paragraphs of an illustration. CreatePropertyParagraphs turns the
 * illustration's own properties into paragraphs in a fixed order: alternative title, alternative
 * description, hyperlink tooltip, then the signature line fields. Title and description are also
 * recorded in the illustration's AlternativeText.ParagraphUnits, and the placeholder factory
 * relies on that list to swap attribute values for sub-paragraph ids.
 * AddParagraphsToCurrentParagraph walks the illustration and its children depth first, adding each
 * one's property paragraphs and the paragraphs read inside it. It registers each result with the
 * ordering context under the outer illustration's position, then hands the list to the parser
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// The texts of an illustration offered for translation: its alternative title and
    /// description, its hyperlink's tooltip and its signature line, then the paragraphs read in it
    /// (text boxes), for it and the illustrations in it. They follow the paragraph the illustration
    /// is in, as its sub-paragraphs, ordered by the illustrations' positions.
    /// </summary>
    internal class IllustrationPropertiesToParagraphsCreator
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly IllustrationParagraphCreator _illustrationParagraphCreator;
        private readonly IllustrationParagraphsOrderingContext _illustrationParagraphsOrderingContext;
        private readonly SignatureLinePropertiesToParagraphCreator _signatureLinePropertiesToParagraphCreator;
        private readonly IllustrationHyperlinkProcessorService _illustrationHyperlinkProcessorService;

        public IllustrationPropertiesToParagraphsCreator(DocxParserContext docxParserContext, IllustrationParagraphCreator illustrationParagraphCreator,
            IllustrationParagraphsOrderingContext illustrationParagraphsOrderingContext,
            SignatureLinePropertiesToParagraphCreator signatureLinePropertiesToParagraphCreator,
            IllustrationHyperlinkProcessorService illustrationHyperlinkProcessorService)
        {
            _docxParserContext = docxParserContext;
            _illustrationParagraphCreator = illustrationParagraphCreator;
            _illustrationParagraphsOrderingContext = illustrationParagraphsOrderingContext;
            _signatureLinePropertiesToParagraphCreator = signatureLinePropertiesToParagraphCreator;
            _illustrationHyperlinkProcessorService = illustrationHyperlinkProcessorService;
        }

        /// <summary>
        /// The paragraphs of the illustration's own properties (not those read in it).
        /// </summary>
        public virtual List<IParagraphUnit> CreatePropertyParagraphs(IllustrationData illustration)
        {
            var paragraphUnits = new List<IParagraphUnit>();
            // Only the property paragraphs are skipped here, and AlternativeText.ParagraphUnits
            // gets nothing. The paragraphs read inside a hidden or non-translatable illustration,
            // and its children, are still collected by Collect.
            if (illustration.IsHidden || illustration.HasNonTranslatableStyle)
            {
                return paragraphUnits;
            }

            var name = illustration.GetName();
            var alternativeText = illustration.AlternativeText;
            if (alternativeText != null)
            {
                // AddParagraph puts a non-null result in both lists, so ReplaceTexts can later
                // find the attribute to swap. If the creator returns null, neither list changes.
                AddParagraph(paragraphUnits, alternativeText.ParagraphUnits,
                    _illustrationParagraphCreator.CreateParagraph(alternativeText.Title, TitleContextData(illustration, name), IllustrationPropertyType.Title));
                // The description falls back to AltText only when Description is null. An empty
                // Description is passed on as it is.
                AddParagraph(paragraphUnits, alternativeText.ParagraphUnits,
                    _illustrationParagraphCreator.CreateParagraph(alternativeText.Description ?? alternativeText.AltText,
                        DescriptionContextData(illustration, name), IllustrationPropertyType.Description));
            }

            // The tooltip paragraph is added only when the hyperlink service returns one.
            var tooltipParagraph = _illustrationHyperlinkProcessorService.CreateTooltipParagraph(illustration);
            if (tooltipParagraph != null)
            {
                paragraphUnits.Add(tooltipParagraph);
            }

            // Signature line paragraphs always come last, after the alternative texts and the
            // tooltip.
            paragraphUnits.AddRange(_signatureLinePropertiesToParagraphCreator.CreateParagraphs(illustration));
            return paragraphUnits;
        }

        /// <summary>
        /// Adds the paragraphs of the illustration and of all illustrations in it to the paragraph
        /// being read.
        /// </summary>
        public virtual void AddParagraphsToCurrentParagraph(IllustrationData illustration)
        {
            var paragraphUnits = new List<IParagraphUnit>();
            Collect(illustration, paragraphUnits);
            foreach (var paragraphUnit in paragraphUnits)
            {
                // Every collected paragraph, including those of nested illustrations, is
                // registered with the top illustration's position. A whole nested group therefore
                // sorts as one block among the paragraph's sub-paragraphs.
                _illustrationParagraphsOrderingContext.CloneAndAddPosition(paragraphUnit, illustration.Position);
            }

            _docxParserContext.AddSubparagraphUnits(paragraphUnits);
        }

        private void Collect(IllustrationData illustration, List<IParagraphUnit> paragraphUnits)
        {
            // Pre-order walk: this illustration's property paragraphs come first, then the
            // paragraphs read in it, then each child in turn. A paragraph already in the list is
            // not added again.
            paragraphUnits.AddRange(CreatePropertyParagraphs(illustration));
            paragraphUnits.AddRange(illustration.IllustrationParagraphs.Where(paragraphUnit => !paragraphUnits.Contains(paragraphUnit)));
            foreach (var child in illustration.Children)
            {
                Collect(child, paragraphUnits);
            }
        }

        /// <summary>
        /// Adds to the result and to the illustration's alternative-text list together, so the two
        /// stay in step.
        /// </summary>
        private static void AddParagraph(List<IParagraphUnit> paragraphUnits, List<IParagraphUnit> propertyParagraphUnits, IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null)
            {
                return;
            }

            paragraphUnits.Add(paragraphUnit);
            propertyParagraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Picture gets the picture context, and the three group kinds share the group context.
        /// Every other type gets the default illustration context, with the illustration's name
        /// passed in either way.
        /// </summary>
        private static ContextData TitleContextData(IllustrationData illustration, string name)
        {
            switch (illustration.IllustrationType)
            {
                case IllustrationType.Picture:
                    return CustomContextDataFactory.CreatePictureAlternativeTitleContextData(name);
                case IllustrationType.Group:
                case IllustrationType.Group2007:
                case IllustrationType.GroupShape:
                    return CustomContextDataFactory.CreateGroupAlternativeTitleContextData(name);
                default:
                    return CustomContextDataFactory.CreateDefaultIllustrationAlternativeTitleContextData(name);
            }
        }

        /// <summary>
        /// Uses the same type mapping as TitleContextData, but with the description context
        /// variants.
        /// </summary>
        private static ContextData DescriptionContextData(IllustrationData illustration, string name)
        {
            switch (illustration.IllustrationType)
            {
                case IllustrationType.Picture:
                    return CustomContextDataFactory.CreatePictureAlternativeDescriptionContextData(name);
                case IllustrationType.Group:
                case IllustrationType.Group2007:
                case IllustrationType.GroupShape:
                    return CustomContextDataFactory.CreateGroupAlternativeDescriptionContextData(name);
                default:
                    return CustomContextDataFactory.CreateDefaultIllustrationAlternativeDescriptionContextData(name);
            }
        }
    }
}
