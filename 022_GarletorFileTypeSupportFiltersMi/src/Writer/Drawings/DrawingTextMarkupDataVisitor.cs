using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    /// <summary>
    /// Builds the DrawingML paragraphs (a:p) of a translated drawing text, which replace the
    /// original paragraphs of the text body: a line feed text starts the next paragraph, as the
    /// parser joined the paragraphs with one; a line break placeholder is written as a:br. Each
    /// paragraph gets the properties (a:pPr) kept for the paragraph of its index, and its runs the
    /// run properties kept by the formatting tag pairs around them.
    /// </summary>
    internal class DrawingTextMarkupDataVisitor : IMarkupDataVisitor
    {
        private const char ParagraphSeparator = '\n';
        private const string DefaultDrawingMLPrefix = "a";
        private const string LanguageAttribute = "lang";

        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly Stack<DrawingRunProperties> _runProperties = new Stack<DrawingRunProperties>();
        private readonly StringBuilder _content = new StringBuilder();
        private readonly StringBuilder _text = new StringBuilder();
        private Dictionary<string, string> _metadata;
        private string _prefix;
        private int _paragraphIndex;
        private bool _paragraphOpen;

        public DrawingTextMarkupDataVisitor(DrawingWriterContext drawingWriterContext, ExcelWriterContext excelWriterContext,
            ParseStringToEntitiesService parseStringToEntitiesService, XlsxTextConversionService xlsxTextConversionService)
        {
            _drawingWriterContext = drawingWriterContext;
            _excelWriterContext = excelWriterContext;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        /// <summary>
        /// The markup of all paragraphs of the translated text; the paragraph unit's metadata holds
        /// the properties of the original paragraphs.
        /// </summary>
        public string BuildDrawingTextContent(IParagraph paragraph, IEnumerable<KeyValuePair<string, string>> metadata)
        {
            _metadata = metadata.GroupBy(item => item.Key).ToDictionary(group => group.Key, group => group.First().Value);
            _prefix = DrawingMLPrefix();
            _content.Clear();
            _text.Clear();
            _runProperties.Clear();
            _runProperties.Push(new DrawingRunProperties());
            _paragraphIndex = 0;
            _paragraphOpen = false;

            OpenParagraph();
            VisitChildren(paragraph);
            CloseParagraph();

            return _content.ToString();
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            var runPropertiesMarkup = tagPair.TagProperties.GetMetaData(DrawingFormattingConstants.DrawingContentFormattingMetaKey);
            if (string.IsNullOrEmpty(runPropertiesMarkup))
            {
                VisitChildren(tagPair);
                return;
            }

            WriteText();
            var runProperties = DrawingRunPropertiesBuilder.FromEntities(_parseStringToEntitiesService.ParseStreamToEntities(runPropertiesMarkup));
            _runProperties.Push(runProperties.Override(_runProperties.Peek()));
            VisitChildren(tagPair);
            WriteText();
            _runProperties.Pop();
        }

        /// <summary>
        /// A special character placeholder gives back its character; a line feed one is the line
        /// break it was read from.
        /// </summary>
        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var specialCharacter = tag.Properties.GetMetaData(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey);
            if (string.IsNullOrEmpty(specialCharacter))
            {
                return;
            }

            if (specialCharacter == ParagraphSeparator.ToString())
            {
                WriteText();
                WriteBreak();
                return;
            }

            _text.Append(specialCharacter);
        }

        public void VisitText(IText text)
        {
            foreach (var character in text.Properties.Text)
            {
                if (character == ParagraphSeparator)
                {
                    WriteText();
                    CloseParagraph();
                    OpenParagraph();
                    continue;
                }

                _text.Append(character);
            }
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        /// <summary>
        /// Deleted text is not written; inserted text and formatting changes keep their text.
        /// </summary>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
            {
                return;
            }

            VisitChildren(revisionMarker);
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        private void OpenParagraph()
        {
            _content.Append(StartTag("p"));
            if (_metadata.TryGetValue(XlsxDrawingTextParagraphUnitOutputService.ParagraphPropertiesMetaKeyPrefix + _paragraphIndex, out var paragraphProperties))
            {
                _content.Append(paragraphProperties);
            }

            _paragraphIndex++;
            _paragraphOpen = true;
        }

        private void CloseParagraph()
        {
            if (!_paragraphOpen)
            {
                return;
            }

            WriteText();
            _content.Append(EndTag("p"));
            _paragraphOpen = false;
        }

        /// <summary>
        /// Writes the text gathered so far as one run with the run properties in force.
        /// </summary>
        private void WriteText()
        {
            if (_text.Length == 0)
            {
                return;
            }

            _content.Append(StartTag("r"));
            _content.Append(RunPropertiesMarkup());
            _content.Append(StartTag("t"));
            _content.Append(_xlsxTextConversionService.ConvertBackward(_text.ToString()));
            _content.Append(EndTag("t"));
            _content.Append(EndTag("r"));
            _text.Clear();
        }

        private void WriteBreak()
        {
            var runProperties = RunPropertiesMarkup();
            if (runProperties.Length == 0)
            {
                _content.Append("<").Append(XmlTags.BuildFullName("br", _prefix)).Append("/>");
                return;
            }

            _content.Append(StartTag("br")).Append(runProperties).Append(EndTag("br"));
        }

        /// <summary>
        /// The run properties in force, marked with the target language; nothing when there are
        /// none and no target language is known.
        /// </summary>
        private string RunPropertiesMarkup()
        {
            var language = _excelWriterContext.TargetLanguage?.IsoAbbreviation;
            var runProperties = _runProperties.Peek();
            if (runProperties.IsEmpty)
            {
                return string.IsNullOrEmpty(language)
                    ? string.Empty
                    : "<" + XmlTags.BuildFullName("rPr", _prefix) + " " + LanguageAttribute + "=\"" + language + "\"/>";
            }

            var runPropertiesEntity = runProperties.RunPropertiesEntity.Clone();
            if (!string.IsNullOrEmpty(language))
            {
                runPropertiesEntity.AddOrSetAttribute(LanguageAttribute, language);
            }

            return new DrawingRunProperties(runPropertiesEntity, runProperties.ChildTags).ToTagContent();
        }

        /// <summary>
        /// The prefix the part being written gives the DrawingML namespace.
        /// </summary>
        private string DrawingMLPrefix()
        {
            var namespaceMap = _drawingWriterContext.MarkupWriter?.XmlNamespaceMap;
            var prefix = namespaceMap?.GetPrefixForDrawingMLNamespace();
            return string.IsNullOrEmpty(prefix) ? DefaultDrawingMLPrefix : prefix;
        }

        private string StartTag(string localName)
        {
            return "<" + XmlTags.BuildFullName(localName, _prefix) + ">";
        }

        private string EndTag(string localName)
        {
            return "</" + XmlTags.BuildFullName(localName, _prefix) + ">";
        }
    }
}
