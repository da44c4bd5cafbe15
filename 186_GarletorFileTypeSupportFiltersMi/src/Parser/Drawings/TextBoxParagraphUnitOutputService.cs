/*
 * Writes text-box paragraph units, reusing PptxDrawingTextParagraphUnitOutputService and adding
 * only file-location metadata. The constructor forwards six dependencies to the base unchanged and
 * keeps IllustrationContentLocator for itself. The SetSpecificDrawingTextMetadata override asks
 * the locator for one key/value pair and stores it as default context metadata on the paragraph
 * unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class TextBoxParagraphUnitOutputService : PptxDrawingTextParagraphUnitOutputService
    {
        private readonly IllustrationContentLocator _illustrationContentLocator;

        public TextBoxParagraphUnitOutputService(
            Func<IBilingualContentHandler> contentHandler,
            ISourceLanguageProvider sourceLanguageProvider,
            DrawingTextContext drawingTextContext,
            ContextInfoContext contextInfoContext,
            GarletorFrameworkService garletorFrameworkService,
            DrawingTextParagraphFormattingService paragraphFormattingService,
            IllustrationContentLocator illustrationContentLocator)
            : base(
                contentHandler,
                sourceLanguageProvider,
                drawingTextContext,
                contextInfoContext,
                garletorFrameworkService,
                paragraphFormattingService)
        {
            _illustrationContentLocator = illustrationContentLocator;
        }

        protected override void SetSpecificDrawingTextMetadata(IParagraphUnit paragraphUnit)
        {
            // Each paragraph unit gets one pair: the key becomes the metadata name and the value
            // its content. Both are used exactly as the locator returns them, with no check for
            // null or empty.
            KeyValuePair<string, string> fileLocation = _illustrationContentLocator.GetFileLocationMetadata();
            paragraphUnit.SetDefaultContextMetadata(fileLocation.Key, fileLocation.Value);
        }
    }
}
