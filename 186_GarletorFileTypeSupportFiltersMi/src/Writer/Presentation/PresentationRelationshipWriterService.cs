/*
 * Copies the presentation part's relationships file from the extracted source package to the
 * target folder when the context asks for a comment authors relationship. The source file is
 * loaded and checked for a relationship of the comment authors type. If it has none, one is added
 * with a fresh rId. The file is then saved at the same relative path under the target archive
 * folder.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    /// <summary>
    /// Writes the relationship part of the presentation part to the target package, adding the
    /// relationship to the comment authors part when one was created for comments added during
    /// translation.
    /// </summary>
    internal class PresentationRelationshipWriterService
    {
        private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";
        private const string CommentAuthorsRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/commentAuthors";
        /// <summary>
        /// The target is relative to the presentation part's folder, so the comment authors part is
        /// placed next to the presentation part.
        /// </summary>
        private const string CommentAuthorsFileName = "commentAuthors.xml";

        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly IFileService _fileService;
        private readonly IXmlDocumentService _xmlDocumentService;

        public PresentationRelationshipWriterService(PresentationWriterContext presentationWriterContext, PowerPointWriterContext powerPointWriterContext,
            IFileService fileService, IXmlDocumentService xmlDocumentService)
        {
            _presentationWriterContext = presentationWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _fileService = fileService;
            _xmlDocumentService = xmlDocumentService;
        }

        public void WriteTargetRelationshipFile(string presentationRelativePath)
        {
            // Nothing to add means no part is written: the target keeps the copy of the original.
            if (!_presentationWriterContext.ShouldAddCommentAuthorsRelationship || string.IsNullOrEmpty(presentationRelativePath))
            {
                return;
            }

            var writerInformation = _powerPointWriterContext.WriterInformation;
            // The relationships file path is derived from the part's path inside the extracted
            // source archive. With no source file there is nothing to add to, and nothing is
            // written.
            var sourceRelationshipsFilePath = RelationshipsUtils.DetermineRelationshipFilePath(Path.Combine(writerInformation.ExtractedArchivePath, presentationRelativePath));
            if (!_fileService.FileExists(sourceRelationshipsFilePath))
            {
                return;
            }

            var xmlDocument = _xmlDocumentService.Load(sourceRelationshipsFilePath, preserveWhitespace: false);
            var xmlRoot = xmlDocument.Root;
            var relationshipName = XName.Get("Relationship", RelationshipsNamespace);
            var relationships = xmlRoot.Elements(relationshipName).ToList();
            // An existing comment authors relationship is kept as it is, so no duplicate is added;
            // the file is still saved to the target.
            if (relationships.All(relationship => (string)relationship.Attribute("Type") != CommentAuthorsRelationshipType))
            {
                xmlRoot.Add(new XElement(relationshipName,
                    new XAttribute("Id", NewRelationshipId(relationships)),
                    new XAttribute("Type", CommentAuthorsRelationshipType),
                    new XAttribute("Target", CommentAuthorsFileName)));
            }

            var targetRelationshipsFilePath = RelationshipsUtils.DetermineRelationshipFilePath(Path.Combine(writerInformation.TargetArchiveFolderPath, presentationRelativePath));
            // Creates the target file's folder, and does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(targetRelationshipsFilePath));
            _xmlDocumentService.Save(xmlDocument, targetRelationshipsFilePath);
        }

        /// <summary>
        /// "rId" and one more than the highest number of the ids "rId" plus a number.
        /// </summary>
        private static string NewRelationshipId(System.Collections.Generic.IEnumerable<XElement> relationships)
        {
            // Ids that are not rId followed by an integer count as 0, and an empty list gives 0.
            // Example: rId1, rId7 and rIdX give a highest number of 7, so the new id is rId8.
            var highestId = relationships
                .Select(relationship => (string)relationship.Attribute("Id") ?? string.Empty)
                .Select(id => id.StartsWith("rId") && int.TryParse(id.Substring(3), out var number) ? number : 0)
                .DefaultIfEmpty(0)
                .Max();
            return "rId" + (highestId + 1);
        }
    }
}
