/*
 * Writes a placeholder that stands for a special-font symbol as a DrawingML text run. Before
 * writing, it builds a formatting group and pushes it onto the stack in DocxWriterContext. The
 * group is made from the tag's accepted metadata values, plus the group currently on top of the
 * stack, plus the Word run properties mapped to DrawingML when a w:rFonts entry is present. The
 * run is then written with the drawing formatting, the symbol value is converted back to document
 * text, and the group is popped, so each call leaves the stack as it found it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.DrawingML
{
    class DrawingSpecialFontConsumer
    {
        /// <summary>
        /// Metadata keys whose values are copied straight into the formatting group. The list is
        /// built once from the known drawing entities and the supported run property attributes.
        /// </summary>
        private static readonly List<string> AcceptedMetaKeys =
            WordDrawingFormattingConstants.KnownEntities.Concat(
                WordDrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes).ToList();

        private readonly DocxWriterContext _docxWriterContext;
        private readonly Func<TextWriter> _writerFactory;
        private readonly DrawingFormattingService _drawingFormattingService;
        private readonly WordFormattingMappingService _wordFormattingMappingService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly DocxTextConversionService _docxTextConversionService;

        public DrawingSpecialFontConsumer(DocxWriterContext docxWriterContext,
            Func<TextWriter> writerFactory, DrawingFormattingService drawingFormattingService,
            WordFormattingMappingService wordFormattingMappingService, SymbolConversionService symbolConversionService,
            DocxTextConversionService docxTextConversionService)
        {
            _docxWriterContext = docxWriterContext;
            _writerFactory = writerFactory;
            _drawingFormattingService = drawingFormattingService;
            _wordFormattingMappingService = wordFormattingMappingService;
            _symbolConversionService = symbolConversionService;
            _docxTextConversionService = docxTextConversionService;
        }

        public virtual void Consume(PlaceholderFound placeholderFound)
        {
            // The writer is fetched from the factory on every call rather than being held in a
            // field.
            var writer = _writerFactory();
            // The group is pushed here and popped at the end of Consume, so it stays on top of the
            // stack for the entire run write.
            CreateContentFormattingDictionary(placeholderFound.Tag.Properties.MetaData.ToList());

            writer.WriteMultiple(
                DrawingMLConstants.TextRunStartTag,
                _drawingFormattingService.GetFormattingIfExists(null),
                DrawingMLConstants.TextStartTag);

            // The symbol value is turned into a string and then passed through the same backward
            // text conversion used for ordinary drawing text.
            string places = _symbolConversionService.GetSymbolValue(placeholderFound.Tag).ToString();
            string converted = _docxTextConversionService.ConvertBackward(places);
            writer.WriteMultiple(
                converted,
                DrawingMLConstants.TextEndTag,
                DrawingMLConstants.TextRunEndTag);

            _docxWriterContext.PopFormattingGroup();
        }
        
        /// <summary>
        /// The group is built in this order: the tag's own values, then the enclosing group's
        /// values, then the transformed values. The enclosing group is copied only when the stack
        /// is not empty. Values from the tag and from the enclosing group are not checked for
        /// duplicates against each other.
        /// </summary>
        private void CreateContentFormattingDictionary(IList<KeyValuePair<string, string>> metadata)
        {
            var formattingTags = metadata
                .Where(meta => AcceptedMetaKeys.Contains(meta.Key))
                .Select(meta => meta.Value)
                .ToList();

            if (_docxWriterContext.FormattingGroupCount != 0)
            {
                formattingTags.AddRange(_docxWriterContext.PeekFormattingGroup());
            }

            AddTransformedFormattingsInCurrentFormattingGroupIfAny(metadata, formattingTags);

            _docxWriterContext.PushFormattingGroup(formattingTags);
        }

        /// <summary>
        /// Runs only when the metadata has a w:rFonts key, compared ordinally. In that case,
        /// metadata with keys from the Word formatting entities is mapped to DrawingML tags.
        /// </summary>
        private void AddTransformedFormattingsInCurrentFormattingGroupIfAny(IList<KeyValuePair<string, string>> metadata,
            List<string> currentFormattingGroup)
        {
            if (metadata.Any(m => m.Key.Equals("w:rFonts", StringComparison.Ordinal)))
            {
                var knownMetadata = metadata.Where(meta => WordFormattingConstants.KnownEntities.Contains(meta.Key)).ToList();

                var transformedFormattingForDrawings = _wordFormattingMappingService.TransformMetadataToDrawingML(knownMetadata);
                // A mapped tag counts as an effect when it begins with "<" followed by a key from
                // the effect-list mapping. For example, key K matches "<K" followed by anything.
                // Because this is a prefix test, a longer tag name that starts with K matches too.
                var effects = transformedFormattingForDrawings.Where(
                    formattingTag =>
                        WordDrawingFormattingConstants.EffectListFormattingTagsMapping.Keys.Any(
                            tag =>
                                formattingTag.StartsWith("<" + tag, StringComparison.Ordinal))).ToList();

                if (effects.Any())
                {
                    // Called only when at least one effect was found. It receives the full
                    // transformed list and the subset of effects.
                    _drawingFormattingService.CreateAndAddEffectListFormatting(transformedFormattingForDrawings, effects);
                }

                // A transformed tag is appended only if the group does not already contain it. As
                // a result, repeated tags from the mapping are added only once.
                foreach (var formatting in transformedFormattingForDrawings.Where(formatting => !currentFormattingGroup.Contains(formatting)))
                {
                    currentFormattingGroup.Add(formatting);
                }
            }
        }
    }
}
