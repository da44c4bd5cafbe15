/*
 * Splits a merged sdlxliff container back into its separate child files. Load parses the merged
 * file and builds a namespace manager. CreateChildFilesDocuments groups the root's file elements
 * into one list per child, where a run of sub-content elements counts as one child, and builds a
 * document for each. SaveChildFilesDocuments then writes each document to its path. State passes
 * between these steps through properties, so they must run in that order, as SaveChildFiles does;
 * child paths are paired with groups by position.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Filters.Xliff;

namespace Garletor.TranslationStudio.Api.Common
{
    public class MergedFileChildrenPersister
    {
        #region Properties
        private readonly ILogger _logger;
        /// <summary>
        /// Sdlxliff file used as a container for multiple files.
        /// </summary>
        private string MergedFilePath { get; set; }
        /// <summary>
        /// Sdlxliff child paths to be persisted.
        /// </summary>
        private string[] ChildFilePaths { get; set; }
        /// <summary>
        /// Parsed merged file; it stays null until Load runs, which CreateChildFilesDocuments
        /// checks.
        /// </summary>
        private XDocument XmlDocument { get; set; }
        private XElement[] ChildFileElements { get; set; }
        /// <summary>
        /// Keyed by child output path; filled by CreateChildFilesDocuments and read by
        /// SaveChildFilesDocuments.
        /// </summary>
        private IDictionary<string, XDocument> ChildFileDocuments { get; set; }
        private SdlxliffXmlDocumentHelper DocumentHelper { get; set; }
        #endregion

        #region Constructor
        public MergedFileChildrenPersister(string mergedFilePath, string[] childFilePaths, ILogger logger)
        {

            MergedFilePath = mergedFilePath;
            ChildFilePaths = childFilePaths;
            _logger = logger;

            // Init internals
            ChildFileDocuments = new Dictionary<string, XDocument>();
            DocumentHelper = new SdlxliffXmlDocumentHelper();

        }
        #endregion

        #region Public Methods
        public void Load()
        {
            using (var mergedFileStream = File.OpenRead(MergedFilePath))
            {
                using (var mergedFileReader = new XMLDocumentTweakXmlTextReader(mergedFileStream))
                {
                    XmlDocument = XDocument.Load(mergedFileReader, LoadOptions.None);
                    // The manager reuses the reader's name table and maps the "garletor" prefix,
                    // so callers can pass it to CreateChildFilesDocuments.
                    DefaultNamespaceManager = new XmlNamespaceManager(mergedFileReader.NameTable);
                    DefaultNamespaceManager.AddNamespace("garletor", "http://garletor.com/FileTypes/GarletorXliff/1.0");
                }
            }
        }

        public XmlNamespaceManager DefaultNamespaceManager { get; private set; }

        public void CreateChildFilesDocuments(XmlNamespaceManager nsManager)
        {
            Validation.NotNull(XmlDocument, "XmlDocument");
            Validation.NotNull(XmlDocument.Root, "XmlDocument.Root");

            // Only direct children of the root whose local name is "file" count, whatever their
            // namespace.
            ChildFileElements = XmlDocument.Root.Elements().Where(element => element.Name.LocalName == "file").ToArray();
            // Clearing lets a repeated call rebuild the map instead of hitting duplicate keys in
            // Add below.
            ChildFileDocuments.Clear();
            var mergedFileElements = new List<XElement>(ChildFileElements);
            var filesToBePersisted = new List<List<XElement>>();

            // Extract all the file elements.
            while (mergedFileElements.Any())
            {
                // Each pass removes at least one element, so the loop ends; e.g. [A, start, S,
                // end, B] yields three groups: [A], [start, S, end], [B].
                filesToBePersisted.Add(ExtractFirstDocumentElements(ref mergedFileElements));
            }

            // Only need to continue if every child path has a matching document.
            if (ChildFilePaths.Length != filesToBePersisted.Count)
            {
                LogError("The number of child paths are not the same with the number of files to be created from xml file elements.");
                return;
            }

            for (int index = 0; index < ChildFilePaths.Length; index++)
            {
                // Group order follows element order in the merged file, so ChildFilePaths must be
                // in that same order.
                var xmlDoc = DocumentHelper.CreateDocument(filesToBePersisted[index]);

                // Transfer document info
                DocumentHelper.TransferDocumentInfo(XmlDocument, xmlDoc, nsManager);

                // Dictionary.Add throws if the same child path appears twice in ChildFilePaths.
                ChildFileDocuments.Add(ChildFilePaths[index], xmlDoc);
            }
        }

        /// <summary>
        /// Removes every returned element from the passed list, which is how the caller's loop
        /// advances.
        /// </summary>
        public List<XElement> ExtractFirstDocumentElements(ref List<XElement> fileElements)
        {
            if (fileElements.Count == 0)
            {
                return new List<XElement> { };
            }

            // Add main file element.
            var contents = new List<XElement>();
            var fileElement = fileElements.First();
            contents.Add(fileElement);
            fileElements.Remove(fileElement);

            // Check if it is sub-content and extract all the corresponding sub-child elements.
            if (fileElement.IsSubContent())
            {
                // A sub-content group must open with a start marker; otherwise the lone element,
                // already removed, is returned as its own group.
                if (fileElement.IsSubContentStart() == false)
                {
                    LogError("There is subcontent file found which is not starting as GARLETOR_SUBCONTENT_FILE_START");
                    return new List<XElement> { fileElement };
                }

                do
                {
                    // Looks at the next remaining element without removing it yet.
                    fileElement = fileElements.FirstOrDefault();
                    if (fileElement == null)
                    {
                        LogError("While extracting the file subcontents the end was reached before GARLETOR_SUBCONTENT_FILE_END was found.");
                        break;
                    }

                    // Any non subcontent files in between would be an error.
                    if (fileElement.IsSubContent() == false)
                    {
                        LogError("Subcontents mismatch. We encounter a non-subcontent file before GARLETOR_SUBCONTENT_FILE_END.");
                        break;
                    }

                    contents.Add(fileElement);
                    // Remove element from list so we won't be processing it when we return to the main loop.
                    fileElements.Remove(fileElement);
                }
                while (fileElement.IsSubContentEnd() == false);
            }

            return contents;
        }

        public void SaveChildFilesDocuments()
        {
            // Requires at least one built document.
            Validation.WithinRange(ChildFileDocuments.Count, 1, int.MaxValue, "ChildFileDocuments.Count");

            foreach (var pair in ChildFileDocuments)
            {
                try
                {
                    DocumentHelper.SaveDocument(pair.Key, pair.Value);
                }
                catch (System.IO.IOException ioException)
                {
                    LogError(ioException.Message);
                    var messageService = StudioPluginManager.Resolve<IMessageService>();
                    messageService.ShowError(ioException.Message);
                }
            }
        }
        #endregion

        #region Private Methods
        private void LogError(string errorMessage)
        {
            _logger.LogError(errorMessage);
        }
        #endregion

        /// <summary>
        /// Runs load, build and save in the required order for one merged file.
        /// </summary>
        public static void SaveChildFiles(string outputFile, string[] bilingualFilePaths, ILogger logger)
        {

            var persister = new MergedFileChildrenPersister(outputFile, bilingualFilePaths, logger);
            persister.Load();
            persister.CreateChildFilesDocuments(persister.DefaultNamespaceManager);
            persister.SaveChildFilesDocuments();
        }
    }
}
