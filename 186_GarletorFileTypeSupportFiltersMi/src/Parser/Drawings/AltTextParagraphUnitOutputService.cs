/*
 * Turns an illustration's alternative title and description into up to two paragraph units, one
 * for each text that is not blank, and sends each straight to the content handler. Each unit
 * carries the stored context info, the current part from the illustration locator, an
 * IllustrationId made from that part and the alt text position, and AltTextType set to "Title" or
 * "Description".
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Outputs the alternative text (title and description) of an illustration as paragraph units,
    /// known to the writer by the illustration's part and the place of its properties in it.
    /// </summary>
    internal class AltTextParagraphUnitOutputService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly IllustrationContentLocator _illustrationContentLocator;
        private readonly ContextInfoContext _contextInfoContext;

        public AltTextParagraphUnitOutputService(GarletorFrameworkService garletorFrameworkService,
            Func<IBilingualContentHandler> contentHandler, IllustrationContentLocator illustrationContentLocator,
            ContextInfoContext contextInfoContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
            _illustrationContentLocator = illustrationContentLocator;
            _contextInfoContext = contextInfoContext;
        }

        /// <summary>
        /// The id the writer finds the illustration's alternative text by: its part and the place
        /// of its non-visual properties in that part.
        /// </summary>
        public static string BuildIllustrationId(string fileRelativePath, int alternativeTextPosition)
        {
            // Example: "ppt/slides/slide1.xml" with position 3 gives "ppt/slides/slide1.xml|3".
            return fileRelativePath + "|" + alternativeTextPosition;
        }

        public void OutputAlternativeText(Illustration illustration)
        {
            // The title is output before the description; a blank title is skipped without
            // affecting the description.
            OutputAlternativeText(illustration, illustration.AlternativeTextTitle, "Title");
            OutputAlternativeText(illustration, illustration.AlternativeTextDescription, "Description");
        }

        private void OutputAlternativeText(Illustration illustration, string text, string altTextType)
        {
            // Null, empty or whitespace-only text produces no paragraph unit at all.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            // Read at output time, so the unit names whichever part the locator's current location
            // points to, such as a chart or diagram part rather than the slide.
            var fileLocation = _illustrationContentLocator.GetFileLocationMetadata();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit("garletor:autoshape");
            _contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
            paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(text));
            paragraphUnit.SetDefaultContextMetadata(fileLocation.Key, fileLocation.Value);
            // Built from the same relative path stored under the location key just above, so both
            // agree on the part.
            paragraphUnit.SetDefaultContextMetadata("IllustrationId", BuildIllustrationId(fileLocation.Value, illustration.AlternativeTextPosition));
            paragraphUnit.SetDefaultContextMetadata("AltTextType", altTextType);
            // The handler is obtained through the Func on every unit rather than once at
            // construction.
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }
    }
}
