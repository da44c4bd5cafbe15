using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.ContentControls
{
    /// <summary>
    /// Writes an inline content control around its content. A control the editor split into auto
    /// clones is written once around all of them; a block control (one around whole paragraphs)
    /// is written by the paragraph writer, so only its content is written here.
    /// </summary>
    internal class ContentControlTagPairConsumer
    {
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly ContentControlTagWriterService _contentControlTagWriterService;
        private readonly AutoClonedContentControlTagPairWriterService _autoClonedContentControlTagPairWriterService;

        public ContentControlTagPairConsumer(MarkupDataEventsPublisherService publisher,
            ContentControlTagWriterService contentControlTagWriterService,
            AutoClonedContentControlTagPairWriterService autoClonedContentControlTagPairWriterService)
        {
            _publisher = publisher;
            _contentControlTagWriterService = contentControlTagWriterService;
            _autoClonedContentControlTagPairWriterService = autoClonedContentControlTagPairWriterService;
        }

        public virtual void Consume(ITagPair tagPair)
        {
            if (tagPair.IsAutoCloned())
            {
                _autoClonedContentControlTagPairWriterService.Process(tagPair);
                return;
            }

            if (tagPair.TagProperties.MetaDataContainsKey("IsSdtBlock"))
            {
                _publisher.PublishEventsFrom(tagPair);
                return;
            }

            _contentControlTagWriterService.WriteStartTags(tagPair);
            _publisher.PublishEventsFrom(tagPair);
            _contentControlTagWriterService.WriteEndTags(tagPair);
        }
    }
}
