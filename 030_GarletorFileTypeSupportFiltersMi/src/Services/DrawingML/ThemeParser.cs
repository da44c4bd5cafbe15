/*
 * Parses one theme file into the shared theme context. It prepares the context for a new theme
 * named after the file, loads the XML, lets ThemeExtractor fill the context from it, and then
 * reports progress for that file. The parameterless overload parses the original theme path the
 * context already holds.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class ThemeParser
    {
        private readonly ThemeContext _themeContext;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly ThemeExtractor _themeExtractor;
        private readonly ProgressTracker _progressTracker;


        public ThemeParser(ThemeContext themeContext,
            IXmlDocumentService xmlDocumentService,
            ThemeExtractor themeExtractor,
            ProgressTracker progressTracker)
        {
            _themeContext = themeContext;
            _xmlDocumentService = xmlDocumentService;
            _themeExtractor = themeExtractor;
            _progressTracker = progressTracker;
        }

        public virtual void Process(string themeFilePath)
        {
            // A null or empty path does nothing: no theme is prepared and no progress is reported.
            if (string.IsNullOrEmpty(themeFilePath))
            {
                return;
            }
            _themeContext.PrepareNewTheme(Path.GetFileName(themeFilePath));
            var doc = _xmlDocumentService.Load(themeFilePath, false);
            _themeExtractor.ExtractTheme(doc);
            _progressTracker.ReportProgressForCurrentFile(themeFilePath);
        }

        public virtual void Process()
        {
            Process(_themeContext.OriginalThemeFilePath);
        }
    }
}
