/*
 * Replaces an anchored frame reference in a paragraph line with an af placeholder that carries the
 * frame id. The frame with that id is then looked up in the object model and, if present, queued
 * for postponed processing.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessParaLineAFrameRoute : FilterRoute<AFrame>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _processingContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public ProcessParaLineAFrameRoute(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext mifParserContext, MifObjectModelContext mifObjectModelContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = mifParserContext;
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override bool CanHandle(AFrame message)
        {
            return true;
        }

        protected override void Handle(AFrame message)
        {
            var aframeTagString = string.Format(CultureInfo.InvariantCulture, "<af id=\"{0}\"/>", message.Id);
            var tag = _garletorFrameworkService.CreatePlaceholder(aframeTagString);
            tag.Properties.DisplayText = "af";
            // MayExclude lets segmentation leave this placeholder outside a segment.
            tag.Properties.SegmentationHint = SegmentationHint.MayExclude;

            _processingContext.CurrentMarkupContainer.Add(tag);

            // Runs after the placeholder is added, so the reference appears in the container even
            // when no matching frame is found.
            RegisterRelatedAFrame(message.Id);
        }

        private void RegisterRelatedAFrame(string id)
        {
            // If several frames share the id, only the first is queued; if none matches, nothing
            // is queued.
            var aFrame = _mifObjectModelContext.AFrames.FirstOrDefault(x => x.Id == id);
            if (aFrame != null)
            {
                _processingContext.AddPostponedProcessing(aFrame);
            }
        }
    }
}
