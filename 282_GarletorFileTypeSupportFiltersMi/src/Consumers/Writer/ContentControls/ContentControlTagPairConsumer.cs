using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls
{
    // Feature 1493 Rich text support for structured documents/nested and multilevel content controls
    internal class ContentControlTagPairConsumer
    {
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly ContentControlTagWriterService _contentControlTagWriterService;
        private readonly AutoClonedContentControlTagPairWriterService _autoClonedContentControlTagPairWriterService;
        private readonly DataBoundContentControlWriterService _dataBoundContentControlWriterService;

        public ContentControlTagPairConsumer(
            MarkupDataEventsPublisherService publisher,
            ContentControlTagWriterService contentControlTagWriterService,
            AutoClonedContentControlTagPairWriterService autoClonedContentControlTagPairWriterService,
            DataBoundContentControlWriterService dataBoundContentControlWriterService)
        {
            _publisher = publisher;
            _contentControlTagWriterService = contentControlTagWriterService;
            _autoClonedContentControlTagPairWriterService = autoClonedContentControlTagPairWriterService;
            _dataBoundContentControlWriterService = dataBoundContentControlWriterService;
        }

        /// <summary>
        /// Auto-cloned tag pairs go to their own writer service; all other content controls get
        /// their start tags, content events and end tags written here, in that order.
        /// </summary>
        public virtual void Consume(ITagPair tagPair)
        {
            // check if the tag pair is auto cloned
            if (tagPair.IsAutoCloned())
            {
                // check if it is the first encounter of the tag pair
                // if it is, then we need to write the tag
                // if it is not, we just need to write the content and end tag
                var processResult = _autoClonedContentControlTagPairWriterService.Process(tagPair);

                // Only the original of an auto-cloned pair updates the bound custom XML, so clones
                // never write the same data store entry a second time.
                if (processResult.IsOriginalTagPair)
                {
                    // update datastore if CC is data bound
                    _dataBoundContentControlWriterService.UpdateCustomXmlIfContentControlIsDataBound(tagPair);
                }
            }
            else
            {
                // Block-level content controls carry the IsSdtBlock flag; only their content
                // events are published, with no start or end tags and no data-store update.
                if (tagPair.TagProperties.MetaDataContainsKey("IsSdtBlock"))
                {
                    _publisher.PublishEventsFrom(tagPair);
                    return;
                }

                // write start tag
                _contentControlTagWriterService.WriteStartTags(tagPair);

                // publish events
                _publisher.PublishEventsFrom(tagPair);

                // write end tag
                _contentControlTagWriterService.WriteEndTags();

                // update datastore if CC is data bound
                _dataBoundContentControlWriterService.UpdateCustomXmlIfContentControlIsDataBound(tagPair);
            }
        }
    }
}
