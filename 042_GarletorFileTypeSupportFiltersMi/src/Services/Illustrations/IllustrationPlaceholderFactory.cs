using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// Puts a placeholder in place of an illustration read in a paragraph, with the illustration's
    /// markup in its metadata ("IllustrationPlaceholderContent"), the writer writes it again from
    /// that. Its texts follow the paragraph as sub-paragraphs; in its markup, each text offered for
    /// translation is replaced by the id of its sub-paragraph, where the writer puts the
    /// translation. An illustration whose markup was not kept whole (one with paragraphs of its
    /// own) keeps where it lies instead, and is written from the part.
    /// </summary>
    internal class IllustrationPlaceholderFactory
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DocxParserContext _docxParserContext;
        private readonly IllustrationPlaceholderTagContentBuilder _illustrationPlaceholderTagContentBuilder;
        private readonly IllustrationPropertiesToParagraphsCreator _illustrationPropertiesToParagraphsCreator;
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly DiagramPropertiesToParagraphService _diagramPropertiesToParagraphService;
        private readonly DiagramParserContext _diagramParserContext;

        public IllustrationPlaceholderFactory(EntityScopeContext entityScopeContext, GarletorFrameworkService garletorFrameworkService,
            DocxParserContext docxParserContext, IllustrationPlaceholderTagContentBuilder illustrationPlaceholderTagContentBuilder,
            IllustrationPropertiesToParagraphsCreator illustrationPropertiesToParagraphsCreator, IllustrationParserContext illustrationParserContext,
            DiagramPropertiesToParagraphService diagramPropertiesToParagraphService, DiagramParserContext diagramParserContext)
        {
            _entityScopeContext = entityScopeContext;
            _garletorFrameworkService = garletorFrameworkService;
            _docxParserContext = docxParserContext;
            _illustrationPlaceholderTagContentBuilder = illustrationPlaceholderTagContentBuilder;
            _illustrationPropertiesToParagraphsCreator = illustrationPropertiesToParagraphsCreator;
            _illustrationParserContext = illustrationParserContext;
            _diagramPropertiesToParagraphService = diagramPropertiesToParagraphService;
            _diagramParserContext = diagramParserContext;
        }

        public virtual void DisplayIllustrationContent(IllustrationData illustration)
        {
            // An illustration inside another one is part of that one's markup.
            var enclosing = _illustrationParserContext.CurrentIllustration;
            // The fallback of an alternate content repeats its choice (see ExtendToAlternateContent).
            if (illustration == null || illustration.PlaceholderWasCreated || (enclosing != null && !enclosing.EndTagWasProcessed) ||
                _illustrationParserContext.AlternateContentFallbackEntityProcessed ||
                _docxParserContext.IsOutsideParagaph || _docxParserContext.CurrentContainer == null)
            {
                return;
            }

            var placeholder = _garletorFrameworkService.CreatePlaceholder(_illustrationPlaceholderTagContentBuilder.BuildTagContent(illustration));
            placeholder.Properties.DisplayText = string.IsNullOrEmpty(illustration.GetName()) ? "illustration" : illustration.GetName();
            placeholder.Properties.SegmentationHint = SegmentationHint.Include;
            placeholder.Properties.SetMetaData("TagType", "Illustration");

            var propertyParagraphs = _illustrationPropertiesToParagraphsCreator.CreatePropertyParagraphs(illustration);
            var markup = IllustrationMarkup(illustration);
            if (markup != null)
            {
                placeholder.Properties.SetMetaData(IllustrationConstants.IllustrationPlaceholderContentKey, ReplaceTexts(markup, illustration));
            }
            else
            {
                placeholder.Properties.SetMetaData(IllustrationConstants.NewIllustrationParagraphKey, bool.TrueString);
                placeholder.Properties.SetMetaData("StartsAt", illustration.StartEntityPosition.ToString(System.Globalization.CultureInfo.InvariantCulture));
                placeholder.Properties.SetMetaData("EndsAt", illustration.EndEntityPosition.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            illustration.Placehoder = placeholder;
            _docxParserContext.AddElementInCurrentContainer(placeholder);

            _docxParserContext.AddSubparagraphUnits(propertyParagraphs);
            _docxParserContext.AddSubparagraphUnits(illustration.CollectParagaphUnits());
            if (IsDiagram(illustration))
            {
                _docxParserContext.AddSubparagraphUnits(_diagramPropertiesToParagraphService.CreateDiagramParagraphs(_diagramParserContext.CurrentProcessedDiagramId));
            }
        }

        /// <summary>
        /// The placeholder of the illustration in the choice of an alternate content comes to stand
        /// for the whole alternate content (its fallback included), whose texts are those of the
        /// choice: the fallback's alternative texts (alt, o:title) get the same sub-paragraphs.
        /// </summary>
        public virtual void ExtendToAlternateContent(IllustrationData illustration, int alternateContentStartPosition, int alternateContentEndPosition)
        {
            var properties = illustration.Placehoder.Properties;
            var markup = properties.MetaDataContainsKey(IllustrationConstants.IllustrationPlaceholderContentKey)
                ? Markup(alternateContentStartPosition, alternateContentEndPosition, illustration)
                : null;
            if (markup != null)
            {
                properties.SetMetaData(IllustrationConstants.IllustrationPlaceholderContentKey, ReplaceTexts(markup, illustration));
                return;
            }

            properties.RemoveMetaData(IllustrationConstants.IllustrationPlaceholderContentKey);
            properties.SetMetaData(IllustrationConstants.NewIllustrationParagraphKey, bool.TrueString);
            properties.SetMetaData("StartsAt", alternateContentStartPosition.ToString(System.Globalization.CultureInfo.InvariantCulture));
            properties.SetMetaData("EndsAt", alternateContentEndPosition.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The markup read from the illustration's start to its end; null when it was not all kept
        /// in the paragraph's entities.
        /// </summary>
        private string IllustrationMarkup(IllustrationData illustration)
        {
            return Markup(illustration.StartEntityPosition, illustration.EndEntityPosition, illustration);
        }

        private string Markup(int startPosition, int endPosition, IllustrationData illustration)
        {
            var entities = _docxParserContext.Entities
                .Where(entity => entity.Position >= startPosition && entity.Position <= endPosition)
                .ToList();
            if (entities.Count == 0 || entities[0].Position != startPosition ||
                entities[entities.Count - 1].Position != endPosition || illustration.CollectParagaphUnits().Any())
            {
                return null;
            }

            return entities.CollectTagContent();
        }

        /// <summary>
        /// The alternative title and description (descr and title of wp:docPr or pic:cNvPr, alt
        /// and o:title of VML) are replaced by the ids of their sub-paragraphs.
        /// </summary>
        private static string ReplaceTexts(string markup, IllustrationData illustration)
        {
            foreach (var paragraphUnit in illustration.AlternativeText.ParagraphUnits)
            {
                var property = paragraphUnit.GetDefaultContextMetadata(IllustrationConstants.IllustrationPropertyKey);
                var attributes = property == IllustrationPropertyType.Title.ToString() ? new[] { "title", "o:title" } : new[] { "descr", "alt" };
                foreach (var attribute in attributes)
                {
                    markup = Regex.Replace(markup, "(\\s" + Regex.Escape(attribute) + "=\")[^\"]*(\")", "${1}" + paragraphUnit.Properties.ParagraphUnitId.Id + "${2}");
                }
            }

            return markup;
        }

        private static bool IsDiagram(IllustrationBase illustration)
        {
            return illustration.IllustrationType == IllustrationType.Diagram;
        }
    }
}
