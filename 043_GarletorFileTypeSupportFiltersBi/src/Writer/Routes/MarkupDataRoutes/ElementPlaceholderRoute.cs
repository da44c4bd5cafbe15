/*
 * Writes element placeholders by copying their source entities through ElementsWriterService. A
 * placeholder carrying an EndElementStartsAt key stands for an empty element pair. For such a
 * placeholder, the whole range from its start to that end location is written with translated
 * attributes. Any other placeholder is a lone element boundary: it is written as a begin when its
 * tag content starts with el position start, and as an end otherwise.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class ElementPlaceholderRoute : FilterRoute<PlaceholderFound>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ElementsWriterService _elementWriterService;

        public ElementPlaceholderRoute(ParagraphUnitContext paragraphUnitContext, ElementsWriterService elementWriterService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _elementWriterService = elementWriterService;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.Properties.IsElement();
        }

        protected override void Handle(PlaceholderFound message)
        {
            IPlaceholderTagProperties container = message.Placeholder.Properties;

            // This branch returns even when its locations fail to parse, so such a placeholder
            // never falls through to the single-boundary handling.
            if (container.MetaDataContainsKey(FilterConstants.Elements.EndElementStartsAtMetadataKey))
            {
                CopyEntitiesForEmptyElementPair(container);
                return;
            }

            // A missing or unparsable StartsAt value writes nothing for this placeholder.
            bool locationFound = EntityLocation.TryParse(container.GetMetaData(FilterConstants.StartsAtMetadataKey), out EntityLocation location);
            if (!locationFound)
            {
                return;
            }

            // Any content that does not match this exact prefix, compared ordinally and
            // case-sensitively, is written as an element end.
            if (container.TagContent.StartsWith("<el position=\"start\"", StringComparison.Ordinal))
            {
                _elementWriterService.CopyEntitiesForElementBegin(location);
            }
            else
            {
                _elementWriterService.CopyEntitiesForElementEnd(location);
            }
        }

        private void CopyEntitiesForEmptyElementPair(IMetaDataContainer container)
        {
            bool locationFound = EntityLocation.TryParse(container.GetMetaData(FilterConstants.StartsAtMetadataKey), out EntityLocation startLocation);
            bool locationEndFound = EntityLocation.TryParse(container.GetMetaData(FilterConstants.Elements.EndElementStartsAtMetadataKey), out EntityLocation endLocation);

            if (!locationFound || !locationEndFound)
            {
                return;
            }

            // Both locations must parse; the entities collected between them are then written
            // together in one call.
            IEnumerable<MifEntity> elementEntities = _paragraphUnitContext.CollectedEntitiesInRange(startLocation, endLocation);

            _elementWriterService.WriteEntitiesWithTranslatedAttributes(elementEntities);
        }
    }
}
