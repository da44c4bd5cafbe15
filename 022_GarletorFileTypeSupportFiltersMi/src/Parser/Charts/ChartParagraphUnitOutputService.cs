/*
 * Specializes drawing-text paragraph output for charts. All shared services go to
 * XlsxDrawingTextParagraphUnitOutputService, and this class only adds, through the
 * SetSpecificDrawingTextMetadata override, the current chart's file name as default context
 * metadata on each paragraph unit. The chart comes from ChartProcessorContext, so that context
 * must point at the chart being output whenever a paragraph unit's metadata is set.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class ChartParagraphUnitOutputService :XlsxDrawingTextParagraphUnitOutputService
	{
		/// <summary>
		/// Shared chart processing state whose CurrentChart is read at metadata time rather than
		/// captured at construction.
		/// </summary>
		private readonly ChartProcessorContext _chartProcessorContext;

        public ChartParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, 
            ISourceLanguageProvider sourceLanguageProvider,  
            ChartProcessorContext chartProcessorContext, 
            DrawingTextContext drawingTextContext, 
            ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService, 
            DrawingTextParagraphFormattingService paragraphFormattingService) :
				base(contentHandler, sourceLanguageProvider, drawingTextContext, contextInfoContext,
					garletorFrameworkService, paragraphFormattingService)
		{
			_chartProcessorContext = chartProcessorContext;
		}

		/// <summary>
		/// Uses the same metadata key as ChartLegendParagraphUnitOutputService, so legend
		/// paragraphs and other chart text paragraphs carry the chart file name under one key.
		/// </summary>
		protected override void SetSpecificDrawingTextMetadata(IParagraphUnit paragraphUnit)
		{
			paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, _chartProcessorContext.CurrentChart.ChartFileName);
		}
    }
}
