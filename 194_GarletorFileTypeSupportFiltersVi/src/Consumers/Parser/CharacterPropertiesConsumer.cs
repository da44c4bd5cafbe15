/*
 * Handles a Char row of shape text when the parser reaches it. It first records the row and its
 * font name in ShapeTextContext, so that later text (such as symbol text) knows which properties
 * are in force. If the paragraph unit is still empty, the row's IX goes into the unit's metadata
 * together with the row's full formatting. If the paragraph already has content, an other marker
 * holding the IX is added, but only when the diffing service finds the row differs from the one in
 * force before.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// Puts a row of character properties in force for the text that follows. The row a paragraph starts with is
    /// named in its unit's metadata (and gives the unit its formatting); a row that comes into force within the
    /// paragraph is an other marker of its index at its place, so that the translator can keep it with the words it
    /// belongs to.
    /// </summary>
    internal class CharacterPropertiesConsumer : Consumer<DiagramElementMessage<Char>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly ShapeTextContext _shapeTextContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly FormattingPropertiesService _formattingPropertiesService;
        private readonly FormattingPropertiesParserService _formattingPropertiesParserService;
        private readonly FormattingService _formattingService;
        private readonly CharacterPropertiesDiffingService _characterPropertiesDiffingService;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public CharacterPropertiesConsumer(VisioParserContext parserContext, ShapeTextContext shapeTextContext,
            ParagraphUnitBuilderContext paragraphUnitBuilderContext, FormattingPropertiesService formattingPropertiesService,
            FormattingPropertiesParserService formattingPropertiesParserService, FormattingService formattingService,
            CharacterPropertiesDiffingService characterPropertiesDiffingService, GarletorFrameworkService garletorFrameworkService)
        {
            _parserContext = parserContext;
            _shapeTextContext = shapeTextContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _formattingPropertiesService = formattingPropertiesService;
            _formattingPropertiesParserService = formattingPropertiesParserService;
            _formattingService = formattingService;
            _characterPropertiesDiffingService = characterPropertiesDiffingService;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override void Consume(DiagramElementMessage<Char> message)
        {
            var characterProperties = message.DiagramElement;
            // Read before SetCharacterProperties replaces it, so the diff compares against the row
            // in force up to now, not against the new row.
            var characterPropertiesInForce = _shapeTextContext.LastCharacterPropertiesCollection;
            // The row with every property populated, resolved against the current shape; it
            // supplies both the font name and the unit's formatting.
            var populated = _formattingPropertiesService.GetCharacterPropertiesWithAllPropertiesPopulated(_parserContext.CurrentShape, characterProperties);
            _shapeTextContext.SetCharacterProperties(characterProperties, _formattingPropertiesParserService.GetFontName(populated));

            // IX as invariant digits (row 3 gives "3"). The same string goes into the metadata or
            // the marker, and the writer parses it back to an int.
            var index = characterProperties.IX.ToString(CultureInfo.InvariantCulture);
            var paragraphUnit = _paragraphUnitBuilderContext.CurrentParagraphUnit;
            // With no content yet, the row starts the paragraph, so it is named in metadata
            // instead of being marked, and the method returns before any diffing.
            if (_paragraphUnitBuilderContext.IsCurrentParagraphUnitEmpty())
            {
                paragraphUnit.SetDefaultContextMetadata(MetadataConstants.CharacterPropertiesIdMetadataKey, index);
                _formattingService.SetParagraphUnitCharacterFormatting(populated, paragraphUnit);
                return;
            }

            // A row that has not changed adds nothing, so neighbouring runs with the same
            // formatting stay one piece of text.
            if (_characterPropertiesDiffingService.HasChanged(characterPropertiesInForce, characterProperties))
            {
                _paragraphUnitBuilderContext.AddToCurrentContainer(_garletorFrameworkService.CreateOtherMarker(index));
            }
        }
    }
}
