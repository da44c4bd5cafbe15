/*
 * Accepts, on the writing side, tag pairs whose XliffElement metadata is not SpanningCode,
 * MarkedSpan or CData. Their children are still written through the publisher, but the pair itself
 * produces no element. A warning naming the pair's start and end tag content is reported once per
 * distinct message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class UnknownTagPairConsumer : Consumer<AbstractMarkupDataMessage<ITagPair>>
    {
        private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;
        private readonly Func<IBilingualContentMessageReporter> _messageReporter;
        /// <summary>
        /// Holds the messages this consumer instance has already reported. Nothing clears the list,
        /// so each distinct start/end combination is warned about at most once for the lifetime of
        /// the instance.
        /// </summary>
        private readonly List<string> _warningMessages;

        public UnknownTagPairConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher, Func<IBilingualContentMessageReporter> messageReporter)
        {
            _markupDataEventsPublisher = markupDataEventsPublisher;
            _messageReporter = messageReporter;
            _warningMessages = new List<string>();
        }

        protected override bool CanConsume(AbstractMarkupDataMessage<ITagPair> message)
        {
            var haveSpanningCodeElement = message.Element.TagProperties.GetMetaData("XliffElement") == "SpanningCode";
            var haveMarkedSpanElement = message.Element.TagProperties.GetMetaData("XliffElement") == "MarkedSpan";
            var haveCDataElement = message.Element.TagProperties.GetMetaData("XliffElement") == "CData";
            return !haveSpanningCodeElement && !haveMarkedSpanElement && !haveCDataElement;
        }

        protected override void Consume(AbstractMarkupDataMessage<ITagPair> message)
        {
            // Children are visited before the duplicate check, so content inside an unknown pair
            // is written even when its warning is suppressed.
            _markupDataEventsPublisher.VisitChildren(message.Element);
            var warningMessage = string.Format(
                StringResources.XLIFF2_UnknownTagPairWarning,
                message.Element.StartTagProperties.TagContent,
                message.Element.EndTagProperties.TagContent);
            if (!_warningMessages.Contains(warningMessage))
            {
                _warningMessages.Add(warningMessage);
                // The reporter is fetched through the delegate at report time rather than held as
                // a field.
                _messageReporter().ReportMessage(
                    this, StringResources.Writer, ErrorLevel.Warning, warningMessage, string.Empty);
            }
        }
    }
}
