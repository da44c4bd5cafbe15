/*
 * Adds comment-related Override entries to the package's [Content_Types].xml when the writer
 * contexts say they are needed. Execute reads the copy in the extracted archive folder, appends a
 * commentAuthors entry and one entry per listed slide, and saves the result under the same file
 * name in the target archive folder. Nothing is written if there is nothing to add or if the
 * extracted file does not exist. The writer contexts must already hold their flags and slide names
 * before Execute runs.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ContentTypes
{
    internal class ContentTypesWriter : IArchivePartWriter
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly IFileService _fileService;
        private readonly IXmlDocumentService _xmlDocumentService;

        private const string RelationshipContentTypeFileName = "[Content_Types].xml";

        public ContentTypesWriter(PowerPointWriterContext powerPointWriterContext, PresentationWriterContext presentationWriterContext, IFileService fileService, IXmlDocumentService xmlDocumentService)
        {
            _powerPointWriterContext = powerPointWriterContext;
            _presentationWriterContext = presentationWriterContext;
            _fileService = fileService;
            _xmlDocumentService = xmlDocumentService;
        }

        public void Execute()
        {          
            if (!ExistsContentToAdd())
            {
                return;
            }

            var writerInformation = _powerPointWriterContext.WriterInformation;
            // The source file is read from the extracted archive, but the edited copy is saved to
            // TargetArchiveFolderPath, so the extracted original is left unchanged.
            var extractedContentTypeRelationshipFilePath = Path.Combine(writerInformation.ExtractedArchivePath, RelationshipContentTypeFileName);
            // If the part is missing, the method returns without error and no content-types file
            // is written to the target folder.
            if (!_fileService.FileExists(extractedContentTypeRelationshipFilePath))
            {
                return;
            }

            var xmlDocument = _xmlDocumentService.Load(extractedContentTypeRelationshipFilePath, false);
            // Each Add method checks its own condition, so either kind of entry can be added
            // without the other.
            AddCommentAuthorsRelationship(xmlDocument);
            AddCommentsRelationship(xmlDocument);
            var targetIllustrationFilePath = Path.Combine(writerInformation.TargetArchiveFolderPath, RelationshipContentTypeFileName);
            WriteUpdatedContentTypesXml(targetIllustrationFilePath, xmlDocument);
        }

        /// <summary>
        /// This is the same pair of conditions the two Add methods test, so Execute can skip
        /// loading and saving the file when neither method would add anything.
        /// </summary>
        private bool ExistsContentToAdd()
        {
            return _presentationWriterContext.ShouldAddCommentAuthorsRelationship ||
                   _powerPointWriterContext.SlideNamesWithoutComments.Any();
        }

        private void AddCommentAuthorsRelationship(XDocument xmlDocument)
        {
            if (!_presentationWriterContext.ShouldAddCommentAuthorsRelationship)
            {
                return;
            }

            var typesRoot = xmlDocument.Root;
            // The element name takes the root's namespace so that the new Override elements sit in
            // the content-types default namespace; without a namespace, LINQ to XML would write
            // them with an empty xmlns declaration.
            var tagName = XName.Get("Override", typesRoot.Name.NamespaceName);
            var commentAuthorsRelationship = new XElement(tagName,
                new XAttribute("PartName", "/ppt/commentAuthors.xml"),
                new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.presentationml.commentAuthors+xml"));

            typesRoot.Add(commentAuthorsRelationship);
        }

        private void AddCommentsRelationship(XDocument xmlDocument)
        {
            if (!_powerPointWriterContext.SlideNamesWithoutComments.Any())
            {
                return;
            }

            var typesRoot = xmlDocument.Root;
            // One Override is appended for each entry, in list order, and a name that appears
            // twice produces two entries.
            foreach (var slideName in _powerPointWriterContext.SlideNamesWithoutComments)
            {
                var tagName = XName.Get("Override", typesRoot.Name.NamespaceName);

                // The flag picks the part-name pattern and content type. For example, slide name
                // "3" gives "/ppt/comments/modernComment_3.xml" when the flag is set and
                // "/ppt/comments/comment3.xml" when it is not.
                var commentRelationship = _presentationWriterContext.IsModernComentsFeatureEnabled ? GetModernCommentRelationship(tagName, slideName) : GetCommentRelationship(tagName, slideName);
                typesRoot.Add(commentRelationship);
            }
        }

        private XElement GetCommentRelationship(XName tagName, string slideName)
        {
            return new XElement(tagName,
                new XAttribute("PartName", $"/ppt/comments/comment{slideName}.xml"),
                new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.presentationml.comments+xml"));
        }

        private XElement GetModernCommentRelationship(XName tagName, string slideName)
        {
            var relationship = string.Format("/ppt/comments/modernComment_{0}.xml", slideName);
            return new XElement(tagName,
                new XAttribute("PartName", relationship),
                new XAttribute("ContentType", "application/vnd.ms-powerpoint.comments+xml"));
        }

        private void WriteUpdatedContentTypesXml(string targetIllustrationFilePath, XDocument xmlDocument)
        {
            _xmlDocumentService.Save(xmlDocument, targetIllustrationFilePath);
        }
    }
}
