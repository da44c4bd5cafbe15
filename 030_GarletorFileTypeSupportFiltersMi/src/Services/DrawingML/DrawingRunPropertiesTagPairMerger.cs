/*
 * Adapts the generic CfTagPairMerger to DrawingML run properties. Creating tag pairs and applying
 * formatting are both handed to DrawingRunFormattingService. Clearing is extended so that
 * drawing-specific metadata is removed along with whatever the base class clears.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class DrawingRunPropertiesTagPairMerger : CfTagPairMerger<DrawingRunProperties>
    {
        private readonly DrawingRunFormattingService _drawingRunFormattingService;

        public DrawingRunPropertiesTagPairMerger(DrawingRunFormattingService drawingRunFormattingService)
        {
            _drawingRunFormattingService = drawingRunFormattingService;
        }

        protected override ITagPair CreateTagPairForRunProperties(DrawingRunProperties runProperties)
        {
            return _drawingRunFormattingService.BuildFormattingTagPair(runProperties);
        }

        protected override void SetFormatting(ITagPair tagPair, DrawingRunProperties runProperties)
        {
            _drawingRunFormattingService.SetFormatting(tagPair, runProperties);
        }

        protected override void ClearFormatting(ITagPair cfTagPair)
        {
            base.ClearFormatting(cfTagPair);
            // After the base clear, every key listed in DrawingFormattingMetaKeys is removed from
            // the tag's metadata, so no drawing-specific values stay on a cleared pair.
            foreach (var drawingMetaKey in DrawingFormattingConstants.DrawingFormattingMetaKeys)
            {
                cfTagPair.TagProperties.RemoveMetaData(drawingMetaKey);
            }
        }
    }
}
