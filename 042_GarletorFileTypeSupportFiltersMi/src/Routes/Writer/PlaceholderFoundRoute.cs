/*
 * Each placeholder of the translation is matched against a chain of tests on its tag and metadata,
 * and the first test that fits decides how it is written. It goes either through a dedicated
 * consumer or straight to the current writer as WordprocessingML. Fields are not written here but
 * republished on the dispatcher as their own message. Plain run elements, skipped text and unknown
 * placeholders go through WriteRun, which wraps the content in a w:r with the current run
 * formatting. Breaks inside diagram or chart text go to the drawing break consumer instead of into
 * a run.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// Writes a placeholder of the translation by what it stands for, told by its metadata and
    /// its tag: a field, a bookmark, text left out of translation, a symbol, a content control, an
    /// illustration, an equation, the range of a comment, a break, tab or other element of a run,
    /// a permission range.
    /// </summary>
    internal class PlaceholderFoundRoute : IRoute<PlaceholderFound>
    {
        /// <summary>
        /// Metadata keys that mark a placeholder's kind; the break and positional tab keys also
        /// carry, as their value, the markup that gets written.
        /// </summary>
        private const string SkippedTextKey = "SkippedText";
        private const string BreakKey = "<w:br/>";
        private const string PositionalTabKey = "<positionaltab/>";

        private readonly IDispatcher _dispatcher;
        /// <summary>
        /// The writer is resolved on each write rather than held, so the writer current at call
        /// time is the one used.
        /// </summary>
        private readonly Func<TextWriter> _writer;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly FormattingService _formattingService;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly SymbolPlaceholderConsumer _symbolPlaceholderConsumer;
        private readonly ContentControlPlaceholderConsumer _contentControlPlaceholderConsumer;
        private readonly IllustrationPlaceholderWriterService _illustrationPlaceholderWriterService;
        private readonly IllustrationPlaceholderProcessor _illustrationPlaceholderProcessor;
        private readonly DrawingBreakConsumer _drawingBreakConsumer;
        private readonly CommentRangePlaceholderConsumer _commentRangePlaceholderConsumer;

        public PlaceholderFoundRoute(IDispatcher dispatcher, Func<TextWriter> writer, DocxWriterContext docxWriterContext,
            FormattingService formattingService, DocxTextConversionService docxTextConversionService,
            SymbolPlaceholderConsumer symbolPlaceholderConsumer, ContentControlPlaceholderConsumer contentControlPlaceholderConsumer,
            IllustrationPlaceholderWriterService illustrationPlaceholderWriterService, IllustrationPlaceholderProcessor illustrationPlaceholderProcessor,
            DrawingBreakConsumer drawingBreakConsumer, CommentRangePlaceholderConsumer commentRangePlaceholderConsumer)
        {
            _dispatcher = dispatcher;
            _writer = writer;
            _docxWriterContext = docxWriterContext;
            _formattingService = formattingService;
            _docxTextConversionService = docxTextConversionService;
            _symbolPlaceholderConsumer = symbolPlaceholderConsumer;
            _contentControlPlaceholderConsumer = contentControlPlaceholderConsumer;
            _illustrationPlaceholderWriterService = illustrationPlaceholderWriterService;
            _illustrationPlaceholderProcessor = illustrationPlaceholderProcessor;
            _drawingBreakConsumer = drawingBreakConsumer;
            _commentRangePlaceholderConsumer = commentRangePlaceholderConsumer;
        }

        public bool CanHandle(PlaceholderFound placeholderFound)
        {
            // Every placeholder is accepted; the last branch of Handle is the fallback for kinds
            // no other test matches.
            return true;
        }

        public void Handle(PlaceholderFound placeholderFound)
        {
            var placeholder = placeholderFound.Tag;
            var properties = placeholder.Properties;
            // A missing tag content becomes empty so the prefix tests below never run on null.
            var tagContent = properties.TagContent ?? string.Empty;

            // The tests run in order and the first match wins, so a placeholder carrying, say,
            // both bookmark and content control metadata is written as a bookmark.
            if (FieldHelpers.IsFieldTag(placeholder))
            {
                _dispatcher.Publish(new FieldPlaceholderFound(placeholder));
            }
            else if (properties.MetaDataContainsKey("bookmarkType"))
            {
                WriteBookmark(properties);
            }
            else if (properties.MetaDataContainsKey("CommentType"))
            {
                // The comment range is written from the comment id and type the placeholder kept
                // in its metadata.
                _commentRangePlaceholderConsumer.Consume(properties.GetMetaData("CommentId"), properties.GetMetaData("CommentType"));
            }
            else if (properties.MetaDataContainsKey(SkippedTextKey))
            {
                WriteRun(TextMarkup(properties.GetMetaData(SkippedTextKey)));
            }
            else if (tagContent.StartsWith(SymbolExtensionConstants.PlaceholderTagStart, StringComparison.Ordinal))
            {
                // A symbol extension keeps the alternate content it was read from.
                WriteRun(properties.TextEquivalent);
            }
            else if (tagContent.StartsWith("<symbol", StringComparison.Ordinal))
            {
                _symbolPlaceholderConsumer.Consume(placeholderFound);
            }
            else if (properties.MetaDataContainsKey("Type") || properties.MetaDataContainsKey("FullSdtContentInnerXml"))
            {
                _contentControlPlaceholderConsumer.Consume(placeholder);
            }
            else if (properties.MetaDataContainsKey("IllustrationPlaceholderContent"))
            {
                _illustrationPlaceholderWriterService.Write(placeholder);
            }
            else if (properties.MetaDataContainsKey("NewIllustrationParagraph"))
            {
                _illustrationPlaceholderProcessor.ProcessPlaceholder(placeholder);
            }
            else if (properties.MetaDataContainsKey("MathEquation"))
            {
                // The stored equation markup is written as it is, with no run around it and no
                // text conversion.
                _writer().Write(properties.GetMetaData("MathEquation"));
            }
            else if (properties.MetaDataContainsKey(BreakKey))
            {
                WriteBreak(placeholder, properties.GetMetaData(BreakKey));
            }
            else if (properties.MetaDataContainsKey(PositionalTabKey))
            {
                // The stored tab markup goes into a run unconverted, unlike skipped text, which
                // passes through TextMarkup.
                WriteRun(properties.GetMetaData(PositionalTabKey));
            }
            else
            {
                WriteRunElement(placeholder, tagContent);
            }
        }

        private void WriteBookmark(IPlaceholderTagProperties properties)
        {
            var bookmarkId = properties.GetMetaData("bookmarkId");
            // Any other bookmark type value writes a bookmark end that carries only the id.
            if (properties.GetMetaData("bookmarkType") == "w:bookmarkStart")
            {
                // The name is converted back for use inside an attribute value while the id is
                // written as stored; an id of 3 gives a bookmarkStart element with w:id set to 3.
                _writer().Write("<w:bookmarkStart w:id=\"{0}\" w:name=\"{1}\"/>", bookmarkId,
                    _docxTextConversionService.ConvertBackwardForAttributeValue(properties.GetMetaData("bookmarkName")));
                return;
            }

            _writer().Write("<w:bookmarkEnd w:id=\"{0}\"/>", bookmarkId);
        }

        /// <summary>
        /// Tabs, breaks, hyphens and the other elements a run holds are written in a run of their
        /// own; a non-breaking or optional hyphen inserted from a quick tag is written as its
        /// element. Permission ranges keep the markup they were read with.
        /// </summary>
        private void WriteRunElement(IPlaceholderTag placeholder, string tagContent)
        {
            // Permission range starts and ends are written bare, not in a run, using the text
            // equivalent when it is set and the tag content otherwise.
            if (tagContent.StartsWith("<w:permStart", StringComparison.Ordinal) || tagContent.StartsWith("<w:permEnd", StringComparison.Ordinal))
            {
                _writer().Write(placeholder.Properties.TextEquivalent ?? tagContent);
                return;
            }

            // These two quick tag forms are matched by exact string and written as their hyphen
            // elements.
            switch (tagContent)
            {
                case "<char name=\"nonbreakhyphen\"/>":
                    WriteRun("<w:noBreakHyphen/>");
                    return;
                case "<char name=\"softbreakhyphen\"/>":
                    WriteRun("<w:softHyphen/>");
                    return;
            }

            if (tagContent.StartsWith("<w:", StringComparison.Ordinal))
            {
                // Inside diagram or chart text, a break or carriage return element goes to the
                // drawing break consumer rather than into a run.
                if (IsInDrawingText(placeholder) && (tagContent.StartsWith("<w:br", StringComparison.Ordinal) || tagContent.StartsWith("<w:cr", StringComparison.Ordinal)))
                {
                    _drawingBreakConsumer.Consume();
                    return;
                }

                // Any other WordprocessingML element is written verbatim as the content of its own
                // run; for example, a w:tab tag content becomes a run holding the formatting and
                // then that tab.
                WriteRun(tagContent);
                return;
            }

            // A placeholder the filter does not know (one added in the editor) is written as the
            // text it stands for.
            if (!string.IsNullOrEmpty(placeholder.Properties.TextEquivalent))
            {
                // Only reached with a non-empty text equivalent; tag content that is not
                // WordprocessingML and has no text equivalent leaves nothing written.
                WriteRun(TextMarkup(placeholder.Properties.TextEquivalent));
            }
        }

        private void WriteBreak(IPlaceholderTag placeholder, string breakMarkup)
        {
            // The drawing check comes first, so the stored break markup is never written inside
            // diagram or chart text.
            if (IsInDrawingText(placeholder))
            {
                _drawingBreakConsumer.Consume();
                return;
            }

            WriteRun(breakMarkup);
        }

        private void WriteRun(string content)
        {
            var writer = _writer();
            writer.Write("<w:r>");
            // Whatever formatting the service returns is placed ahead of the content, the position
            // run properties take in WordprocessingML.
            writer.Write(_formattingService.GetFormattingIfExist(false));
            writer.Write(content);
            writer.Write("</w:r>");
        }

        private string TextMarkup(string text)
        {
            // Text inside a deleted revision goes into w:delText rather than w:t.
            var textElement = _docxWriterContext.IsTextInsideDeletedRevision ? "w:delText" : "w:t";
            // The preserve setting of xml:space keeps leading and trailing spaces. A null text
            // gives an empty element, and the text a b outside a deletion gives a w:t holding the
            // converted a b.
            return string.Format("<{0} xml:space=\"preserve\">{1}</{0}>", textElement, _docxTextConversionService.ConvertBackward(text ?? string.Empty));
        }

        private static bool IsInDrawingText(IAbstractMarkupData placeholder)
        {
            // A placeholder with no parent paragraph counts as outside drawing text.
            return placeholder.ParentParagraph != null && placeholder.ParentParagraph.CarriesContentForDiagramOrChart();
        }
    }
}
