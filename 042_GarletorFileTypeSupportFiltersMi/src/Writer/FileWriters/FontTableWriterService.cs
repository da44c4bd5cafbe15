/*
 * Adds missing fonts to a Word font table part and writes the part out only when something was
 * added. CanExecute runs the step only when target fonts are mapped and the content types context
 * reports a non-empty font table path. Execute loads that part from the extracted archive, appends
 * an entry for each used target font not already named in it, and saves the result under the same
 * relative path in the target folder. The _fontWasUpdated flag links editing to saving.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class FontTableWriterService : IWriterService
    {
        #region --> Fields

        private readonly ContentTypesContext _contentTypesContext;

        /// <summary>
        /// Set to true by UpdateFontsInXml when an element is added, and never set back to false;
        /// while false, WriteFontTableFile skips saving.
        /// </summary>
        private bool _fontWasUpdated;

        private readonly FontMappingContext _fontMappingContext;

        private readonly IXmlDocumentService _xmlDocumentService;

        #endregion

        #region --> Constructor

        public FontTableWriterService(ContentTypesContext contentTypesContext, FontMappingContext fontMappingContext, IXmlDocumentService xmlDocumentService)
        {
            _contentTypesContext = contentTypesContext;
            _fontMappingContext = fontMappingContext;
            _xmlDocumentService = xmlDocumentService;
        }

        #endregion

        #region --> IWriterService implementation

        /// <summary>
        /// A null or empty font table path means the package has no font table part, so Execute is
        /// never reached with nothing to load.
        /// </summary>
        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return _fontMappingContext.AreTargetFontsMapped && FileExists();
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteFontTableFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }

        #endregion

        #region --> Private manipulation methods

        private void WriteFontTableFile(string extractedArchivePath, string targetFolderPath)
        {
            // The same relative path is used for reading and writing, so the output mirrors the
            // package layout inside the target folder.
            var fontTableFileRelativePath = _contentTypesContext.GetFontTableFileRelativePath();
            var originalFontTableFilePath = Path.Combine(extractedArchivePath, fontTableFileRelativePath);

            var xmlDocument = LoadXDocument(originalFontTableFilePath);

            UpdateFontsInXml(xmlDocument);

            // An unchanged table is not saved, so the target folder gets no copy of an untouched
            // part.
            if (!_fontWasUpdated)
            {
                return;
            }

            var targetFontTableFilePath = Path.Combine(targetFolderPath, fontTableFileRelativePath);

            SaveXDocument(xmlDocument, targetFontTableFilePath);
        }

        private void UpdateFontsInXml(XDocument fontTableXml)
        {
            var fontTableElementSelectionName = XName.Get("fonts", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            var fontElementSelectionName = XName.Get("font", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            var nameAttributeSelectionName = XName.Get("name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            // Element on an XDocument checks only the root, so edits happen only when the root is
            // w:fonts; otherwise the document is left as is.
            var fontTableElement = fontTableXml.Element(fontTableElementSelectionName);

            if (fontTableElement == null)
            {
                return;
            }

            var fontsList = fontTableElement.Descendants(fontElementSelectionName).ToList();
            // Assumes each w:font element carries a w:name attribute.
            var fontNamesInXml = fontsList.Select(xmlProp => xmlProp.Attribute(nameAttributeSelectionName).Value).ToList();

            // New elements reuse the root's namespace, so they match the existing entries.
            var namespaceElement = fontTableElement.Name.Namespace;

            var fontNamesToProcess = _fontMappingContext.GetUsedTargetFonts();
            
            foreach (var fontName in fontNamesToProcess)
            {
                // This is an exact, case-sensitive match: with Arial already in the table and used
                // fonts Arial and Calibri, only Calibri is appended.
                if (fontNamesInXml.Contains(fontName))
                {
                    continue;
                }

                var fontNameAttribute = new XAttribute(namespaceElement + "name", fontName);

                // The new entry holds just the name, with no child properties, and goes at the end
                // of the table.
                var fontElement = new XElement(namespaceElement + "font", fontNameAttribute);

                fontTableElement.Add(fontElement);

                _fontWasUpdated = true;
            }
        }

        private bool FileExists()
        {
            var fileRelativePath = _contentTypesContext.GetFontTableFileRelativePath();

            return !string.IsNullOrEmpty(fileRelativePath);
        }

        private XDocument LoadXDocument(string filePath)
        {
            return _xmlDocumentService.Load(filePath, false);
        }

        private void SaveXDocument(XDocument xmlDocument, string targetFilePath)
        {
            _xmlDocumentService.Save(xmlDocument, targetFilePath);
        }

        #endregion
    }
}
