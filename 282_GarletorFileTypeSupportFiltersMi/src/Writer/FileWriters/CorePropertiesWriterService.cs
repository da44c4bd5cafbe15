/*
 * Rewrites docProps/core.xml for the target package, using the translated text of the
 * core-property paragraph units. WriteCorePropertiesFile loads the extracted source file, passes
 * each unit through UpdateCorePropertiesInXml and saves the result under the target folder. Each
 * unit's metadata names the element to write, by namespace and property type. Units that share a
 * full tag form one multi-valued property: the first sets the element's value and each later one
 * appends ";" and its text. CanExecute gates Execute on the extraction setting and on the source
 * file existing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Class that processes docProps/core.xml and writes final file to TargetFolderPath
    /// </summary>
    internal class CorePropertiesWriterService : IWriterService
    {
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly DocxWriterProcessingContext _docxWriterProcessingContext;
        /// <summary>
        /// Supplies the paragraph units, in the order in which their values are joined for
        /// multi-valued properties.
        /// </summary>
        private readonly CorePropertiesWriterProcessingContext _corePropertiesWriterContext;
        private readonly IFileService _fileService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;

        public CorePropertiesWriterService(
            IXmlDocumentService xmlDocumentService,
            DocxWriterProcessingContext docxWriterProcessingContext,
            CorePropertiesWriterProcessingContext corePropertiesWriterContext,
            IFileService fileService,
            ActiveContentParagraphService activeContentParagraphService)
        {
            _xmlDocumentService = xmlDocumentService;
            _docxWriterProcessingContext = docxWriterProcessingContext;
            _corePropertiesWriterContext = corePropertiesWriterContext;
            _fileService = fileService;
            _activeContentParagraphService = activeContentParagraphService;
        }

        public virtual void WriteCorePropertiesFile(string extractedArchivePath, string targetFolderPath)
        {
            // Same relative path that FileExistsAt checks in CanExecute.
            var initialCorePropertiesFile = Path.Combine(extractedArchivePath, "docProps\\core.xml");
            var initialCorePropertiesXml = LoadXDocument(initialCorePropertiesFile);
            var allCorePropertiesParagraphUnits = _corePropertiesWriterContext.GetParagraphUnits();

            // Updates the loaded document in place and returns it, so the saved tree is the same
            // one that was loaded.
            initialCorePropertiesXml = UpdateCorePropertiesInXml(initialCorePropertiesXml, allCorePropertiesParagraphUnits);
            var finalCorePropertiesFile = Path.Combine(targetFolderPath, "docProps\\core.xml");
            SaveXDocument(initialCorePropertiesXml, finalCorePropertiesFile);
        }

        private XDocument UpdateCorePropertiesInXml(
            XDocument corePropertiesXml,
            List<IParagraphUnit> allParagraphUnits)
        {
            foreach (var paragraphUnit in allParagraphUnits)
            {
                // A document without a root element is returned unchanged, leaving nothing to
                // update.
                if (corePropertiesXml.Root == null)
                {
                    return corePropertiesXml;
                }

                var spaceName = (XNamespace)paragraphUnit.GetDefaultContextMetadata("CorePropertyNamespace");
                // Counts every unit on each pass, so the loop is quadratic in the number of units.
                if (HasMultipleValues(allParagraphUnits, paragraphUnit))
                {
                    UpdateXmlForMultipleValues(
                        allParagraphUnits,
                        paragraphUnit,
                        corePropertiesXml,
                        spaceName);
                    continue;
                }

                // A single-valued property simply takes the unit's active paragraph text.
                ReplaceFirstOccurence(corePropertiesXml, spaceName, paragraphUnit);
            }

            return corePropertiesXml;
        }

        private void UpdateXmlForMultipleValues(
            IEnumerable<IParagraphUnit> allParagraphUnits,
            IParagraphUnit currentParagraphUnit,
            XDocument corePropertiesXml,
            XNamespace spaceName)
        {
            // Because the first unit resets the element's value, the source text is discarded and
            // the later units build on the translated value.
            if (IsFirstOccurence(allParagraphUnits, currentParagraphUnit))
            {
                ReplaceFirstOccurence(corePropertiesXml, spaceName, currentParagraphUnit);
                return;
            }

            // Reads the value that the earlier units of the same property have already written.
            var elementCurrentValue = GetElementCurrentValue(corePropertiesXml, spaceName, currentParagraphUnit);
            UpdateLastOccurences(corePropertiesXml, spaceName, currentParagraphUnit, elementCurrentValue);
        }

        private void ReplaceFirstOccurence(
            XDocument corePropertiesXml,
            XNamespace spaceName,
            IParagraphUnit currentParagraphUnit)
        {
            var activeParagraph = _activeContentParagraphService.GetActiveParagraph(currentParagraphUnit);
            // XContainer.SetElementValue replaces the child's value, or adds the child when it is
            // missing, under the property's namespace.
            corePropertiesXml.Root.SetElementValue(
                spaceName + currentParagraphUnit.GetDefaultContextMetadata("CorePropertyType"),
                activeParagraph);
        }

        private void UpdateLastOccurences(
            XDocument corePropertiesXml,
            XNamespace spaceName,
            IParagraphUnit currentParagraphUnit,
            string elementCurrentValue)
        {
            var activeParagraph = _activeContentParagraphService.GetActiveParagraph(currentParagraphUnit);
            // Joins values with ";". With three units "a", "b" and "c", the element reads "a",
            // then "a;b", then "a;b;c".
            corePropertiesXml.Root.SetElementValue(
                spaceName + currentParagraphUnit.GetDefaultContextMetadata("CorePropertyType"),
                elementCurrentValue + ";" + activeParagraph);
        }

        private string GetElementCurrentValue(
            XDocument corePropertiesXml,
            XNamespace spaceName,
            IParagraphUnit currentParagraphUnit)
        {
            // The explicit cast to string gives null when the element is absent; concatenating
            // null then makes the value start with ";".
            return (string)corePropertiesXml.Root.Element(
                spaceName + currentParagraphUnit.GetDefaultContextMetadata("CorePropertyType"));
        }

        private bool FileExistsAt(string extractedArchivePath)
        {
            var initialCorePropertiesFile = Path.Combine(extractedArchivePath, "docProps\\core.xml");
            return _fileService.GetFileInfo(initialCorePropertiesFile).Exists;
        }

        private XDocument LoadXDocument(string filePath)
        {
            return _xmlDocumentService.Load(filePath, false);
        }

        private void SaveXDocument(XDocument xmlDocument, string targetFilePath)
        {
            _xmlDocumentService.Save(xmlDocument, targetFilePath);
        }

        private bool HasMultipleValues(
            List<IParagraphUnit> allParagraphUnits, 
            IParagraphUnit paragraphUnit)
        {
            // Groups units by the "CorePropertyFullTag" metadata, and more than one match means a
            // multi-valued property. A unit always matches itself, so Count is at least 1.
            return allParagraphUnits.FindAll(m =>
                       m.GetDefaultContextMetadata("CorePropertyFullTag") ==
                       paragraphUnit.GetDefaultContextMetadata("CorePropertyFullTag")).Count > 1;
        }

        private IParagraphUnit MultipleValuesFirstOccurence(
            IEnumerable<IParagraphUnit> allParagraphUnits, 
            IParagraphUnit paragraphUnit)
        {
            // First throws if nothing matches, but the unit passed in always matches itself.
            return allParagraphUnits.First(m =>
                       m.GetDefaultContextMetadata("CorePropertyFullTag") ==
                       paragraphUnit.GetDefaultContextMetadata("CorePropertyFullTag"));
        }

        private bool IsFirstOccurence(
            IEnumerable<IParagraphUnit> allParagraphUnits, 
            IParagraphUnit paragraphUnit)
        {
            // Object.Equals, so a unit counts as first only if it equals the earliest match, which
            // is identity unless the unit type overrides Equals.
            return Equals(MultipleValuesFirstOccurence(allParagraphUnits, paragraphUnit), paragraphUnit);
        }

        /// <summary>
        /// Method that checks if the docProps/core.xml needs to be processed
        /// </summary>
        /// <param name="configuration">Object with settings about the GarletorXLIFF, source and target archive paths</param>
        /// <returns>True if the docProps/core.xml exists in the source OOXML package and core properties should be exported; false otherwise</returns>
        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Short-circuits, so the file system is checked only when core-property extraction is
            // enabled.
            return _docxWriterProcessingContext.ShouldExtractCoreProperties() &&
                   FileExistsAt(configuration.ExtractedArchivePath);
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteCorePropertiesFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }
    }
}
