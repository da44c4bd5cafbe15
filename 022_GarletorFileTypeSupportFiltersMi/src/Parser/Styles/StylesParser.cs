/*
 * Loads the styles XML at StylesContext.StylesPath, hands it to StylesExtractor to fill the
 * context, and then reports progress for that path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
	internal class StylesParser
	{
		private readonly StylesContext _stylesContext;
		private readonly IXmlDocumentService _xmlDocumentService;
		private readonly StylesExtractor _stylesExtractor;
		private readonly ProgressTracker _progressTracker;

		public StylesParser(StylesContext stylesContext, IXmlDocumentService xmlDocumentService, StylesExtractor stylesExtractor, ProgressTracker progressTracker)
		{
			_stylesContext = stylesContext;
			_xmlDocumentService = xmlDocumentService;
			_stylesExtractor = stylesExtractor;
			_progressTracker = progressTracker;
		}

		public void Process()
		{
			// With a null or empty path nothing is loaded, nothing is extracted, and no progress
			// is reported.
			if(string.IsNullOrEmpty(_stylesContext.StylesPath))
			{
				return;
			}

			Process( _stylesContext.StylesPath );

			// Progress is reported only after extraction returns, so an exception from loading or
			// extracting skips the report.
			_progressTracker.ReportProgressForCurrentFile( _stylesContext.StylesPath );
		}

		/// <summary>
		/// Calling this overload directly skips both the path check and the progress report.
		/// </summary>
		public void Process(string stylesPath)
		{
			var document = _xmlDocumentService.Load( stylesPath, false );

			_stylesExtractor.ExtractStyles( document );
		}
	}
}
