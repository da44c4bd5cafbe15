/*
 * Handles a ruby tag that has no partner and is therefore not taken by the paired consumer. It
 * matches on the tag name alone and shows that name, and the base class builds the placeholder.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.RubyText
{
    /// <summary>
    /// An unmatched "ruby" tag becomes a placeholder.
    /// </summary>
    internal class VttRubyPlaceholderConsumer : AbstractVttPlaceholderConsumer
    {
        public VttRubyPlaceholderConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        { }

        /// <summary>
        /// The == comparison is ordinal and case-sensitive.
        /// </summary>
        protected override bool CanConsume(TagToken tag) => tag.TagName == VttConstants.TagNames.Ruby;

        /// <summary>
        /// The annotation and classes are ignored, so every ruby placeholder shows the same text.
        /// </summary>
        protected override string GetDisplayText(TagToken tag) => tag.TagName;
    }
}
