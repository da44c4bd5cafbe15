/*
 * Rebuilds the inlines of the Markdown leaf block that a translatable paragraph unit came from. It
 * records the block's original inlines as a flat, indexed list in the shared WriterContext, so
 * that consumers reached during the visit can take source inlines back by index. It then resets
 * line and segment escaping state and pushes a fresh container inline as the current target. The
 * publisher visits the paragraph's children, and their consumers append into that target through
 * WriterContext. Afterwards the new container replaces the block's inline, and the per-block state
 * is cleared, while state that later units still need is kept.
 */
using System;
using System.Globalization;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    /// <summary>
    /// Puts the content of a paragraph unit in place of the inlines of the block it came from (a paragraph, heading,
    /// table paragraph or admonition). Link reference definitions, admonition titles and structure units are left to
    /// their own consumers; a task list item keeps its check box.
    /// </summary>
    internal class ParagraphUnitConsumer : Consumer<Message<IParagraphUnit>>
    {
        /// <summary>
        /// Shared with the other writer consumers, which add inlines through it, so everything
        /// written during one Consume lands in the container pushed here.
        /// </summary>
        private readonly WriterContext _writerContext;
        private readonly CharacterEscapingContext _characterEscapingContext;
        private readonly IMatchingBlockService _matchingBlockService;
        private readonly IMarkupDataExtendedVisitor _publisher;
        private readonly Lazy<INativeOutputFileProperties> _fileProperties;

        public ParagraphUnitConsumer(WriterContext writerContext, CharacterEscapingContext characterEscapingContext,
            IMatchingBlockService matchingBlockService, IMarkupDataExtendedVisitor publisher, Lazy<INativeOutputFileProperties> fileProperties)
        {
            _writerContext = writerContext;
            _characterEscapingContext = characterEscapingContext;
            _matchingBlockService = matchingBlockService;
            _publisher = publisher;
            _fileProperties = fileProperties;
        }

        protected override bool CanConsume(Message<IParagraphUnit> message)
        {
            var paragraphUnit = message.Element;
            // Both structure units and link reference paragraphs are declined here.
            if (paragraphUnit.IsStructure || paragraphUnit.DefaultContextContainsMetadata("IsLinkReferenceParagraph"))
            {
                return false;
            }

            var contexts = paragraphUnit.Properties.Contexts.Contexts;
            // A unit with no contexts is accepted; otherwise only its first context is checked, so
            // an admonition title nested deeper still passes.
            return contexts.Count == 0 || contexts[0].ContextType != "Admonition Title";
        }

        public override void Consume(Message<IParagraphUnit> message)
        {
            var paragraphUnit = message.Element;
            var block = _matchingBlockService.GetMatchingBlock(paragraphUnit);
            // With no matching block, nothing is written and the shared context is left untouched.
            if (block == null)
            {
                return;
            }

            _writerContext.CurrentBlock = block;
            // Must be taken before the block's inline is replaced below, because index metadata
            // refers to positions in this original tree.
            _writerContext.SourceInlines = block.Inline.FlattenInlines();
            _characterEscapingContext.LineSpecific.Reset();
            _characterEscapingContext.SegmentSpecific.Reset();

            var inline = new ContainerInline();
            // The new container becomes current before the check box is added, so the check box
            // leads and the translated content follows it.
            _writerContext.SetInlineAsCurrent(inline);
            AddTaskListCheckBox(paragraphUnit);
            _publisher.VisitChildren(GetActiveParagraph(paragraphUnit));
            _writerContext.ExitCurrentInline();

            // Source inlines reused during the visit were detached from the old tree by AddInline,
            // so the replaced tree no longer holds them.
            block.Inline = inline;
            // Sub-paragraph units that no link claimed as its title are dropped here, so they
            // cannot be matched inside the next block.
            _writerContext.SubParagraphUnits.Clear();
            _writerContext.ResetBlock();
        }

        /// <summary>
        /// The check box of a task list item is no text to translate: it is taken over from the source block.
        /// </summary>
        private void AddTaskListCheckBox(IParagraphUnit paragraphUnit)
        {
            if (!paragraphUnit.DefaultContextContainsMetadata("LeadingInlineIndex"))
            {
                return;
            }

            // A value that is not an integer makes int.Parse throw. An index outside the list is
            // ignored: with three source inlines, index 0 moves the first one, and index 5 adds
            // nothing.
            var index = int.Parse(paragraphUnit.GetDefaultContextMetadata("LeadingInlineIndex"), CultureInfo.InvariantCulture);
            if (index >= 0 && index < _writerContext.SourceInlines.Count)
            {
                _writerContext.AddInline(_writerContext.SourceInlines[index]);
            }
        }

        private IParagraph GetActiveParagraph(IParagraphUnit paragraphUnit)
        {
            return _fileProperties.Value.ContentRestriction != ContentRestriction.Preview ? paragraphUnit.Source : paragraphUnit.Target;
        }
    }
}
