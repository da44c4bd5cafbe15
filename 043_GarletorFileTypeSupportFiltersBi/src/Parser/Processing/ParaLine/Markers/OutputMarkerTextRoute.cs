/*
 * Outputs the text of every marker that is neither an index entry nor hypertext as a single text
 * item in its own paragraph unit. Markers recognized as PDF comments contribute only their
 * extracted comment text, and empty sticky notes produce no output.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Helpers;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Markers
{
    internal class OutputMarkerTextRoute : FilterRoute<MarkerParagraphDetails>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly MarkerTextParagraphCreatorService _paragraphCreatorService;

        public OutputMarkerTextRoute(GarletorFrameworkService garletorFrameworkService,
            IBilingualContentHandler paragraphOutputHandler,
            MarkerTextParagraphCreatorService paragraphCreatorService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphOutputHandler = paragraphOutputHandler;
            _paragraphCreatorService = paragraphCreatorService;
        }

        /// <summary>
        /// Acts as the route for all marker types except the two that have their own routes.
        /// </summary>
        protected override bool CanHandle(MarkerParagraphDetails message)
        {
            return message.MarkerType != MifConstants.Markers.IndexEntryMarkerType &&
                   message.MarkerType != MifConstants.Markers.HyperText.MarkerType;
        }

        protected override void Handle(MarkerParagraphDetails message)
        {
            var markerContextInfo = _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.Marker);
            // The unit is created before the PDF comment check. For an empty sticky note it is
            // dropped without ever being passed to the output handler.
            var paragraphUnit = _paragraphCreatorService.CreateParagraphUnit(markerContextInfo, message.PlaceholderId);

            if (PdfCommentHelper.IsPdfComment(message.MarkerType, message.Text))
            {
                if(PdfCommentHelper.IsEmptyStickyNote(message.Text))
                {
                    return;
                }
                var content = PdfCommentHelper.ExtractCommentText(message.Text);
                paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(content));
            }
            else
            {
                // Non-comment marker text is added unchanged as one text item, with no
                // placeholders.
                paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(message.Text));
            }
            
            _paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
