/*
 * Specializes XlsxDrawingTextParagraphUnitOutputService for text box text. The one addition is
 * that the current illustration's file name is stored in the default context metadata of the
 * paragraph units the base class hands to SetSpecificDrawingTextMetadata. The constructor passes
 * every dependency except IllustrationProcessorContext on to the base. TextBodyRoute drives this
 * service by calling OutputDrawingTextParagraphUnit.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class TextBoxParagraphUnitOutputService : XlsxDrawingTextParagraphUnitOutputService
    {
	    /// <summary>
	    /// This is used only to read the illustration being processed at the moment a paragraph
	    /// unit is produced.
	    /// </summary>
	    private readonly IllustrationProcessorContext _illustrationProcessorContext;

	    public TextBoxParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, ISourceLanguageProvider sourceLanguageProvider, IllustrationProcessorContext illustrationProcessorContext, DrawingTextContext drawingTextContext, ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService, DrawingTextParagraphFormattingService paragraphFormattingService)
            : base(contentHandler, sourceLanguageProvider, drawingTextContext, contextInfoContext, garletorFrameworkService, paragraphFormattingService)
        {
	        _illustrationProcessorContext = illustrationProcessorContext;
        }

        /// <summary>
        /// CurrentlyProcessedIllustration is read when the hook runs, not when the service is
        /// built. It must be non-null at output time, and the file name recorded under
        /// IllustrationFileNameMetaKey is that of whichever illustration is current then.
        /// </summary>
        protected override void SetSpecificDrawingTextMetadata(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, _illustrationProcessorContext.CurrentlyProcessedIllustration.FileName);
        }
    }
}
