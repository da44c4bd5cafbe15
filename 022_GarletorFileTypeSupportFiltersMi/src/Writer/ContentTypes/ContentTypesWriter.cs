/*
 * Adds content type declarations for parts that exist in the target folder but not in the
 * extracted original, and saves the result to the target only when something was added.
 * AddedPartNames turns target file paths into package part names. Declare adds one Default entry
 * for the vml extension, or one Override for each other part. ContentTypeOf picks the Override's
 * type from the part's file name and folder. A part whose type cannot be told gets no entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ContentTypes
{
    /// <summary>
    /// Writes the content types of the package with those of the parts the writer added (a shared
    /// string table, comments, threaded comments, persons, legacy drawings) that the original
    /// did not declare; otherwise they are copied as they are. It runs after the part writers.
    /// </summary>
    internal class ContentTypesWriter : IArchivePartWriter
    {
        private const string ContentTypesFile = "[Content_Types].xml";
        private static readonly XNamespace ContentTypesNamespace = "http://schemas.openxmlformats.org/package/2006/content-types";

        private readonly ExcelWriterContext _excelWriterContext;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly IFileService _fileService;

        public ContentTypesWriter(ExcelWriterContext excelWriterContext, IXmlDocumentService xmlDocumentService, IFileService fileService)
        {
            _excelWriterContext = excelWriterContext;
            _xmlDocumentService = xmlDocumentService;
            _fileService = fileService;
        }

        public void Execute()
        {
            var writerInformation = _excelWriterContext.WriterInformation;
            var originalPath = Path.Combine(writerInformation.ExtractedArchivePath, ContentTypesFile);
            // When there is no original content types file, or the file has no root element, this
            // method writes nothing.
            if (!_fileService.FileExists(originalPath))
            {
                return;
            }

            var contentTypes = _xmlDocumentService.Load(originalPath, true);
            var root = contentTypes.Root;
            if (root == null)
            {
                return;
            }

            var changed = false;
            foreach (var partName in AddedPartNames(writerInformation))
            {
                // The |= operator still calls Declare for every part, so each part is declared
                // even after an earlier part has already set changed.
                changed |= Declare(root, partName);
            }

            // When no part needed a declaration, this method does not write the target file.
            if (changed)
            {
                _xmlDocumentService.Save(contentTypes, Path.Combine(writerInformation.TargetArchiveFolderPath, ContentTypesFile));
            }
        }

        /// <summary>
        /// The parts the target has and the original has not, as package part names ("/xl/…").
        /// </summary>
        private IEnumerable<string> AddedPartNames(WriterInformation writerInformation)
        {
            // Example: with target folder T, the file T\xl\comments2.xml gives xl\comments2.xml.
            // If the extracted archive has no file at that relative path, the part name becomes
            // /xl/comments2.xml.
            return _fileService.GetFiles(writerInformation.TargetArchiveFolderPath)
                .Select(path => path.Substring(writerInformation.TargetArchiveFolderPath.Length).TrimStart(Path.DirectorySeparatorChar, '/'))
                .Where(relativePath => !_fileService.FileExists(Path.Combine(writerInformation.ExtractedArchivePath, relativePath)))
                .Select(relativePath => "/" + relativePath.Replace(Path.DirectorySeparatorChar, '/'));
        }

        private static bool Declare(XElement root, string partName)
        {
            var extension = Path.GetExtension(partName).TrimStart('.');
            // One Default entry for the extension covers all VML parts. It is added at the front
            // of the root, and only when no Default for vml exists yet, so a second drawing adds
            // nothing and does not count as a change.
            if (string.Equals(extension, "vml", StringComparison.OrdinalIgnoreCase))
            {
                if (root.Elements().Any(element => element.Name.LocalName == "Default" &&
                                                   string.Equals((string)element.Attribute("Extension"), "vml", StringComparison.OrdinalIgnoreCase)))
                {
                    return false;
                }

                root.AddFirst(new XElement(ContentTypesNamespace + "Default", new XAttribute("Extension", "vml"),
                    new XAttribute("ContentType", ExcelContentTypesConstants.VmlExtensionContentType)));
                return true;
            }

            var contentType = ContentTypeOf(partName);
            // A part with no known type is left alone and does not count as a change. So is a part
            // whose PartName already has an entry, compared without regard to case.
            if (contentType == null || root.Elements().Any(element => string.Equals((string)element.Attribute("PartName"), partName, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            root.Add(new XElement(ContentTypesNamespace + "Override", new XAttribute("PartName", partName), new XAttribute("ContentType", contentType)));
            return true;
        }

        private static string ContentTypeOf(string partName)
        {
            var fileName = Path.GetFileName(partName);
            // The checks run in this order: the shared strings file name first, then a
            // threadedComments folder, then a persons folder, then a file name starting with
            // comment. For example, /xl/comments2.xml gets the comment type, while
            // /xl/media/image1.png gets null.
            if (string.Equals(fileName, ArchiveConstants.SharedStringsFile, StringComparison.OrdinalIgnoreCase))
            {
                return ExcelContentTypesConstants.SharedStringsTableContentType;
            }

            if (partName.IndexOf("/threadedComments/", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return ExcelContentTypesConstants.ThreadedCommentContentType;
            }

            if (partName.IndexOf("/persons/", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return ExcelContentTypesConstants.PersonContentType;
            }

            return fileName.StartsWith("comment", StringComparison.OrdinalIgnoreCase) ? ExcelContentTypesConstants.CommentContentType : null;
        }
    }
}
