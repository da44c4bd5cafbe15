/*
 * Serializes one paragraph's markup data into shared-string run XML built from r, rPr and t
 * elements, and returns it as a string. It works as a visitor. Each tag pair pushes its run
 * properties, combined with those of its parent, onto a stack, and pops them once its children are
 * done. Each text or placeholder writes one r element using the top of that stack.
 * ConstructContentForSharedString creates the writer, walks the paragraph and resets all state at
 * the end. The visit methods write to _textWriter, so they depend on being reached from inside
 * that call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Constants;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;
using Garletor.FileTypeSupport.Filters.BilingualExcel.QuickTags;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors.Converters;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Utils;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.IO;
using Attribute = Garletor.FileTypeSupport.Filters.BilingualExcel.Utils.Attribute;
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.WriterContentProcessors
{
    internal class SharedStringItemProcessor : MarkupDataElementVisitorService
    {
        /// <summary>
        /// The top entry holds the effective formatting for the current nesting depth.
        /// </summary>
        private readonly Stack<RunProperties> _tagPairRunProperties;
        /// <summary>
        /// Set only for the duration of ConstructContentForSharedString and null outside it.
        /// </summary>
        private TextWriter _textWriter;
        private readonly XmlTagBuilder _xmlTagBuilder;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly WriterFormattingMapper _writerFormattingMapper;
        private readonly StylesContext _stylesContext;
        private readonly FontColorMapper _fontColorMapper;
        private readonly IWriterContext _writerContext;

        public SharedStringItemProcessor(
            XlsxTextConversionService xlsxTextConversionService,
            WriterFormattingMapper writerFormattingMapper,
            StylesContext stylesContext,
            FontColorMapper fontColorMapper,
            IWriterContext writerContext)
        {
            _xlsxTextConversionService = xlsxTextConversionService;
            _writerFormattingMapper = writerFormattingMapper;
            _xmlTagBuilder = new XmlTagBuilder();
            _tagPairRunProperties = new Stack<RunProperties>();
            _stylesContext = stylesContext;
            _fontColorMapper = fontColorMapper;
            _writerContext = writerContext;
        }

        public virtual string ConstructContentForSharedString(IParagraphUnit paragraphUnit, IParagraph paragraph)
        {
            _textWriter = new StringWriter();

            // The flag is read from the first context, so the paragraph unit needs at least one
            // context or the index throws.
            var ignoreSourceCellFormatting = paragraphUnit.Properties.Contexts.Contexts[0].MetaDataContainsKey("IgnoreSourceCellFormatting");

            foreach (var markupData in paragraph)
            {
                // With the flag set, a top-level tag pair takes its formatting from the cell's
                // font instead of from the tag's own formatting.
                if (markupData is ITagPair tagPair && ignoreSourceCellFormatting)
                {
                    // The cell is found through the "Source cell" or "Target cell" context
                    // metadata, matching which side of the pair this paragraph is.
                    var cell = _writerContext.GetCell(
                        paragraphUnit.GetDefaultContextMetadata(paragraph.IsSource ? "Source cell" : "Target cell"));
                    var currentRunProperties = Font.FromCell(
                        cell,
                        _stylesContext,
                        _fontColorMapper).ToRunProperties();
                    var parentTags = GetParentRunProperties();
                    // At top level the parent is an empty RunProperties, because the stack is
                    // empty between top-level elements.
                    var combinedTags = currentRunProperties.Union(parentTags);
                    _tagPairRunProperties.Push(combinedTags);
                    VisitChildren(tagPair);
                    // Popping after the children restores the parent's formatting for any siblings
                    // that follow.
                    _tagPairRunProperties.Pop();
                }
                else
                {
                    markupData.AcceptVisitor(this);
                }
            }

            var result = _textWriter.ToString();
            // Clearing and nulling the writer leave no state behind for the next paragraph.
            _tagPairRunProperties.Clear();

            _textWriter = null;
            return result;
        }

        /// <summary>
        /// Pushes this pair's formatting, combined with its parent's, while its children are
        /// visited, then restores the parent level.
        /// </summary>
        public override void VisitTagPair(ITagPair tagPair)
        {
            var currentRunProperties = ExtractRunProperties(tagPair);
            var parentTags = GetParentRunProperties();
            var combinedTags = currentRunProperties.Union(parentTags);
            _tagPairRunProperties.Push(combinedTags);
            VisitChildren(tagPair);
            _tagPairRunProperties.Pop();
        }

        private RunProperties ExtractRunProperties(ITagPair tagPair)
        {
            // A quick-insert formatting item is mapped alone, as a one-item group. Otherwise the
            // start tag's formatting group is mapped and then enriched with the font metadata.
            if (QuickInsertReplacer.TryGetFormattingItem(tagPair, out var formattingItem))
            {
                var group = new FormattingGroup() {formattingItem};
                return _writerFormattingMapper.MapToFontFromFormattingGroup(group).ToRunProperties();
            }

            var startTagProperties = tagPair.StartTagProperties;
            var runProperties = _writerFormattingMapper.MapToFontFromFormattingGroup(startTagProperties.Formatting).ToRunProperties();
            SetFormattingGroupFromMetaData(startTagProperties, runProperties);
            return runProperties;
        }

        /// <summary>
        /// Restores the values stored as metadata on the read side. "FontFamily" and "charset" must
        /// be invariant integers, or int.Parse throws.
        /// </summary>
        private void SetFormattingGroupFromMetaData(IStartTagProperties startTagProperties, RunProperties runProperties)
        {
            if (startTagProperties.MetaDataContainsKey("FontFamily"))
            {
                runProperties.FontFamily = int.Parse(
                    startTagProperties.GetMetaData("FontFamily"),
                    CultureInfo.InvariantCulture);
            }

            if (startTagProperties.MetaDataContainsKey("FontScheme"))
            {
                runProperties.FontScheme = startTagProperties.GetMetaData(
                    "FontScheme").ParseEnum<Parser.Models.Styles.FontScheme>();
            }

            if (startTagProperties.MetaDataContainsKey("charset"))
            {
                runProperties.FontCharSet = int.Parse(
                    startTagProperties.GetMetaData("charset"),
                    CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// An empty stack yields a fresh RunProperties instead of calling Peek, which would throw
        /// on an empty stack.
        /// </summary>
        private RunProperties GetParentRunProperties() =>
            !_tagPairRunProperties.Any()
                ? new RunProperties()
                : _tagPairRunProperties.Peek();

        /// <summary>
        /// The placeholder's own font data is pushed, so the rPr of its run reflects the
        /// placeholder combined with any enclosing tag pairs. It is popped once the run is written.
        /// </summary>
        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var runProperties = ExtractRunPropertiesFromPlaceHolder(tag);
            var parentTags = GetParentRunProperties();
            var combinedTags = runProperties.Union(parentTags);
            _tagPairRunProperties.Push(combinedTags);

            // A placeholder that carries symbol-font metadata writes that metadata value as its
            // text; any other placeholder writes its ToString form.
            var text = tag.Properties.MetaDataContainsKey(SymbolFontsConstants.SymbolFontMetaKey)
                    ? tag.Properties.GetMetaData(SymbolFontsConstants.SymbolFontMetaKey)
                    : tag.ToString();

            WriteRun(() =>
            {
                WriteRunProperties(GetParentRunProperties());
                WriteTextContent(text);
            });

            _tagPairRunProperties.Pop();
        }

        /// <summary>
        /// Reads font name, charset, family and scheme from the placeholder's metadata. Keys that
        /// are absent leave the matching properties unset.
        /// </summary>
        private RunProperties ExtractRunPropertiesFromPlaceHolder(IPlaceholderTag tag)
        {
            var font = new RunProperties();
            if (tag.Properties.MetaDataContainsKey("name"))
            {
                font.FontName = tag.Properties.GetMetaData("name");
            }

            if (tag.Properties.MetaDataContainsKey("charset"))
            {
                font.FontCharSet = int.Parse(
                    tag.Properties.GetMetaData("charset"),
                    CultureInfo.InvariantCulture);
            }

            if (tag.Properties.MetaDataContainsKey("family"))
            {
                font.FontFamily = int.Parse(
                    tag.Properties.GetMetaData("family"),
                    CultureInfo.InvariantCulture);
            }

            if (tag.Properties.MetaDataContainsKey("scheme"))
            {
                font.FontScheme = tag.Properties.GetMetaData("scheme")
                    .ParseEnum<Parser.Models.Styles.FontScheme>();
            }

            return font;
        }

        /// <summary>
        /// Each text element becomes its own r run, formatted by whatever tag pairs enclose it.
        /// </summary>
        public override void VisitText(IText text)
        {
            WriteRun(() =>
            {
                WriteRunProperties(GetParentRunProperties());
                WriteTextContent(text.Properties.Text);
            });
        }

        /// <summary>
        /// Writes the r start tag, then the content, then the r end tag, in that order on the
        /// shared writer.
        /// </summary>
        private void WriteRun(Action content)
        {
            StartTag("r");
            content();
            EndTag("r");
        }

        /// <summary>
        /// Empty properties write no rPr element at all, so unformatted text gets a bare run.
        /// </summary>
        private void WriteRunProperties(RunProperties runProperties)
        {
            if (runProperties.IsEmpty) return;
            StartTag("rPr");

            foreach (var entity in _writerFormattingMapper.GetRunPropertyElements(runProperties))
            {
                EmptyTag(entity.Key, entity.Value);
            }

            EndTag("rPr");
        }

        private void WriteTextContent(string content)
        {
            StartTagText("t");
            WriteBackwardConvertedText(content);
            EndTag("t");
        }

        /// <summary>
        /// The text is converted before writing: line breaks become CRLF and XML specials are
        /// escaped. For example, "a&lt;b" is written as "a&amp;lt;b".
        /// </summary>
        private void WriteBackwardConvertedText(string content)
        {
            var convertedText  = _xlsxTextConversionService.ConvertBackward(content);
            _textWriter.Write(convertedText);
        }

        /// <summary>
        /// The single XmlTagBuilder is reused for every tag; Build produces the markup for the tag
        /// just set, which is written immediately.
        /// </summary>
        private void StartTag(string localName)
        {
            _xmlTagBuilder.StartTag(localName);
            _textWriter.Write(_xmlTagBuilder.Build());
        }

        private void StartTagText(string localName)
        {
            _xmlTagBuilder.StartTextTag(localName);
            _textWriter.Write(_xmlTagBuilder.Build());
        }

        private void EmptyTag(string localName, Attribute attribute)
        {
            _xmlTagBuilder.EmptyTag(localName, attribute);
            _textWriter.Write(_xmlTagBuilder.Build());
        }

        private void EndTag(string localName)
        {
            _xmlTagBuilder.EndTag(localName);
            _textWriter.Write(_xmlTagBuilder.Build());
        }
    }
}
