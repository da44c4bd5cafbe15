/*
 * Turns each opening w:footnoteRef or w:endnoteRef into a placeholder added to the current
 * container of the shared parser context. If that container is a tag pair, the tag pair first goes
 * to the footnote or the endnote tracking consumer, chosen by element name. The placeholder's tag
 * content is the element rebuilt as an empty tag, and its display text is the local name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// The number mark at the start of a note (w:footnoteRef, w:endnoteRef) becomes a placeholder
    /// the writer puts back in its run; the formatting of the run (the reference style) is noted
    /// for the note's paragraph.
    /// </summary>
    internal class FootnoteAndEndnoteRefRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly TrackFootnoteFormattingTagPairConsumer _trackFootnoteFormattingTagPairConsumer;
        private readonly TrackEndnoteFormattingTagPairConsumer _trackEndnoteFormattingTagPairConsumer;

        public FootnoteAndEndnoteRefRoute(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService,
            TrackFootnoteFormattingTagPairConsumer trackFootnoteFormattingTagPairConsumer,
            TrackEndnoteFormattingTagPairConsumer trackEndnoteFormattingTagPairConsumer)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _trackFootnoteFormattingTagPairConsumer = trackFootnoteFormattingTagPairConsumer;
            _trackEndnoteFormattingTagPairConsumer = trackEndnoteFormattingTagPairConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are skipped, so one placeholder is made per reference mark.
            return (entity.Name == "w:footnoteRef" || entity.Name == "w:endnoteRef") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();

            // When the current container is not a tag pair, no formatting is tracked and only the
            // placeholder is added.
            if (_docxParserContext.CurrentContainer is ITagPair formattingTagPair)
            {
                // Any name other than w:footnoteRef here is w:endnoteRef, as CanHandle admits only
                // these two.
                if (entity.Name == "w:footnoteRef")
                {
                    _trackFootnoteFormattingTagPairConsumer.Consume(formattingTagPair);
                }
                else
                {
                    _trackEndnoteFormattingTagPairConsumer.Consume(formattingTagPair);
                }
            }

            // For w:footnoteRef the tag content is "<w:footnoteRef/>". It is built from the name
            // alone, so no attribute of the entity is kept in it.
            var placeholder = _garletorFrameworkService.CreatePlaceholder("<" + entity.Name + "/>");
            // The local name, "footnoteRef" or "endnoteRef", is what the placeholder shows.
            placeholder.Properties.DisplayText = entity.LocalName;
            // It is added after the tracking consumer has run, into the same current container
            // that was checked above.
            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }
    }
}
