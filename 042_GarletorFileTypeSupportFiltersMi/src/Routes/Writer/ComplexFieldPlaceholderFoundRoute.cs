/*
 * Sends each complex-field placeholder message to one of two writer consumers. CanHandle accepts
 * every message, so the whole choice is made in Handle, and exactly one consumer runs per message.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using Core.Routes;
    using Infrastructure.Messages;
    using Consumers.Writer.FIeld;
    internal class ComplexFieldPlaceholderFoundRoute : IRoute<ComplexFieldPlaceholderFound>
    {
        private readonly ComplexFieldPlaceholderConsumer _complexFieldPlaceholderConsumer;
        private readonly ComplexFieldPlaceholderWithExtractedTextConsumer _complexFieldPlaceholderWithExtractedTextConsumer;

        public ComplexFieldPlaceholderFoundRoute(ComplexFieldPlaceholderConsumer complexFieldPlaceholderConsumer,
            ComplexFieldPlaceholderWithExtractedTextConsumer complexFieldPlaceholderWithExtractedTextConsumer)
        {
            _complexFieldPlaceholderConsumer = complexFieldPlaceholderConsumer;
            _complexFieldPlaceholderWithExtractedTextConsumer = complexFieldPlaceholderWithExtractedTextConsumer;
        }

        public bool CanHandle(ComplexFieldPlaceholderFound complexFieldPlaceholderFound)
        {
            return true;
        }

        public void Handle(ComplexFieldPlaceholderFound complexFieldPlaceholderFound)
        {
            // A placeholder whose instruction is translatable goes to the consumer for extracted
            // text. Any other placeholder, including one with no instruction, goes to the plain
            // placeholder consumer.
            if (complexFieldPlaceholderFound.HasTranslatableInstruction())
            {
                _complexFieldPlaceholderWithExtractedTextConsumer.Consume(complexFieldPlaceholderFound);
            }
            else
            {
                _complexFieldPlaceholderConsumer.Consume(complexFieldPlaceholderFound);
            }
        }
    }
}
