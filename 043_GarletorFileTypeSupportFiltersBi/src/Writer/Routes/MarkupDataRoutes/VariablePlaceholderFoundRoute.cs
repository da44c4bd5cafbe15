/*
 * Writes a variable placeholder back into the MIF output. It reads the placeholder's stored
 * variable location, writes the placeholder's font, and re-emits the entities that the paragraph
 * unit context collected at that location. It finishes with an end-of-entity comment. The order
 * matters: the font goes out before the variable's entities, and the closing comment comes last.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    class VariablePlaceholderFoundRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly FormattingWriterService _formattingWriterService;
        private readonly FontMappingService _fontMappingService;

        public VariablePlaceholderFoundRoute(
            EntityWriter entityWriter,
            ParagraphUnitContext paragraphUnitContext,
            FormattingWriterService formattingWriterService,
            FontMappingService fontMappingService)
        {
            _entityWriter = entityWriter;
            _paragraphUnitContext = paragraphUnitContext;
            _formattingWriterService = formattingWriterService;
            _fontMappingService = fontMappingService;
        }

        /// <summary>
        /// Only placeholders carrying the variable location metadata key are taken; other
        /// placeholders are left for other routes.
        /// </summary>
        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.Properties
                          .MetaDataContainsKey(FilterConstants.VariableLocationMetadataKey);
        }

        protected override void Handle(PlaceholderFound message)
        {
            // This lookup uses a literal key, while CanHandle checks the key through
            // FilterConstants.
            string fullVariableLocation = message
                                          .GetMetadataValue("VariableLocation");

            // If the stored location does not parse, nothing is written for this placeholder: no
            // font, no entities and no closing comment.
            if (!EntityLocation.TryParse(fullVariableLocation, out var variableLocation))
            {
                return;
            }

            // The font is derived from the placeholder's own tag properties and written before the
            // variable's content, so that content is emitted under it.
            var font = _fontMappingService.GetFontFromTagProperties(message.Placeholder.Properties);
            _formattingWriterService.WritePlaceholderFont(font);

            // Entities are written in the order the context returns them. The loop writes nothing
            // if no entities were collected at that location.
            var innerEntities = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(variableLocation);

            foreach (var innerEntity in innerEntities)
            {
                _entityWriter.WriteEntity(innerEntity);
            }

            // The closing comment is written even when no inner entities were found.
            _entityWriter.WriteEndOfEntityComment("Variable");
        }
    }
}
