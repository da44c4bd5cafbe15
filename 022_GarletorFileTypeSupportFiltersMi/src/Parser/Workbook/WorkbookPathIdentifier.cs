/*
 * Locates the workbook part of an extracted package from its top-level relationships. The
 * resulting path is stored twice: as a full path in ExcelParserContext and as a package-relative
 * path in the persistent conversion properties.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;

#region


#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    internal class WorkbookPathIdentifier
    {
        /// <summary>
        /// Invoked at each use rather than once in the constructor.
        /// </summary>
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly ExcelParserContext _excelParserContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public WorkbookPathIdentifier(Func<IPersistentFileConversionProperties> persistentPropertiesFactory, ExcelParserContext excelParserContext, RelationshipsFileProcessor relationshipsFileProcessor) => (_persistentPropertiesFactory, _excelParserContext, _relationshipsFileProcessor) = (persistentPropertiesFactory, excelParserContext, relationshipsFileProcessor);

        public virtual void LoadData(string extractedArchiveFilePath)
        {
            var fileRelationships = _relationshipsFileProcessor.ExtractTopLevelRelationships(extractedArchiveFilePath);

            // The first relationship whose type is one of the office-document relationship
            // namespaces is chosen. First throws InvalidOperationException when the package has
            // none.
            Relationship docRelationship = fileRelationships.OfTypes(OfficeOpenXmlSchemas.OfficeDocumentRelationshipNamespaces.ToArray()).First();
            _excelParserContext.WorkbookPath = docRelationship.FullTargetPath;
            // Leading slashes are stripped, so a target of "/xl/workbook.xml" is stored as
            // "xl/workbook.xml".
            _persistentPropertiesFactory().SetRelativeWorkbookPath(docRelationship.Target.TrimStart('/'));
        }
    }
}
