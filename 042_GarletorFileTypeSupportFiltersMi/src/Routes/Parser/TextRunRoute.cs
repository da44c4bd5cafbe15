/*
 * Each w:r start and end tag is claimed here. At the start, the run either gets a collector tag
 * pair from the run service or a content formatting tag pair is added to the current container. At
 * the end, the current tag pair may become a placeholder before the parser leaves content
 * formatting. A tag pair whose only metadata is the type key is then unwrapped, and its items move
 * into the parent at its own position.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// A run (w:r): its start opens the content formatting tag pair that receives its text; its
    /// end turns hidden or non-translatable text into placeholders and leaves the tag pair, which
    /// is dropped again when the run had no formatting of its own.
    /// </summary>
    internal class TextRunRoute : IRoute<Entity>
    {
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        private readonly DocxParserContext _docxParserContext;
        private readonly TextRunService _textRunService;
        private readonly ContentFormattingPlaceholderService _contentFormattingPlaceholderService;

        public TextRunRoute(DocxParserContext docxParserContext, TextRunService textRunService,
            ContentFormattingPlaceholderService contentFormattingPlaceholderService)
        {
            _docxParserContext = docxParserContext;
            _textRunService = textRunService;
            _contentFormattingPlaceholderService = contentFormattingPlaceholderService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:r";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            if (entity.IsStartTag())
            {
                // When the service reports that it created a collector tag pair, no content
                // formatting tag pair is added for this run.
                if (!_textRunService.CreateColectorTagPairIfIsNecesary(entity))
                {
                    _contentFormattingPlaceholderService.AddContentFormattingTagPairIntoContainer();
                }

                return;
            }

            // An entity with this name that is neither a start nor an end tag is marked handled
            // and otherwise ignored.
            if (entity.IsEndTag())
            {
                EndRun();
            }
        }

        private void EndRun()
        {
            // Read before the conversion and exit calls, so the check below sees the container
            // that was current when the run's end tag arrived; the cast yields null when that
            // container is not a tag pair.
            var runFormatting = _docxParserContext.CurrentContainer as ITagPair;
            _textRunService.ConvertTagPairToPlaceholderIfTextRunStyleIsNonTranslatable(false);
            _textRunService.ConvertTagPairToPlaceholderIfHiddenTextIsNotExtracted(false);
            _docxParserContext.ExitContentFormatting(false);

            if (runFormatting == null || runFormatting.Parent == null || !IsWithoutFormatting(runFormatting))
            {
                return;
            }

            // The run's text goes where its tag pair was.
            var parent = runFormatting.Parent;
            var index = runFormatting.IndexInParent;
            runFormatting.RemoveFromParent();
            runFormatting.MoveAllItemsTo(parent, index);
        }

        private static bool IsWithoutFormatting(ITagPair tagPair)
        {
            var properties = tagPair.StartTagProperties;
            // For example, metadata holding only the type key gives a count of 1 and the pair is
            // unwrapped; a second key makes the count 2 and the pair stays.
            return properties.MetaDataContainsKey(ContentFormattingTagPairTypeKey) && properties.MetaDataCount == 1;
        }
    }
}
