/*
 * Turns each legend text entity of a chart into a paragraph unit and passes each one to the
 * bilingual content handler. The chart's file name is added as default context metadata under the
 * illustration file name key before the base metadata is applied.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class ChartLegendParagraphUnitOutputService : ChartLegendParagraphUnitOutputServiceBase
    {
		/// <summary>
		/// Holds the chart of the latest OutputLegendParagraphs call so the SetContextMetadata
		/// override can read its file name. It stays null until the first call.
		/// </summary>
		private Chart _chart;
		private readonly Func<IBilingualContentHandler> _contentHandler;

        public ChartLegendParagraphUnitOutputService(GarletorFrameworkService garletorFrameworkService,
            Func<IBilingualContentHandler> contentHandler, ITextConversionService textConversionService) : 
		    base(garletorFrameworkService, textConversionService)
        {
            _contentHandler = contentHandler;
		}


		public void OutputLegendParagraphs(Chart chart)
		{
			_chart = chart;

			// ToList converts every legend entity before any paragraph is sent, and an empty
			// legend list sends nothing.
			var paragraphs = _chart.LegendTextEntities.Select(e => base.TurnIntoParagraph(e)).ToList();

			paragraphs.ForEach(p =>
			{
				// The factory is invoked once per paragraph, so each paragraph goes to whatever
				// handler it returns at that moment.
				_contentHandler().ProcessParagraphUnit(p);
			});
		}

		protected override void SetContextMetadata(IParagraphUnit paragraphUnit)
		{
			paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey,
				_chart.ChartFileName);

			base.SetContextMetadata(paragraphUnit);
		}
	}
}
