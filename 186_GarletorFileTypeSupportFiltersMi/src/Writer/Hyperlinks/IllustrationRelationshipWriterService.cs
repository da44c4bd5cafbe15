/*
 * Copies a drawing part's relationship file from the extracted source archive to the target
 * archive and rewrites it along the way. Relationships whose ids match a registered hyperlink for
 * that part take the hyperlink's URI as Target. A slide listed among those without comments gets a
 * new comments relationship. Source and target paths share the presentation folder and the
 * relative path, and differ only in the archive root. Nothing is written when there are neither
 * hyperlinks nor slides without comments, or when the source part has no relationship file.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks
{
    internal class IllustrationRelationshipWriterService
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly IFileService _fileService;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly HyperlinksContext _hyperlinksContext;
        private readonly PresentationWriterContext _presentationWriterContext;

        public IllustrationRelationshipWriterService
        (
            PowerPointWriterContext powerPointWriterContext, IFileService fileService,
            IXmlDocumentService xmlDocumentService, HyperlinksContext hyperlinksContext,
            PresentationWriterContext presentationWriterContext
        )
        {
            _powerPointWriterContext = powerPointWriterContext;
            _fileService = fileService;
            _xmlDocumentService = xmlDocumentService;
            _hyperlinksContext = hyperlinksContext;
            _presentationWriterContext = presentationWriterContext;
        }

        public void WriteTargetRelationshipFile(string illustrationFileRelativePath)
        {
            // With no hyperlinks and no slides without comments, neither update below could change
            // anything, so the method returns without writing a file.
            if (_hyperlinksContext.Hyperlinks.Count == 0 && !_powerPointWriterContext.SlideNamesWithoutComments.Any())
            {
                return;
            }

            var writerInformation = _powerPointWriterContext.WriterInformation;
            var presentationFolder = _powerPointWriterContext.GetPresentationFolder();
            // For example, with presentation folder ppt and relative path slides/slide2.xml, the
            // source part is ppt/slides/slide2.xml under the extracted archive root.
            var sourceIllustrationFilePath = Path.Combine(writerInformation.ExtractedArchivePath, presentationFolder, illustrationFileRelativePath);
            var sourceIllustrationRelName = RelationshipsUtils.DetermineRelationshipFilePath(sourceIllustrationFilePath);

            // A part without a relationship file is left alone, and no target file is created even
            // if hyperlinks or comments would apply.
            if (!_fileService.FileExists(sourceIllustrationRelName))
            {
                return;
            }

            var xmlDocument = _xmlDocumentService.Load(sourceIllustrationRelName, preserveWhitespace: false);
            var xmlRoot = xmlDocument.Root;
          
            // Hyperlink targets are updated before the comment relationship is appended, so the
            // new element never passes through the hyperlink step.
            UpdateTargetAttributeForHyperlinks(xmlRoot, illustrationFileRelativePath);
            AddCommentRelationship(xmlRoot, illustrationFileRelativePath);

            // The target path mirrors the source path under the target archive folder, and its
            // relationship file name is derived the same way.
            var targetIllustrationFilePath = Path.Combine(writerInformation.TargetArchiveFolderPath, presentationFolder, illustrationFileRelativePath);
            WriteUpdatedRelationshipsXml(targetIllustrationFilePath, xmlDocument);
        }

        private void UpdateTargetAttributeForHyperlinks(XElement xmlRoot, string illustrationFileName)
        {
            // Hyperlinks can be empty here when only slides without comments let the call through.
            if (_hyperlinksContext.Hyperlinks.Count == 0)
            {
                return;
            }
            
            // Finds Relationship elements in the package relationships namespace at any depth;
            // elements without an Id attribute are skipped.
            var relationshipNodes = xmlRoot.Descendants(NodeName("Relationship"));
            foreach (var relationshipNode in relationshipNodes)
            {
                var idAttribute = relationshipNode.Attribute(AttributeName("Id"));
                if (idAttribute == null)
                {
                    continue;
                }

                var relId = idAttribute.Value;
                // The lookup uses both the part's relative path and the id, so equal ids in
                // different parts stay separate. A relationship without a hyperlink, or whose
                // hyperlink has no Uri, keeps its Target.
                var hyperlink = _hyperlinksContext.GetHyperlink(illustrationFileName, relId);
                if (hyperlink?.Uri == null)
                {
                    continue;
                }

                UpdateRelationshipFromHyperlink(hyperlink, relationshipNode);
            }
        }

        private void AddCommentRelationship(XElement xmlRoot, string illustrationFileName)
        {
            // The slide name is the file name without its extension, so slides/slide2.xml gives
            // slide2. That name must be listed in SlideNamesWithoutComments for a relationship to
            // be added.
            var illustrationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(illustrationFileName);
            if (string.IsNullOrEmpty(illustrationFileNameWithoutExtension))
            {
                return;
            }

            if (!_powerPointWriterContext.SlideNamesWithoutComments.Contains(illustrationFileNameWithoutExtension))
            {
                return;
            }
            
            // The new element takes the root's own namespace so that it matches the existing
            // Relationship elements.
            var tagName = XName.Get("Relationship", xmlRoot.Name.NamespaceName);
            // The modern comments flag chooses the relationship type and target file name. Both
            // kinds use the Id comment plus the slide name, for example commentslide2.
            var xmlElement = _presentationWriterContext.IsModernComentsFeatureEnabled
                ? GetModernCommentRelationshipElement(tagName, illustrationFileNameWithoutExtension)
                : GetCommentRelationshipElement(tagName, illustrationFileNameWithoutExtension);
            xmlRoot.Add(xmlElement);
        }

        private XElement GetCommentRelationshipElement(XName tagName, string slideName)
        {
            // The target is relative to the part's folder, for example
            // ../comments/commentslide2.xml.
            return new XElement(tagName,
                new XAttribute("Id", string.Format("comment{0}", slideName)),
                new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments"),
                new XAttribute("Target", string.Format("../comments/comment{0}.xml", slideName)));
        }

        private XElement GetModernCommentRelationshipElement(XName tagName, string slideName)
        {
            // For slide2 the target becomes ../comments/modernComment_slide2.xml.
            return new XElement(tagName,
                new XAttribute("Id", string.Format("comment{0}", slideName)),
                new XAttribute("Type", "http://schemas.microsoft.com/office/2018/10/relationships/comments"),
                new XAttribute("Target", string.Format("../comments/modernComment_{0}.xml", slideName)));
        }

        private static void UpdateRelationshipFromHyperlink(IllustrationHyperlink hyperlink, XElement relationshipNode)
        {
            // SetAttributeValue replaces Target, or adds it if it is missing, and the Uri object
            // is stored through its string form.
            relationshipNode.SetAttributeValue(AttributeName("Target"), hyperlink.Uri);
        }

        private void WriteUpdatedRelationshipsXml(string targetIllustrationFilePath, XDocument xmlDocument)
        {
            // The relationship file path is derived from the target part path in the same way as
            // the source one was.
            var targetIllustrationRelName = RelationshipsUtils.DetermineRelationshipFilePath(targetIllustrationFilePath);
            _xmlDocumentService.Save(xmlDocument, targetIllustrationRelName);
        }

        private static XName NodeName(string localName)
        {
            // Element names must carry the package relationships namespace; otherwise Descendants
            // finds no Relationship elements.
            return XName.Get(localName, "http://schemas.openxmlformats.org/package/2006/relationships");
        }

        private static XName AttributeName(string name)
        {
            // Attribute names have no namespace, because Id and Target are unqualified attributes
            // in relationship files.
            return XName.Get(name);
        }
    }
}
