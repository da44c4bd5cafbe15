/*
 * Builds the formatting group for a placeholder tag being written and pushes it onto the
 * DocxWriterProcessingContext's formatting stack. The group is built in three steps: the
 * placeholder's own metadata values whose keys are known formatting entities, then formatting
 * inherited from the group on top of the stack, then DrawingML run formatting mapped to
 * WordprocessingML. Each later step adds only values that are not already present.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class PlaceholderContentFormattingService
	{
        private readonly DocxWriterProcessingContext _docxWriterContext;
        private readonly DrawingFormattingMappingService _drawingFormattingMappingService;

        public PlaceholderContentFormattingService(DocxWriterProcessingContext docxWriterContext, DrawingFormattingMappingService drawingFormattingMappingService)
        {
            _docxWriterContext = docxWriterContext;
            _drawingFormattingMappingService = drawingFormattingMappingService;
        }

        public virtual void CreateContentFormattingStack(IPlaceholderTag placeholder)
        {
			// The metadata is copied to a list because it is enumerated several times below.
			var metadata = placeholder.TagProperties.MetaData.ToList();

			var currentFormattingGroup = metadata
                .Where(meta => FormattingConstants.KnownEntities.Contains(meta.Key))
                .Select(meta => meta.Value)
                .ToList();

            ExtractFormattingFromWriterContext(currentFormattingGroup);
			AddTransformedFormattingsToCurrentFormattingGroupIfAny(metadata, currentFormattingGroup);

			// The group is pushed rather than replacing the top, so the next call inherits it
			// through PeekFormattingGroup unless it is popped first.
			_docxWriterContext.PushFormattingGroup(currentFormattingGroup);
		}

        private void ExtractFormattingFromWriterContext(IList<string> currentFormattingGroup)
        {
            // With an empty stack there is nothing to inherit. Example: own values [A, B] and a
            // top group of [B, C] give [A, B, C].
            if (_docxWriterContext.FormattingGroupCount == 0)
                return;

            foreach (var formatting in _docxWriterContext.PeekFormattingGroup())
            {
                if (!currentFormattingGroup.Contains(formatting))
                {
                    currentFormattingGroup.Add(formatting);
                }
            }
        }

        private void AddTransformedFormattingsToCurrentFormattingGroupIfAny(IList<KeyValuePair<string, string>> metadata, IList<string> currentFormattingGroup)
        {
            // Mapping happens only when an a:latin entry exists. In that case, all metadata whose
            // key is a known DrawingML entity or a supported run property attribute is passed to
            // the mapping service.
            if (metadata.Any(m => m.Key.Equals("a:latin")))
            {
                var drawingMetadata = metadata.Where(m => IsSupportedMetaKey(m.Key)).ToList();

                var transformedFormattings =
                    _drawingFormattingMappingService.TransformMetadataToWordprocessingML(drawingMetadata);

                foreach (var formatting in transformedFormattings.Where(formatting => !currentFormattingGroup.Contains(formatting)))
                {
                    currentFormattingGroup.Add(formatting);
                }
            }
        }

        private static bool IsSupportedMetaKey(string metaKey)
        {
            return Constants.DrawingML.DrawingFormattingConstants.KnownEntities.Contains(metaKey) 
                || Constants.DrawingML.DrawingFormattingConstants.SupportedDrawingRunPropertiesAttributes.Contains(metaKey);
        }
    }
}
