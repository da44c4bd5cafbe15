/*
 * Turns a WebVTT tag with no matching partner into a single placeholder in the current container,
 * without touching the container stack. Subclasses choose which tags they accept and the display
 * text.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers
{
    internal abstract class AbstractVttPlaceholderConsumer : IConsumer<IToken>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly VttContentProcessingContext _processingContext;

        protected AbstractVttPlaceholderConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = processingContext;
        }

        public bool CanConsume(IToken message)
        {
            // The opposite of the paired consumer's test, so HasPair sends a tag to one kind of
            // consumer or the other.
            return message is TagToken tag
                && !tag.HasPair
                && CanConsume(tag);
        }

        protected abstract bool CanConsume(TagToken tag);

        protected abstract string GetDisplayText(TagToken tag);

        public bool Consume(IToken message)
        {
            var tag = (TagToken)message;

            // The placeholder carries the tag's full decoded text, brackets included.
            var placeholder = _garletorFrameworkService.CreatePlaceholder(tag.Content);
            placeholder.Properties.DisplayText = GetDisplayText(tag);
            // Marked to stay with the surrounding text when segmenting.
            placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;

            _processingContext.AddToCurrentContainer(placeholder);

            return true;
        }
    }
}
