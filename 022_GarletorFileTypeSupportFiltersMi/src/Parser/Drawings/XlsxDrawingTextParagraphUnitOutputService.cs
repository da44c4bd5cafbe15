using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    /// <summary>
    /// Paragraph output for the drawing text of a workbook (text boxes, chart titles, diagram
    /// texts): one unit holds all paragraphs of a text body, joined by line breaks. Each unit keeps
    /// the properties (a:pPr and what it holds) of each of its paragraphs as markup, for the writer
    /// to rebuild the translated paragraphs with.
    /// </summary>
    internal abstract class XlsxDrawingTextParagraphUnitOutputService : DrawingTextParagraphUnitOutputService
    {
        /// <summary>
        /// The metadata key of a paragraph's properties: the prefix and the paragraph's index in
        /// the unit.
        /// </summary>
        public const string ParagraphPropertiesMetaKeyPrefix = "ParagraphProperties";

        protected XlsxDrawingTextParagraphUnitOutputService(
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
            var paragraphProperties = drawingTextContext.ParagraphProperties;
            for (var index = 0; index < paragraphProperties.Count; index++)
            {
                if (paragraphProperties[index].Count == 0)
                {
                    continue;
                }

                paragraphUnit.SetDefaultContextMetadata(ParagraphPropertiesMetaKeyPrefix + index,
                    string.Concat(paragraphProperties[index].Select(entity => entity.ToString())));
            }
        }
    }
}
