/*
 * Reads the package's content types XML from the folder where the archive was extracted, stores
 * the parsed document in the shared content types context, and then reports progress for that
 * file.
 */
using System.IO;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class ContentTypesReaderService
    {
        private readonly SharedContext _sharedContext;
        private readonly ContentTypesContext _contentTypesContext;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly ProgressTracker _progressTracker;

        public ContentTypesReaderService(SharedContext sharedContext, ContentTypesContext contentTypesContext,
            IXmlDocumentService xmlDocumentService, ProgressTracker progressTracker)
        {
            _sharedContext = sharedContext;
            _contentTypesContext = contentTypesContext;
            _xmlDocumentService = xmlDocumentService;
            _progressTracker = progressTracker;
        }

        /// <summary>
        /// The archive must already be extracted so that ExtractedArchivePath points at its root
        /// folder.
        /// </summary>
        public virtual void ReadContentTypesFile()
        {
            string path = Path.Combine(_sharedContext.ExtractedArchivePath, "[Content_Types].xml");
            XDocument contentTypesXml = LoadXDocument(path);
            // Load runs before the context is updated and progress is reported, so a failing load
            // leaves the context unchanged and reports no progress.
            _contentTypesContext.SetContentTypesXml(contentTypesXml);
            _progressTracker.ReportProgressForCurrentFile(path);
        }

        private XDocument LoadXDocument(string filePath)
        {
            // The second argument to Load is passed as false.
            return _xmlDocumentService.Load(filePath, false);
        }
    }
}
