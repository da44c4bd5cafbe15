/*
 * Drives the life of the formatting placeholder for one w:rPr. The start tag clears the
 * complex-property name and creates a fresh placeholder, which the property consumers then fill.
 * The end tag merges what was gathered into the run's content formatting. The merge goes through
 * the track-changes merger while inside a tracked change, and through the plain merger otherwise.
 * A self-closing w:rPr neither creates nor merges anything.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// The run properties (w:rPr) of a run: at their start a formatting placeholder gathers them,
    /// at their end it is merged into the run's content formatting tag pair, inside a tracked
    /// change through the merger that finds the tag pair there.
    /// </summary>
    internal class RunPropertiesConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FormattingContext _formattingContext;
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly ContentFormattingPlaceholderService _contentFormattingPlaceholderService;
        private readonly ContentFormattingMergerService _contentFormattingMergerService;
        private readonly ContentFormattingWithTrackChangesMergerService _contentFormattingWithTrackChangesMergerService;

        public RunPropertiesConsumer(DocxParserContext docxParserContext, FormattingContext formattingContext,
            IllustrationParserContext illustrationParserContext, ContentFormattingPlaceholderService contentFormattingPlaceholderService,
            ContentFormattingMergerService contentFormattingMergerService,
            ContentFormattingWithTrackChangesMergerService contentFormattingWithTrackChangesMergerService)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _illustrationParserContext = illustrationParserContext;
            _contentFormattingPlaceholderService = contentFormattingPlaceholderService;
            _contentFormattingMergerService = contentFormattingMergerService;
            _contentFormattingWithTrackChangesMergerService = contentFormattingWithTrackChangesMergerService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                // Cleared so that a property name left from an earlier w:rPr does not steer where
                // UnsupportedFormattingConsumer appends markup for this one.
                _formattingContext.ComplexFormattingTagName = null;
                // From here until the end tag, LastFormattingPlaceholder is the target the
                // property consumers write into. Without a placeholder, they return without
                // setting anything.
                _contentFormattingPlaceholderService.CreateFormattingPlaceholder();
                return;
            }

            if (entity.IsEmptyTag())
            {
                // Empty run properties carry no formatting.
                return;
            }

            // Cleared again at the end, so nothing read after the run properties is taken as being
            // inside a property.
            _formattingContext.ComplexFormattingTagName = null;
            // The tracked-change check comes first, and exactly one of the two mergers runs for a
            // given w:rPr.
            if (_contentFormattingWithTrackChangesMergerService.IsInsideTrackedChange)
            {
                _contentFormattingWithTrackChangesMergerService.MergeFormattingIntoCurrentContentFormatting();
                return;
            }

            _contentFormattingMergerService.MergeFormattingIntoCurrentContentFormatting();
        }
    }
}
