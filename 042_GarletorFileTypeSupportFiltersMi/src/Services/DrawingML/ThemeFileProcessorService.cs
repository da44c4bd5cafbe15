/*
 * Finds the document's theme part once per theme context, resolves it inside the extracted archive
 * folder and hands it to the theme parser. ProcessFile reads the relative path from the content
 * types context and throws FileTypeSupportException if that path is empty or resolves outside the
 * extracted folder. Otherwise it sets OriginalThemeFilePath on the theme context before calling
 * the parser.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    internal class ThemeFileProcessorService
    {
        private readonly SharedContext _sharedContext;
        private readonly ThemeContext _themeContext;
        private readonly ContentTypesContext _contentTypesContext;
        private readonly ThemeParser _themeParser;

        public ThemeFileProcessorService(
            SharedContext sharedContext,
            ThemeContext themeContext,
            ContentTypesContext contentTypesContext,
            ThemeParser themeParser)
        {
            _sharedContext = sharedContext;
            _themeContext = themeContext;
            _contentTypesContext = contentTypesContext;
            _themeParser = themeParser;
        }

        public virtual void ProcessFile()
        {
            // Process only once.
            if (_themeContext.IsThemeFileProcessed())
            {
                return;
            }

            // The theme file should be found in [Content_Types].xml.
            string themeFileRelativePath = _contentTypesContext.GetThemeFileRelativePath();

            if (string.IsNullOrEmpty(themeFileRelativePath))
            {
                throw new FileTypeSupportException(Resources.StringResources.InvalidFile);
            }

            // Path.Combine returns a rooted relative path unchanged and keeps any ".." segments,
            // so the combined path may point elsewhere. The containment check below catches both
            // cases.
            string themeFilePath = Path.Combine(_sharedContext.ExtractedArchivePath, themeFileRelativePath);

            if (!IsInsideFolder(_sharedContext.ExtractedArchivePath, themeFilePath))
            {
                throw new FileTypeSupportException(Resources.StringResources.InvalidFile);
            }

            _themeContext.OriginalThemeFilePath = themeFilePath;

            _themeParser.Process();
        }

        internal static bool IsInsideFolder(string folderPath, string filePath)
        {
            // An empty folder counts as the current directory. GetFullPath resolves ".." segments,
            // so the prefix test compares real locations.
            string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // The trailing separator stops a sibling folder from matching: "C:\x\out\" is not a
            // prefix of "C:\x\out2\theme.xml", while "C:\x\out" would be.
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                && !fullFolder.EndsWith(Path.AltDirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }

            string fullFile = Path.GetFullPath(filePath);
            // Case is ignored when comparing the prefix.
            return fullFile.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
