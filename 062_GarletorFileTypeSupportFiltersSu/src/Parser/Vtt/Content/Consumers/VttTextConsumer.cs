/*
 * Turns each text token into a text item added to whatever container is on top of the processing
 * context's stack, so text inside an open tag pair ends up in that pair. It accepts every
 * TextToken and no other token type.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers
{
    internal class VttTextConsumer : IConsumer<IToken>
    {
        private readonly VttContentProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public VttTextConsumer(VttContentProcessingContext processingContext, GarletorFrameworkService garletorFrameworkService)
        {
            _processingContext = processingContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool CanConsume(IToken message) => message is TextToken;

        public bool Consume(IToken message)
        {
            // The content was already HTML-decoded by the tag parser.
            var content = ((TextToken)message).Content;
            var text = _garletorFrameworkService.CreateText(content);
            _processingContext.AddToCurrentContainer(text);
            return true;
        }
    }
}
