/*
 * Turns the text of one SubRip subtitle into framework markup inside a target container. Tags are
 * found, sorted by position and paired up. The text is then walked from left to right. Plain text
 * between tags goes through the speaker-tag helper, an unpaired tag becomes a placeholder, and a
 * paired tag becomes a tag pair that later text nests inside. A stack of containers marks where
 * new content goes: a start tag pushes its tag pair and the matching end tag pops it. The stack is
 * rebuilt at the start of each Process call and cleared at its end.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip.Content
{
    internal class SubRipContentProcessor
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// The top of the stack is the container that receives new content, and the bottom is the
        /// target container passed to Process.
        /// </summary>
        private Stack<IAbstractMarkupDataContainer> _containers;


        public SubRipContentProcessor(GarletorFrameworkService garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void Process(string text, IAbstractMarkupDataContainer targetContainer)
        {
            _containers = new Stack<IAbstractMarkupDataContainer>();
            _containers.Push(targetContainer);

            var tags = SubRipTagService.GetTagsInText(text)
                .OrderBy(x => x.StartPosition)
                .ToList();

            // Pairing needs the list sorted by position, because it searches backwards from each
            // end tag for an earlier start tag.
            SubRipTagService.MarkMatchingTagPairs(tags);

            ProcessContentWithTags(text, tags);
            _containers.Clear();
        }


        private void ProcessContentWithTags(string text, List<SubRipTag> tags)
        {
            var currentIndex = 0;
            foreach (var tag in tags)
            {
                // The end index is inclusive, so the text just before the tag is emitted. For
                // "a<b>c</b>", the first tag starts at 1 and index 0 ("a") is output.
                OutputSubstringAsText(text, currentIndex, tag.StartPosition - 1);

                if (!tag.HasPair)
                    ProcessPlaceholderTag(tag);
                else
                {
                    if (tag.IsEndTag)
                        ProcessEndTag(tag);
                    else
                        ProcessStartTag(tag);
                }

                // Skips past the tag's own text. For "<b>" at position 1, the next text starts at
                // 1 + 3 = 4.
                currentIndex = tag.StartPosition + tag.FullText.Length;
            }

            // Emits whatever follows the last tag, or the whole text when there are no tags.
            OutputSubstringAsText(text, currentIndex, text.Length - 1);
        }

        private void OutputSubstringAsText(string content, int startIndex, int endIndex)
        {
            // Empty ranges occur when two tags are adjacent or a tag starts at index 0 (end index
            // -1); nothing is emitted for them.
            if (startIndex > endIndex || endIndex >= content.Length) return;
            var text = content.Substring(startIndex, endIndex - startIndex + 1);
            SpeakerTagsHelper.HandleTextAndConvertSpeakerTags(text, _containers.Peek(), _garletorFrameworkService);
        }

        private void ProcessPlaceholderTag(SubRipTag subRipTag)
        {
            var placeholder = _garletorFrameworkService.CreatePlaceholder(subRipTag.FullText);
            placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            placeholder.Properties.DisplayText = subRipTag.Name;
            _containers.Peek().Add(placeholder);
        }

        private void ProcessStartTag(SubRipTag subRipTag)
        {
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(subRipTag.FullText);
            startTagProperties.DisplayText = subRipTag.Name;
            startTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            startTagProperties.Formatting = CreateFormattingGroupForTag(subRipTag);
            startTagProperties.CanHide = true;
            // The end tag properties start without content; ProcessEndTag fills them in once the
            // closing tag is reached.
            var tag = _garletorFrameworkService.CreateTagPair(startTagProperties, _garletorFrameworkService.CreateEndTagProperties(null));
            _containers.Peek().Add(tag);
            // Pushing the new pair makes the following text and tags land inside it until its end
            // tag pops it.
            _containers.Push(tag);
        }

        private IFormattingGroup CreateFormattingGroupForTag(SubRipTag subRipTag)
        {
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();

            // Brace tags such as {b} carry the same names as angle tags, so they get the same
            // formatting.
            switch (subRipTag.Name)
            {
                case "b":
                    formattingGroup.Add(new Bold());
                    break;
                case "i":
                    formattingGroup.Add(new Italic());
                    break;
                case "u":
                    formattingGroup.Add(new Underline());
                    break;
                case "font":
                    // Only font start tags that have a color attribute reach here, so the value
                    // comes from that attribute. It is parsed as an HTML color, for example
                    // "#FF0000" or "red".
                    var color = ColorTranslator.FromHtml(subRipTag.ColorAttributeValue);
                    formattingGroup.Add(new TextColor(color));
                    break;
            }

            return formattingGroup;
        }

        private void ProcessEndTag(SubRipTag subRipTag)
        {
            // Pairing removes each matched pair together with any tags between them, so paired
            // tags nest properly and the top of the stack is the pair opened by this end tag's
            // start tag.
            var tag = (TagPair)_containers.Pop();

            tag.EndTagProperties.TagContent = subRipTag.FullText;
            tag.EndTagProperties.DisplayText = subRipTag.Name;
            tag.EndTagProperties.CanHide = true;
        }
    }
}
