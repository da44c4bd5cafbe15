using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class PlaceholderContentFormattingService
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly DrawingFormattingMappingService _drawingFormattingMappingService;


        public PlaceholderContentFormattingService(DocxWriterContext docxWriterContext, DrawingFormattingMappingService drawingFormattingMappingService)
        {
            _docxWriterContext = docxWriterContext;
            _drawingFormattingMappingService = drawingFormattingMappingService;
        }


        /// <summary>
        /// Order matters: own metadata first, then inherited context, then converted drawing
        /// formatting; the combined group becomes the new top of the stack and is inherited by
        /// nested placeholders.
        /// </summary>
        public virtual void CreateContentFormattingStack(IPlaceholderTag placeholder)
        {
            // create list of metadata for the placeholder
            var formattingMetadata = placeholder.TagProperties.MetaData.ToList();

            // get all known metadata from the placeholder with relevant wordprocessingML formattings
            var currentFormattingGroup = formattingMetadata.Where(meta => WordFormattingConstants.KnownEntities.Contains(meta.Key)).Select(meta => meta.Value).ToList();

            // extract indirect/direct formattings from preserved writer context
            ExtractFormattingFromWriterContext(currentFormattingGroup);

            // transform drawingML text frame formatting from the placeholder to relevant wordprocessingML formattings
            AddTransformedFormattingsToCurrentFormattingGroupIfAny(formattingMetadata, currentFormattingGroup);

            // push the current formatting group on the formatting stack - inner most is top
            _docxWriterContext.PushFormattingGroup(currentFormattingGroup);
        }


        private void ExtractFormattingFromWriterContext(IList<string> currentFormattingGroup)
        {
            // With an empty stack there is nothing to inherit; the placeholder's own formatting is
            // used alone.
            if (_docxWriterContext.FormattingGroupCount is 0)
            {
                return;
            }

            // A tracked-change run property already present on the placeholder wins; any inherited
            // "w:rPrChange" entry is dropped so the group never carries two change records.
            var hasSkippableConflictingFormatting = new
                System.Func<string, bool>(formatting =>
                    formatting.Contains("w:rPrChange") &&
                    currentFormattingGroup.Any(x => x.Contains("w:rPrChange")));

            // add the non-conflicting formattings from the writer context
            foreach (var formatting in _docxWriterContext.PeekFormattingGroup())
            {
                // Inherited formatting is appended after the placeholder's own entries, and exact
                // duplicates are skipped, so each string appears at most once in the group.
                if (!currentFormattingGroup.Contains(formatting) && !hasSkippableConflictingFormatting(formatting))
                {
                    currentFormattingGroup.Add(formatting);
                }
            }
        }


        private void AddTransformedFormattingsToCurrentFormattingGroupIfAny(IList<KeyValuePair<string, string>> metadata, IList<string> currentFormattingGroup)
        {
            // ensure we have drawingML metadata out of the box
            // this is an automated drawingML transformation request
            if (!metadata.Any(m => m.Key.Equals("a:latin", System.StringComparison.Ordinal)))
            {
                return;
            }

            // extract drawingML text frame formatting from the placeholder
            var drawingMetadata =
                metadata
                    .Where(m => IsSupportedMetaKey(m.Key))
                    .ToList();


            // transform drawingML text frame formatting from the placeholder to relevant wordprocessingML formattings
            var transformedFormattings = _drawingFormattingMappingService.TransformMetadataToWordprocessingML(drawingMetadata);

            // add the transformed formattings to the current formatting group
            foreach (var formatting in transformedFormattings.Where(formatting => !currentFormattingGroup.Contains(formatting)))
            {
                currentFormattingGroup.Add(formatting);
            }
        }


        /// <summary>
        /// A key qualifies if it is either a known drawing entity or a supported drawing run
        /// property attribute.
        /// </summary>
        private static bool IsSupportedMetaKey(string metaKey)
        {
            return WordDrawingFormattingConstants.KnownEntities.Contains(metaKey) ||
                   WordDrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes.Contains(metaKey);
        }
    }
}
