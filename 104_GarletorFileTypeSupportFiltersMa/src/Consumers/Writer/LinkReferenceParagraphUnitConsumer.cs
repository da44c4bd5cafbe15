/*
 * Completes link reference definitions for paragraph units flagged as link reference paragraphs.
 * The matching Markdig block is fetched, its label is set from the unit's text and its title from
 * the first pending sub paragraph unit. Then every queued link or image whose stub reference has
 * the same line is given that label, title and reference, and is dropped from the queue. The block
 * must be filled before the links copy from it, and it ends as the context's current block.
 */
using System.Collections.Generic;
using System.Linq;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    internal class LinkReferenceParagraphUnitConsumer : Consumer<Message<IParagraphUnit>>
    {
        private readonly WriterContext _writerContext;
        private readonly IMatchingBlockService _matchingBlockService;
        private readonly System.Lazy<INativeOutputFileProperties> _fileProperties;

        public LinkReferenceParagraphUnitConsumer(WriterContext writerContext, IMatchingBlockService matchingBlockService, System.Lazy<INativeOutputFileProperties> fileProperties)
        {
            _matchingBlockService = matchingBlockService;
            _writerContext = writerContext;
            _fileProperties = fileProperties;
        }

        protected override bool CanConsume(Message<IParagraphUnit> message)
        {
            return message.Element.DefaultContextContainsMetadata("IsLinkReferenceParagraph");
        }

        public override void Consume(Message<IParagraphUnit> message)
        {
            var paragraphUnit = message.Element;
            // The cast throws InvalidCastException if the matching block is not a
            // LinkReferenceDefinition.
            var currentBlock = (LinkReferenceDefinition)_matchingBlockService.GetMatchingBlock(paragraphUnit);
            UpdateCurrentBlock(paragraphUnit, currentBlock);

            ReplaceLabels(currentBlock);

            _writerContext.CurrentBlock = currentBlock;
        }

        private void ReplaceLabels(LinkReferenceDefinition linkReferenceDefinition)
        {
            // The Where query is lazy and is only run inside UpdateLinkInlineReference. It must
            // run before RemoveAll, or no matching links would be left to update.
            var linksWithCurrentReference = _writerContext.LinkInlineWithReference.Where(linkInline => IsMatchingLinkRef(linkInline, linkReferenceDefinition));
            UpdateLinkInlineReference(linkReferenceDefinition, linksWithCurrentReference);

            _writerContext.LinkInlineWithReference.RemoveAll(linkInline => IsMatchingLinkRef(linkInline, linkReferenceDefinition));
        }

        private static void UpdateLinkInlineReference(LinkReferenceDefinition linkReferenceDefinition, IEnumerable<LinkInline> linksWithCurrentReference)
        {
            foreach (var link in linksWithCurrentReference)
            {
                link.Label = linkReferenceDefinition.Label;
                link.Title = linkReferenceDefinition.Title;
                link.Reference = linkReferenceDefinition;

                // A shortcut link gets the label as its visible child text, as in the form
                // [label].
                if (link.IsShortcut)
                {
                    link.AppendChild(new LiteralInline(linkReferenceDefinition.Label));
                }
            }
        }

        private bool IsMatchingLinkRef(LinkInline linkInline, LinkReferenceDefinition linkReferenceDefinition)
        {
            // Matching uses only the line number. Two queued links with the same line both bind to
            // the same definition.
            return linkInline.Reference.Line == linkReferenceDefinition.Line;
        }

        private void UpdateCurrentBlock(IParagraphUnit paragraphUnit, LinkReferenceDefinition currentBlock)
        {
            var labelText = GetTextFromParagraphUnit(paragraphUnit);
            var subParagraphUnitText = GetSubParagraphUnitText();
            // The title comes from the first remaining sub paragraph unit, whatever its type, and
            // that unit is consumed. If no unit remains, the title is empty.
            currentBlock.Title = subParagraphUnitText;
            currentBlock.Label = labelText;
        }

        private string GetSubParagraphUnitText()
        {
            var subParagraphUnit = _writerContext.SubParagraphUnits.FirstOrDefault();
            if (subParagraphUnit is null)
            {
                return string.Empty;
            }

            _writerContext.SubParagraphUnits.Remove(subParagraphUnit);
            return GetTextFromParagraphUnit(subParagraphUnit);
        }

        private string GetTextFromParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Preview writes the target text, as in ImagePlaceholderConsumer. Every other mode
            // writes the source.
            var activeParagraph =
                _fileProperties.Value.ContentRestriction == ContentRestriction.Preview
                ? paragraphUnit.Target
                : paragraphUnit.Source;

            return activeParagraph.ToString();
        }
    }
}
