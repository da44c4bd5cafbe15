/*
 * Claims matched voice tokens and turns each span into a tag pair. The pair's display text is the
 * speaker annotation when the tag has one, and the tag name otherwise. Every pair gets a new
 * formatting group from the framework service, so a voice span adds no formatting of its own.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Voice
{
    /// <summary>
    /// A voice span "&lt;v Name&gt;...&lt;/v&gt;" becomes a tag pair showing the speaker name.
    /// </summary>
    internal class VttVoicePairedTagConsumer : AbstractVttPairedTagConsumer
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public VttVoicePairedTagConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Fixed for every voice pair, named or not.
        /// </summary>
        protected override bool CanHide => false;

        /// <summary>
        /// Only the tag name is compared, with ordinal ==, so classes on the tag do not affect the
        /// match.
        /// </summary>
        protected override bool CanConsume(TagToken tag) => tag.TagName == VttConstants.TagNames.Voice;

        /// <summary>
        /// Example: "&lt;v Narrator&gt;" shows "Narrator", while a voice tag with no annotation
        /// falls back to the tag name.
        /// </summary>
        protected override string GetDisplayText(TagToken tag) => tag.Annotation ?? tag.TagName;

        /// <summary>
        /// A new group is created per tag, and the speaker name is not stored in it.
        /// </summary>
        protected override IFormattingGroup GetFormattingGroup(TagToken tag) => _garletorFrameworkService.CreateFormattingGroup();
    }
}
