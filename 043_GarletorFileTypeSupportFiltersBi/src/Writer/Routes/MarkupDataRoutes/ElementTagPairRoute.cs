/*
 * Writes element tag pairs, meaning those whose start tag content begins with <el followed by a
 * space. The first clone copies the element's opening entities from the start tag's StartsAt
 * location, and the pair's content is then dispatched. The last clone copies the closing entities
 * from the end tag's own StartsAt location, so the element's boundaries wrap its content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class ElementTagPairRoute : FilterRoute<TagPairFound>
    {
        private readonly MarkupDataDispatcher _markupDataDispatcher;
        private readonly ElementsWriterService _elementsWriterService;

        public ElementTagPairRoute(MarkupDataDispatcher markupDataDispatcher, ElementsWriterService elementsWriterService)
        {
            _markupDataDispatcher = markupDataDispatcher;
            _elementsWriterService = elementsWriterService;
        }

        protected override bool CanHandle(TagPairFound message)
        {
            // The trailing space is part of the match, so content that starts with <el but
            // continues with another character is not handled here.
            return message.TagPair.StartTagProperties.TagContent.StartsWith("<el ", System.StringComparison.Ordinal);
        }

        protected override void Handle(TagPairFound message)
        {
            ITagPair tag = message.TagPair;

            if (tag.IsFirstOfItsClones())
            {
                WriteStart(tag);
            }

            // Dispatching between the two writes places the nested content inside the element. A
            // pair that is both first and last of its clones writes both boundaries around it.
            _markupDataDispatcher.DispatchContentFrom(tag);

            if (tag.IsLastOfItsClones())
            {
                WriteEnd(tag);
            }
        }

        private void WriteStart(ITagPair tagPair)
        {
            IStartTagProperties container = tagPair.StartTagProperties;

            bool locationFound = EntityLocation.TryParse(container.GetMetaData(FilterConstants.StartsAtMetadataKey), out EntityLocation location);
            if (!locationFound)
            {
                return;
            }

            _elementsWriterService.CopyEntitiesForElementBegin(location);
        }

        private void WriteEnd(ITagPair tagPair)
        {
            IEndTagProperties container = tagPair.EndTagProperties;

            // The end location is read from the end tag's metadata rather than the start tag's.
            // When it is missing, only the closing entities are skipped.
            bool locationFound = EntityLocation.TryParse(container.GetMetaData(FilterConstants.StartsAtMetadataKey), out EntityLocation location);
            if (!locationFound)
            {
                return;
            }

            _elementsWriterService.CopyEntitiesForElementEnd(location);
        }
    }
}
