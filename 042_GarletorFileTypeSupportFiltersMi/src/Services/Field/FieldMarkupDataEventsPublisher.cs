using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// Publishes what is written for a field: the placeholder as the message of its kind of field,
    /// and the content of its sub-paragraphs as the content of any paragraph.
    /// </summary>
    internal class FieldMarkupDataEventsPublisher
    {
        private readonly IDispatcher _dispatcher;
        private readonly MarkupDataEventsPublisherService _markupDataEventsPublisherService;

        public FieldMarkupDataEventsPublisher(IDispatcher dispatcher, MarkupDataEventsPublisherService markupDataEventsPublisherService)
        {
            _dispatcher = dispatcher;
            _markupDataEventsPublisherService = markupDataEventsPublisherService;
        }

        public virtual void PublishFieldPlaceholder<T>(IFieldPlaceholderFound fieldPlaceholderFound) where T : IMessage
        {
            _dispatcher.Publish((T)fieldPlaceholderFound);
        }

        public virtual void PublishEventsFrom(IEnumerable<IAbstractMarkupData> markupData)
        {
            _markupDataEventsPublisherService.PublishEventsFrom(markupData);
        }
    }
}
