/*
 * Handles a ruby-text tag that is left without a partner. It matches on the tag name alone and
 * shows that name, and the base class builds the placeholder itself.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.RubyText
{
    /// <summary>
    /// An unmatched "rt" tag (its end tag may be left out) becomes a placeholder.
    /// </summary>
    internal class VttRubyTextPlaceholderConsumer : AbstractVttPlaceholderConsumer
    {
        public VttRubyTextPlaceholderConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        { }

        /// <summary>
        /// The == comparison is ordinal and case-sensitive, so names in other cases go on to
        /// another consumer.
        /// </summary>
        protected override bool CanConsume(TagToken tag) => tag.TagName == VttConstants.TagNames.RubyText;

        /// <summary>
        /// Classes on the tag are ignored for display.
        /// </summary>
        protected override string GetDisplayText(TagToken tag) => tag.TagName;
    }
}
