/*
 * Claims matched tokens whose name equals the ruby tag name and turns them into tag pairs. Each
 * pair shows the bare tag name and gets a new formatting group that the framework service creates
 * with no arguments, so a ruby span adds no formatting of its own.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.RubyText
{
    /// <summary>
    /// A "ruby" span becomes a tag pair.
    /// </summary>
    internal class VttRubyPairedTagConsumer : AbstractVttPairedTagConsumer
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public VttRubyPairedTagConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Fixed for every ruby pair, whatever the tag's classes or annotation.
        /// </summary>
        protected override bool CanHide => false;

        /// <summary>
        /// String == compares ordinally, so the match is case-sensitive.
        /// </summary>
        protected override bool CanConsume(TagToken tag) => tag.TagName == VttConstants.TagNames.Ruby;

        protected override string GetDisplayText(TagToken tag) => tag.TagName;

        /// <summary>
        /// A fresh group is created per tag, and the tag itself is not read.
        /// </summary>
        protected override IFormattingGroup GetFormattingGroup(TagToken tag) => _garletorFrameworkService.CreateFormattingGroup();
    }
}
