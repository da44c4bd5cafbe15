using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Unknown
{
    /// <summary>
    /// Fallback for any other unmatched tag, timestamps included; "&lt;&gt;" has no name and shows its content.
    /// </summary>
    internal class UnknownVttPlaceholderConsumer : AbstractVttPlaceholderConsumer
    {
        public UnknownVttPlaceholderConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        { }

        protected override bool CanConsume(TagToken tag) => true;

        protected override string GetDisplayText(TagToken tag) => tag.TagName ?? tag.Content;
    }
}
