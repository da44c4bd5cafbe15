/*
 * Chooses how a simple-field placeholder is written. Placeholders whose instruction holds
 * translatable text go to the extracted-text consumer, and all others go to the plain placeholder
 * consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class SimpleFieldPlaceholderRoute : IRoute<SimpleFieldPlaceholderFound>
    {
        private readonly SimpleFieldPlaceholderConsumer _simpleFieldPlaceholderConsumer;
        private readonly SimpleFieldPlaceholderWithExtractedTextConsumer
            _simpleFieldPlaceholderWithExtractedTextConsumer;

        public SimpleFieldPlaceholderRoute(SimpleFieldPlaceholderConsumer simpleFieldPlaceholderConsumer,
            SimpleFieldPlaceholderWithExtractedTextConsumer simpleFieldPlaceholderWithExtractedTextConsumer)
        {
            _simpleFieldPlaceholderConsumer = simpleFieldPlaceholderConsumer;
            _simpleFieldPlaceholderWithExtractedTextConsumer = simpleFieldPlaceholderWithExtractedTextConsumer;
        }

        /// <summary>
        /// Accepts every placeholder message, so the whole routing decision lives in Handle.
        /// </summary>
        public bool CanHandle(SimpleFieldPlaceholderFound entity)
        {
            return true;
        }

        public void Handle(SimpleFieldPlaceholderFound simpleFieldPlaceholderFound)
        {
            // Exactly one consumer runs for each message. The early return stops a placeholder
            // with a translatable instruction from also reaching the plain consumer.
            if (simpleFieldPlaceholderFound.HasTranslatableInstruction())
            {
                _simpleFieldPlaceholderWithExtractedTextConsumer.Consume(simpleFieldPlaceholderFound);
                return;
            }

            _simpleFieldPlaceholderConsumer.Consume(simpleFieldPlaceholderFound);
        }
    }
}
