using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Voice
{
    /// <summary>
    /// A voice tag without its end tag (allowed when the span runs to the end of the cue) becomes a placeholder showing the speaker name.
    /// </summary>
    internal class VttVoicePlaceholderConsumer : AbstractVttPlaceholderConsumer
    {
        public VttVoicePlaceholderConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        { }

        protected override bool CanConsume(TagToken tag) => tag.TagName == VttConstants.TagNames.Voice;

        protected override string GetDisplayText(TagToken tag) => tag.Annotation ?? tag.TagName;
    }
}
