/*
 * Writes cross-reference placeholders back out, using the StartsAt and EndsAt locations stored in
 * the placeholder's metadata. After writing the placeholder's font, it looks for paragraph units
 * registered under CrossRefPlaceholderId with this placeholder's id. If one exists, the start
 * entities are written with translated attributes, that paragraph's publishable content is
 * dispatched, and the entities at the end location close it. Otherwise the original entities
 * between the two locations are copied unchanged. All entity lookups go through the shared
 * ParagraphUnitContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class CrossReferencePlaceholderFoundRoute : FilterRoute<PlaceholderFound>
    {
        private readonly EntityWriter _entityWriter;
        private readonly FormattingWriterService _formattingWriterService;
        private readonly MarkupDataDispatcher _markupDataDispatcher;
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ElementsWriterService _elementsWriterService;
        private readonly FontWriterService _fontWriterService;
        private readonly FontMappingService _fontMappingService;

        public CrossReferencePlaceholderFoundRoute(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter, Lazy<INativeOutputFileProperties> outputProperties,
            FormattingWriterService formattingWriterService, MarkupDataDispatcher markupDataDispatcher, ElementsWriterService elementsWriterService,
            FontWriterService fontWriterService, FontMappingService fontMappingService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _outputProperties = outputProperties;
            _formattingWriterService = formattingWriterService;
            _markupDataDispatcher = markupDataDispatcher;
            _elementsWriterService = elementsWriterService;
            _fontWriterService = fontWriterService;
            _fontMappingService = fontMappingService;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.TagProperties.IsCrossReference();
        }

        protected override void Handle(PlaceholderFound message)
        {
            // Unless both locations parse, nothing is written, not even the font.
            if (!HasLocation(message, out EntityLocation startLocation, out EntityLocation endsAtLocation))
            {
                return;
            }

            IPlaceholderTagProperties properties = message.Placeholder.Properties;
            Font font = _fontMappingService.GetFontFromTagProperties(properties);
            _formattingWriterService.WritePlaceholderFont(font);

            // Only the first matching paragraph unit is used; any others are ignored.
            List<IParagraphUnit> paragraphUnits = _paragraphUnitContext.GetAllParagraphsBy("CrossRefPlaceholderId", properties.TagId.Id).ToList();
            if (paragraphUnits.Count != 0)
            {
                WriteTranslation(paragraphUnits.First(), startLocation, endsAtLocation);
                return;
            }

            CopyCrossReferenceContentToTarget(startLocation, endsAtLocation);
        }

        private static bool HasLocation(PlaceholderFound message, out EntityLocation startLocation, out EntityLocation endsAtLocation)
        {
            // The defaults are needed because && short-circuits. When the start fails to parse,
            // TryParse for the end never runs, yet C# requires every out parameter to be assigned
            // before returning.
            startLocation = new EntityLocation(0, 0);
            endsAtLocation = new EntityLocation(0, 0);
            return EntityLocation.TryParse(message.Placeholder.TagProperties.GetMetaData(FilterConstants.StartsAtMetadataKey), out startLocation) &&
                   EntityLocation.TryParse(message.Placeholder.TagProperties.GetMetaData(FilterConstants.EndsAtMetaKey), out endsAtLocation);
        }

        private void CopyCrossReferenceContentToTarget(EntityLocation startLocation, EntityLocation endsAtLocation)
        {
            // This is the fallback when no translated paragraph exists: the source entities from
            // the start through the end location are written as collected, followed by a line
            // feed.
            IEnumerable<MifEntity> entities = _paragraphUnitContext.CollectedEntitiesInRange(startLocation, endsAtLocation);
            foreach (MifEntity mifEntity in entities)
            {
                _entityWriter.WriteEntity(mifEntity);
            }

            _entityWriter.WriteLineFeed();
        }

        private void WriteTranslation(IParagraphUnit paragraphUnit, EntityLocation startLocation, EntityLocation endsAtLocation)
        {
            // The steps run in a set order: opening entities at the start location, then the
            // translated paragraph, then a font with an empty FTag, then the closing entities at
            // the end location. That order puts the translated text between the cross-reference's
            // opening and closing entities.
            IEnumerable<MifEntity> entities = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(startLocation);
            _elementsWriterService.WriteEntitiesWithTranslatedAttributes(entities);

            IParagraph targetParagraph = _paragraphUnitContext.GetParagraphContentToPublish(paragraphUnit, _outputProperties.Value);
            _markupDataDispatcher.DispatchContentFrom(targetParagraph);

            // This is written after the dispatched content, so it sits directly before the closing
            // entities.
            _fontWriterService.WriteEntitiesFor(new Font { FTag = string.Empty });

            WriteTagAt(endsAtLocation);
        }

        private void WriteTagAt(EntityLocation location)
        {
            // Unlike the range copy, this writes only the leaf or collection that starts at the
            // given location.
            IEnumerable<MifEntity> entities = _paragraphUnitContext.CollectedLeafOrCollectionStartingAt(location);
            foreach (MifEntity mifEntity in entities)
            {
                _entityWriter.WriteEntity(mifEntity);
            }

            _entityWriter.WriteLineFeed();
        }
    }
}
