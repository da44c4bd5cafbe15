/*
 * Turns each cross reference in a paragraph line into a placeholder tag and adds it to the current
 * markup container. The tag's display text is the reference's joined, MIF-unescaped string
 * content, and its metadata holds the start and end locations. When the ProcessExternalReferences
 * setting is on and the reference is external, Handle also queues postponed work. That work is an
 * ExternalCrossReferenceContent, wrapped in ExternalCrossReferenceWithElement when the reference
 * has an element. The routes for those two message types then output it as a separate paragraph.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    /// <summary>
    /// Route for handling references between documents supposing that these documents are written in different languages.
    /// External reference contents should be processed separately.
    /// </summary>
    internal class ProcessCrossReferenceRoute : FilterRoute<CrossReference>
    {
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
        private readonly FilterProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// Only read for external references, to capture the paragraph formatting in effect at the
        /// reference.
        /// </summary>
        private readonly ParaFormattingContext _paraFormattingContext;

        public ProcessCrossReferenceRoute(
            FilterProcessingContext processingContext,
            GarletorFrameworkService garletorFrameworkService,
            FrameMakerSettingsContext frameMakerSettingsContext,
            ParaFormattingContext paraFormattingContext)
        {
            _processingContext = processingContext;
            _garletorFrameworkService = garletorFrameworkService;
            _frameMakerSettingsContext = frameMakerSettingsContext;
            _paraFormattingContext = paraFormattingContext;
        }

        /// <summary>
        /// Every cross reference is accepted; internal and external ones differ only inside Handle.
        /// </summary>
        protected override bool CanHandle(CrossReference message)
        {
            return true;
        }

        protected override void Handle(CrossReference message)
        {
            // The value is built once and used twice: escaped inside the placeholder markup and
            // raw as the display text.
            var crossReferenceValue = BuildValue(message);

            // The value is escaped for XML, so quotes, angle brackets and ampersands stay inside
            // the attribute.
            var placeholder = string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "<xr name=\"{0}\" value=\"{1}\"/>",
                message.Name,
                System.Security.SecurityElement.Escape(crossReferenceValue));

            var placeholderTag =  _garletorFrameworkService.CreatePlaceholder(placeholder); 
            // Display text stays unescaped, so the user sees the reference as written rather than
            // its XML form.
            placeholderTag.Properties.DisplayText = crossReferenceValue;
            placeholderTag.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            // Start and end locations go into metadata as strings so the reference's position can
            // be recovered from the tag.
            placeholderTag.Properties.SetMetaData(FilterConstants.StartsAtMetadataKey, message.StartLocation.ToString());
            placeholderTag.Properties.SetMetaData(FilterConstants.EndsAtMetaKey, message.EndLocation.ToString());
            _processingContext.CurrentMarkupContainer.Add(placeholderTag);

            // Both conditions must hold; with the setting off, an external reference yields only
            // the placeholder.
            if (_frameMakerSettingsContext.CommonSettings.ProcessExternalReferences &&
                message.IsExternalReference)
            {
                // Cloned now because postponed processing runs later, when the current paragraph
                // formatting may have changed.
                var paragraphFormatting = _paraFormattingContext.CurrentParagraphFormatting.Clone();
                // Fonts of the currently open formatting containers are placed before the
                // reference content, in container order. The separately output paragraph therefore
                // starts with the same inline formatting that surrounds the reference.
                var paraLineContents = _processingContext.OpenFormattingContainers.Select(c => c.Font)
                    .Concat(message.Content)
                    .ToList();

                // The placeholder's tag id ties the postponed content back to the placeholder it
                // was created for.
                var content = new Messages.ExternalCrossReferenceContent(paraLineContents, placeholderTag.Properties.TagId.Id, paragraphFormatting);
                // A null element yields the plain content message; otherwise the element is
                // carried along so its attributes can be dispatched too.
                _processingContext.AddPostponedProcessing(
                    message.Element == null 
                        ? content 
                        : new Messages.ExternalCrossReferenceWithElement(message.Element, content));
            }
        }

        /// <summary>
        /// Concatenates the string contents of the cross reference and unescapes the result.
        /// </summary>
        private string BuildValue(CrossReference crossReference)
        {
            // Only MifString items contribute; fonts and any other content are skipped. For
            // example, "Chapter ", a Font and "3" give "Chapter 3". Content with no strings gives
            // an empty value.
            var builder = new StringBuilder();
            foreach (var c in crossReference.Content)
            {
                if (c is MifString)
                {
                    builder.Append(((MifString)c).Value);
                }
            }

            // Unescaping happens after joining, over the whole string.
            return builder.ToString().UnescapeFromMif();
        }
    }
}
