/*
 * Handles paired b, i and u tags. Each tag pair gets a formatting group with bold, italic or
 * underline turned on, the tag name as display text, and both of its tags may be hidden.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers
{
    internal class VttFormattingPairedTagConsumer : AbstractVttPairedTagConsumer
    {
        /// <summary>
        /// Kept here as well because the base class field is private, and the formatting group is
        /// built in this class.
        /// </summary>
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public VttFormattingPairedTagConsumer(GarletorFrameworkService garletorFrameworkService, VttContentProcessingContext processingContext)
            : base(garletorFrameworkService, processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// List.Contains compares names case-sensitively, so "B" is not accepted.
        /// </summary>
        private static readonly List<string> AcceptedTagNames =
            new List<string> { "b", "i", "u" };

        protected override bool CanHide => true;

        protected override bool CanConsume(TagToken tag) => AcceptedTagNames.Contains(tag.TagName);

        protected override string GetDisplayText(TagToken tag) => tag.TagName;

        /// <summary>
        /// For each of the three accepted names, the group holds one style; for example, &lt;i&gt;
        /// gives Italic(true). Any other name leaves the group empty.
        /// </summary>
        protected override IFormattingGroup GetFormattingGroup(TagToken tag)
        {
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();

            switch (tag.TagName)
            {
                case "b":
                    formattingGroup.Add(new Bold(true));
                    break;
                case "i":
                    formattingGroup.Add(new Italic(true));
                    break;
                case "u":
                    formattingGroup.Add(new Underline(true));
                    break;
            }

            return formattingGroup;
        }
    }
}
