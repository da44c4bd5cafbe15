using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Unknown
{
    /// <summary>
    /// Fallback for any other matched tag (c, lang, ...): a tag pair named after the tag, so the writer can find "lang" by its display text.
    /// </summary>
    internal class UnknownVttPairedTagConsumer : AbstractVttPairedTagConsumer
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public UnknownVttPairedTagConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override bool CanHide => false;

        protected override bool CanConsume(TagToken tag) => true;

        protected override string GetDisplayText(TagToken tag) => tag.TagName;

        protected override IFormattingGroup GetFormattingGroup(TagToken tag) => _garletorFrameworkService.CreateFormattingGroup();
    }
}
