/*
 * Base for WebVTT tags that open and close around content, such as formatting tags. A start tag
 * becomes a tag pair that is added to the current container and then pushed onto the stack, so the
 * text and tags that follow land inside it. The matching end tag pops that pair and fills in its
 * end-tag properties. Subclasses decide which tags they take, the display text and the formatting.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers
{
    internal abstract class AbstractVttPairedTagConsumer : IConsumer<IToken>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly VttContentProcessingContext _processingContext;

        /// <summary>
        /// Applied to both the start and the end tag of the pair.
        /// </summary>
        protected abstract bool CanHide { get; }

        protected AbstractVttPairedTagConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = processingContext;
        }

        /// <summary>
        /// Only tags that the pairing step marked as paired pass here; unpaired tags are left for
        /// the placeholder consumers.
        /// </summary>
        public bool CanConsume(IToken message)
        {
            return message is TagToken tag
                && tag.HasPair
                && CanConsume(tag);
        }

        protected abstract bool CanConsume(TagToken tag);

        protected abstract string GetDisplayText(TagToken tag);

        protected abstract IFormattingGroup GetFormattingGroup(TagToken tag);

        public bool Consume(IToken message)
        {
            var tag = (TagToken)message;

            if (tag.IsEndTag)
            {
                // Relies on the pairing step keeping pairs properly nested, so the top of the
                // stack is the pair this end tag closes.
                var tagPair = (ITagPair)_processingContext.PopContainer();
                tagPair.EndTagProperties.TagContent = tag.Content;
                // The end tag shows the same display text as its start tag.
                tagPair.EndTagProperties.DisplayText = tagPair.StartTagProperties.DisplayText;
                tagPair.EndTagProperties.CanHide = CanHide;
            }
            else
            {
                var startTag = _garletorFrameworkService.CreateStartTagProperties(tag.Content);
                startTag.DisplayText = GetDisplayText(tag);
                startTag.SegmentationHint = SegmentationHint.IncludeWithText;
                startTag.CanHide = CanHide;
                startTag.Formatting = GetFormattingGroup(tag);

                var tagPair = _garletorFrameworkService.CreateTagPair(startTag, _garletorFrameworkService.CreateEndTagProperties());

                _processingContext.AddToCurrentContainer(tagPair);
                _processingContext.PushContainer(tagPair);
            }

            return true;
        }
    }
}
