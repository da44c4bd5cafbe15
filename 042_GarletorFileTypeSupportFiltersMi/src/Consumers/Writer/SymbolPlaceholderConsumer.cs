using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    using FormattingConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.WordFormattingConstants;

    /// <summary>
    /// Writes a symbol placeholder back as a run: a DrawingML text run when the paragraph belongs
    /// to a diagram, otherwise a WordprocessingML run holding a w:sym element.
    /// </summary>
    internal class SymbolPlaceholderConsumer
    {
        /// <summary>
        /// Drawing entity names and drawing run-property attributes together; only metadata under
        /// these keys is kept as formatting for a placeholder without an a:sym key.
        /// </summary>
        private static readonly List<string> AcceptedMetaKeys = DrawingFormattingConstants.KnownEntities
                                                                                   .Concat(DrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes)
                                                                                   .ToList();

        private readonly Func<TextWriter> _writer;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly FormattingService _formattingService;
        private readonly DrawingFormattingService _drawingFormattingService;
        private readonly DrawingFormattingMappingService _drawingFormattingMappingService;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly PlaceholderContentFormattingService _placeholderContentFormattingService;

        public SymbolPlaceholderConsumer(DocxWriterContext docxWriterContext,
                                         Func<TextWriter> writer,
                                         FormattingService formattingService,
                                         DrawingFormattingService drawingFormattingService,
                                         DrawingFormattingMappingService drawingFormattingMappingService,
                                         ParseStringToEntitiesService parseStringToEntitiesService,
                                         PlaceholderContentFormattingService placeholderContentFormattingService)
        {
            _docxWriterContext = docxWriterContext;
            _writer = writer;
            _formattingService = formattingService;
            _drawingFormattingService = drawingFormattingService;
            _drawingFormattingMappingService = drawingFormattingMappingService;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _placeholderContentFormattingService = placeholderContentFormattingService;
        }

        /// <summary>
        /// A formatting group pushed here for a placeholder carrying
        /// "placeholderFormattingFromTagPair" is popped at the end, so the stack depth is the same
        /// before and after the call.
        /// </summary>
        public virtual void Consume(PlaceholderFound placeholder)
        {
            var writer = _writer();

            if (placeholder.Tag.Properties.MetaDataContainsKey("placeholderFormattingFromTagPair"))
            {
                _placeholderContentFormattingService.CreateContentFormattingStack(placeholder.Tag);
            }

            // Diagram paragraphs need a:r/a:rPr/a:t markup, and w:sym is not valid there, so the
            // symbol becomes a literal character plus an a:sym typeface.
            if (PlaceholderIsInDrawingMLParagraph(placeholder.Tag))
            {
                WriteSymbolInDrawingMLParagraph(placeholder, writer);
            }
            else
            {
                WriteSymbol(placeholder, writer);
            }

            // Pops the group that CreateContentFormattingStack pushed, so both checks must use the
            // same key or the stack goes out of balance.
            if (placeholder.Tag.Properties.MetaDataContainsKey("placeholderFormattingFromTagPair"))
            {
                _docxWriterContext.PopFormattingGroup();
            }
        }

        /// <summary>
        /// The symbol as a run of its own.
        /// </summary>
        protected virtual void WriteSymbol(PlaceholderFound placeholder, TextWriter writer)
        {
            writer.Write("<w:r>");
            WriteFormattingsIfExists(placeholder);
            writer.Write(TransformPlaceholderToSymbol(placeholder.Tag.TagProperties.TagContent));
            writer.Write("</w:r>");
        }

        /// <summary>
        /// The symbol as a DrawingML run of its own: its character with an a:sym typeface.
        /// </summary>
        protected virtual void WriteSymbolInDrawingMLParagraph(PlaceholderFound placeholder, TextWriter writer)
        {
            writer.Write(DrawingMLConstants.TextRunStartTag);
            writer.Write(GetFormattingIfExists(placeholder));
            writer.Write(CreateTextTag(placeholder.Tag.TagProperties.TagContent));
            writer.Write(DrawingMLConstants.TextRunEndTag);
        }

        /// <summary>
        /// Metadata holding "a:sym" came from a drawing run, so its keys are mapped to
        /// WordprocessingML before formatting is written; empty metadata still writes the current
        /// formatting.
        /// </summary>
        protected void WriteFormattingsIfExists(PlaceholderFound placeholder)
        {
            var metadata = placeholder.Tag.Properties.MetaData.ToList();

            if (metadata.Any(c => c.Key.Equals("a:sym")))
            { 
                var acceptedMetadata = metadata.Where(m => IsSupportedMetaKey(m.Key)).ToList();
                var wordProcessingMetadata = _drawingFormattingMappingService.TransformMetadataToWordprocessingML(acceptedMetadata);

                // Peeking leaves the enclosing group on the stack; its entities are appended after
                // the mapped ones.
                if (_docxWriterContext.FormattingGroupCount != 0)
                {
                    wordProcessingMetadata.AddRange(_docxWriterContext.PeekFormattingGroup());
                }

                _writer().Write(_formattingService.GetFormattingIfExist(false, wordProcessingMetadata));
            }
            else
            {
                if (!metadata.Any())
                {
                    _writer().Write(_formattingService.GetFormattingIfExist(false, null));
                }
                else
                {
                    AddFormattingsInCurrentFormattingGroup(metadata);
                }
            }
        }

        /// <summary>
        /// Pushes a temporary group built from the placeholder's own formatting, the enclosing
        /// group and any font entities, writes run properties from it, and pops it again so the
        /// stack is left as it was.
        /// </summary>
        private void AddFormattingsInCurrentFormattingGroup(List<KeyValuePair<string, string>> metadata)
        {
            var formattingEntities = metadata.Where(meta => AcceptedMetaKeys.Contains(meta.Key)).Select(meta => meta.Value)
                                             .ToList();

            if (_docxWriterContext.FormattingGroupCount != 0)
            {
                formattingEntities.AddRange(_docxWriterContext.PeekFormattingGroup());
            }

            // Font entities are added only when a w:rFonts key is present, and they are added
            // after the enclosing group's entities.
            if (metadata.Any(m => m.Key.Equals("w:rFonts")))
            {
                var fontsEntities = metadata.Where(meta => FormattingConstants.KnownEntities.Contains(meta.Key))
                                            .ToList();

                formattingEntities.AddRange(fontsEntities.Select(knownEntity => knownEntity.Value));
            }

            _docxWriterContext.PushFormattingGroup(formattingEntities);
            _writer().Write(_formattingService.GetFormattingIfExist(false, null));
            _docxWriterContext.PopFormattingGroup();
        }

        /// <summary>
        /// Builds the a:rPr for a diagram symbol; the a:sym element is appended after the other
        /// formatting tags, inside the same run properties.
        /// </summary>
        public virtual string GetFormattingIfExists(PlaceholderFound placeholder, List<string> entities = null)
        {
            var runPropertiesStartTagAttributes = _drawingFormattingService.GetStartTagFormattingAttributes(entities);
            var formattingContent = _drawingFormattingService.GetRunPropertiesFormattingTagsContent(entities);

            var symbolText = TransformPlaceholderToDiagramSymbol(placeholder.Tag.TagProperties.TagContent);

            formattingContent += symbolText;
            return _drawingFormattingService.BuildRunProperties(runPropertiesStartTagAttributes, formattingContent);
        }

        private static bool IsSupportedMetaKey(string metaKey)
        {
            return DrawingFormattingConstants.KnownEntities.Contains(metaKey) ||
                   DrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes.Contains(metaKey);
        }

        /// <summary>
        /// Plain text replacement, not parsing: every occurrence of "symbol", "font" and "value" is
        /// prefixed, including any inside attribute values.
        /// </summary>
        protected static string TransformPlaceholderToSymbol(string text)
        {
            return text.Replace("symbol", "w:sym")
                                  .Replace("font", "w:font")
                                  .Replace("value", "w:char");
        }

        /// <summary>
        /// Only the font of the first entity is used, written as the a:sym typeface; the character
        /// code is written separately by CreateTextTag.
        /// </summary>
        private string TransformPlaceholderToDiagramSymbol(string text)
        {
            var entity = _parseStringToEntitiesService.GetFirstEntity(text);
            var font = entity.GetAttributeValue("font");
            var fontAttribute = _drawingFormattingMappingService.BuildAttribute("typeface", font);
            return _drawingFormattingMappingService.BuildTag("a:sym", EntityType.EmptyTag, new[] { fontAttribute });
        }

        protected string CreateTextTag(string text)
        {
            var entity = _parseStringToEntitiesService.GetFirstEntity(text);

            var textTagBuilder = new StringBuilder(DrawingMLConstants.TextStartTag);
            var value = entity.GetAttributeValue("value");
            // The value attribute is read as hex, so "F0E0" becomes char 0xF0E0. A non-hex value
            // makes int.Parse throw, and a value above 0xFFFF makes Convert.ToChar throw.
            var convertedValue = Convert.ToChar(int.Parse(value, System.Globalization.NumberStyles.HexNumber));
            textTagBuilder.Append(convertedValue);
            textTagBuilder.Append(DrawingMLConstants.TextEndTag);

            return textTagBuilder.ToString();
        }

        /// <summary>
        /// The DiagramParagraphId metadata sits on the parent of the paragraph, not on the
        /// paragraph itself.
        /// </summary>
        private bool PlaceholderIsInDrawingMLParagraph(IAbstractMarkupData tag)
        {
            return tag.ParentParagraph.Parent.DefaultContextContainsMetadata(DrawingMLConstants.DiagramParagraphIdMetaKey);
        }
    }
}
