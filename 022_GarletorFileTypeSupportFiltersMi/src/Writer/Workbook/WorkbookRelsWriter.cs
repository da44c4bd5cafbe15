/*
 * Adds a shared string table relationship to the workbook part's relationships and saves the
 * result into the target package folder. It loads the original .rels file next to the workbook,
 * appends a Relationship element with a fresh rId and the shared strings type, and saves the
 * document at the same relative path under the target folder. It acts only when four things hold:
 * the workbook path is known, the original .rels file exists, a shared strings part is already in
 * the target's workbook folder, and the original has no relationship of that type. In every other
 * case it returns without writing anything.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    /// <summary>
    /// Writes the relationships of the workbook part with one to the shared string table when the
    /// target has one the original did not (cells of numbers translated into text in a workbook
    /// without shared strings); otherwise they are copied as they are.
    /// </summary>
    internal class WorkbookRelsWriter : IArchivePartWriter
    {
        /// <summary>
        /// The new Relationship is created in this namespace so that it matches the package
        /// relationships root it is appended to.
        /// </summary>
        private static readonly XNamespace RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly IFileService _fileService;

        public WorkbookRelsWriter(Func<IPersistentFileConversionProperties> persistentPropertiesFactory, ExcelWriterContext excelWriterContext,
            IXmlDocumentService xmlDocumentService, IFileService fileService)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _excelWriterContext = excelWriterContext;
            _xmlDocumentService = xmlDocumentService;
            _fileService = fileService;
        }

        public void Execute()
        {
            var relativeWorkbookPath = _persistentPropertiesFactory().GetRelativeWorkbookPath();
            if (string.IsNullOrEmpty(relativeWorkbookPath))
            {
                return;
            }

            var writerInformation = _excelWriterContext.WriterInformation;
            var workbookFolder = Path.GetDirectoryName(relativeWorkbookPath) ?? string.Empty;
            // For "xl/workbook.xml" the relationships file is "xl/_rels/workbook.xml.rels", using
            // the platform's separator.
            var relsRelativePath = Path.Combine(workbookFolder, "_rels", Path.GetFileName(relativeWorkbookPath) + ".rels");
            var originalRelsPath = Path.Combine(writerInformation.ExtractedArchivePath, relsRelativePath);
            // The shared strings part is looked for in the target, beside the workbook, so it must
            // already be written there before Execute runs for any relationship to be added.
            var sharedStringsTargetPath = Path.Combine(writerInformation.TargetArchiveFolderPath, workbookFolder, ArchiveConstants.SharedStringsFile);
            if (!_fileService.FileExists(originalRelsPath) || !_fileService.FileExists(sharedStringsTargetPath))
            {
                return;
            }

            var relationships = _xmlDocumentService.Load(originalRelsPath, true);
            var root = relationships.Root;
            if (root == null || root.Elements().Any(element => (string)element.Attribute("Type") == ArchiveConstants.SharedStringsTypeValue))
            {
                return;
            }

            // The target is the bare file name, which resolves against the workbook's folder,
            // where the part was found above.
            root.Add(new XElement(RelationshipsNamespace + "Relationship",
                new XAttribute("Id", NewRelationshipId(root)),
                new XAttribute("Type", ArchiveConstants.SharedStringsTypeValue),
                new XAttribute("Target", ArchiveConstants.SharedStringsFile)));

            var targetRelsPath = Path.Combine(writerInformation.TargetArchiveFolderPath, relsRelativePath);
            // The target folder may not have a _rels folder beside the workbook yet.
            Directory.CreateDirectory(Path.GetDirectoryName(targetRelsPath));
            _xmlDocumentService.Save(relationships, targetRelsPath);
        }

        /// <summary>
        /// Starts one past the number of existing relationships and counts up past any id already
        /// in use. With rId1, rId2 and rId4 present it tries rId4, finds it taken and returns rId5.
        /// </summary>
        private static string NewRelationshipId(XElement root)
        {
            var ids = root.Elements().Select(element => (string)element.Attribute("Id")).ToList();
            var number = ids.Count + 1;
            while (ids.Contains("rId" + number))
            {
                number++;
            }

            return "rId" + number;
        }
    }
}
