/*
 * Replaces each marker in a paragraph line with a placeholder tag named after its unescaped name.
 * The tag carries the marker's location as metadata. Index markers, type "2", get
 * SegmentationHint.Include when the ExcludeIndexMarkers setting is on, and IncludeWithText
 * otherwise. Markers with non-empty text, other than type "9", also queue a MarkerParagraphDetails
 * for postponed processing. That item is linked to the placeholder by its tag id.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessMarkerRoute : FilterRoute<Marker>
    {
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
        private readonly FilterProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// Marker types listed here still get a placeholder but never a postponed text paragraph.
        /// </summary>
        private readonly List<string> _ignoredContentTypes = new List<string>
        {
            "9"
        };

        public ProcessMarkerRoute(
            FilterProcessingContext mifParserContext,
            GarletorFrameworkService garletorFrameworkService,
            FrameMakerSettingsContext frameMakerSettingsContext)
        {
            _processingContext = mifParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _frameMakerSettingsContext = frameMakerSettingsContext;
        }

        protected override bool CanHandle(Marker message)
        {
            // Type "10" markers are rejected here, so they produce neither a placeholder nor
            // postponed text.
            return message.Type != "10";
        }

        protected override void Handle(Marker message)
        {
            // The unescaped name serves both inside the placeholder markup and as display text.
            var value = message.Name.UnescapeFromMif();
            var placeholder = string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "<mk name=\"{0}\"/>",
                value);

            var placeholderTag = _garletorFrameworkService.CreatePlaceholder(placeholder);
            placeholderTag.Properties.DisplayText = value;
            placeholderTag.Properties.SetMetaData(FilterConstants.MarkerLocationMetaKey, message.Location.ToString());

            var isIndexMarker = message.Type == "2";
            var shouldExcludeIndexMarker = isIndexMarker && _frameMakerSettingsContext.CommonSettings.ExcludeIndexMarkers;
            // Every marker other than an index marker, with ExcludeIndexMarkers on, gets
            // IncludeWithText.
            placeholderTag.Properties.SegmentationHint = shouldExcludeIndexMarker ? SegmentationHint.Include : SegmentationHint.IncludeWithText;
            _processingContext.CurrentMarkupContainer.Add(placeholderTag);

            // Empty or null text, or an ignored type, means the marker's content is not processed
            // further.
            if (!string.IsNullOrEmpty(message.Text) && !_ignoredContentTypes.Contains(message.Type))
            {
                // The text is unescaped here; PlaceholderId links the postponed paragraph to the
                // placeholder just added.
                _processingContext.AddPostponedProcessing(new MarkerParagraphDetails
                {
                    MarkerType = message.Type,
                    Text = message.Text.UnescapeFromMif(),
                    PlaceholderId = placeholderTag.Properties.TagId.Id
                });
            }
        }
    }
}
