/*
 * Reads the Override entries of an extracted package's [Content_Types].xml and passes each part's
 * path and content type to every handler in Handlers. Derived classes register handlers and then
 * call LoadData with the extracted folder; a handler added after that call misses the pass.
 * Progress for the content types file is reported once, after all entries are handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive
{
    internal class ArchivePartPathsIdentifier
    {
        private readonly IXmlDocumentService xmlDocumentService;

        private readonly ProgressTracker progressTracker;

        /// <summary>
        /// Set by LoadData before any handler runs, so handlers can build full paths from it.
        /// </summary>
        protected string BaseArchivePath;

        protected readonly IList<Action<string, string>> Handlers = new List<Action<string, string>>();

        protected ArchivePartPathsIdentifier(IXmlDocumentService xmlDocumentService, ProgressTracker progressTracker)
        {
            this.xmlDocumentService = xmlDocumentService;
            this.progressTracker = progressTracker;
        }

        public void LoadData(string baseArchivePath)
        {
            BaseArchivePath = baseArchivePath;
            ProcessTypes(delegate (XElement type)
            {
                XAttribute contentTypeAttribute = type.Attribute(XName.Get("ContentType"));
                XAttribute partNameAttribute = type.Attribute(XName.Get("PartName"));
                if (contentTypeAttribute != null && partNameAttribute != null)
                {
                    // A PartName such as /word/document.xml becomes word/document.xml, still with
                    // forward slashes.
                    string filePath = partNameAttribute.Value.TrimStart(new char[1]
                    {
                        '/'
                    });
                    foreach (Action<string, string> handler in Handlers)
                    {
                        handler(filePath, contentTypeAttribute.Value);
                    }
                }
            }, baseArchivePath);
        }

        private void ProcessTypes(Action<XElement> matchToContextValue, string baseArchivePath)
        {
            string contentTypesPath = Path.Combine(baseArchivePath, "[Content_Types].xml");
            XDocument xDocument = xmlDocumentService.Load(contentTypesPath, false);
            // Only Override elements in the content types namespace are read; Default entries and
            // entries lacking ContentType or PartName are skipped.
            List<XElement> overrideElements = xDocument.Root.Descendants(XName.Get("Override", "http://schemas.openxmlformats.org/package/2006/content-types")).ToList();
            overrideElements.ForEach(matchToContextValue);
            progressTracker.ReportProgressForCurrentFile(contentTypesPath);
        }
    }
}
