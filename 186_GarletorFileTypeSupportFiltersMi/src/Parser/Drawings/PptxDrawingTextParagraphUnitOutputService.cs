/*
 * Adds the properties of the drawing-text paragraph being read to each paragraph unit that the
 * base output service produces, as default context metadata under one key. The base class decides
 * when SetParagraphPropertiesMetadata runs. This override only reads the current paragraph
 * properties from the DrawingTextContext, so they must be collected before that call, or the unit
 * gets no entry.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Paragraph output for presentation drawing text: each unit keeps its paragraph's properties
    /// (a:pPr and what it holds) as markup, for the writer to write the translated paragraph with.
    /// </summary>
    internal abstract class PptxDrawingTextParagraphUnitOutputService : DrawingTextParagraphUnitOutputService
    {
        /// <summary>
        /// Key for the stored paragraph properties; any code that reads this metadata back must use
        /// the same string.
        /// </summary>
        private const string ParagraphPropertiesMetaKey = "ParagraphProperties";

        protected PptxDrawingTextParagraphUnitOutputService(
            Func<IBilingualContentHandler> contentHandler,
            ISourceLanguageProvider sourceLanguageProvider,
            DrawingTextContext drawingTextContext,
            ContextInfoContext contextInfoContext,
            GarletorFrameworkService garletorFrameworkService,
            DrawingTextParagraphFormattingService paragraphFormattingService)
            : base(contentHandler, sourceLanguageProvider, drawingTextContext, contextInfoContext, garletorFrameworkService, paragraphFormattingService)
        {
        }

        protected override void SetParagraphPropertiesMetadata(IParagraphUnit paragraphUnit)
        {
            var paragraphProperties = drawingTextContext.CurrentParagraphProperties;
            // A paragraph with no properties, whether the list is null or empty, gets no metadata
            // entry at all rather than an empty one.
            if (paragraphProperties == null || paragraphProperties.Count == 0)
            {
                return;
            }

            // Joins the text form of each entity in order with no separator, so a start tag, one
            // child tag and an end tag become a single string.
            paragraphUnit.SetDefaultContextMetadata(ParagraphPropertiesMetaKey, string.Concat(paragraphProperties.Select(entity => entity.ToString())));
        }
    }
}
