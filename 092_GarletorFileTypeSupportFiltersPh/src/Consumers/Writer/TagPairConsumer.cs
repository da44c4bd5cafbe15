/*
 * Forwards tag-pair markup messages to the TextPortionProcessor by calling VisitTagPair with the
 * message's element.
 */
using Garletor.FileTypeSupport.Filters.Photoshop.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Consumers.Writer
{
    internal class TagPairConsumer : Consumer<AbstractMarkupDataMessage<ITagPair>>
    {
        private readonly TextPortionProcessor _textPortionProcessor;

        public TagPairConsumer(TextPortionProcessor textPortionProcessor)
        {
            _textPortionProcessor = textPortionProcessor;
        }

        /// <summary>
        /// CanConsume is not overridden, so every tag-pair message reaching this consumer is
        /// forwarded.
        /// </summary>
        protected override void Consume(AbstractMarkupDataMessage<ITagPair> message)
        {
            _textPortionProcessor.VisitTagPair(message.Element);
        }
    }
}
