/*
 * Writes relationship parts for every worksheet recorded in the shared WorksheetWriterContext. For
 * each recorded path, Execute builds a WorksheetRelsPathInfo from the archive folders in the
 * writer information. It then passes the path and that info to each part writer in turn.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    internal class WorksheetRelsWriter : IArchivePartWriter
	{
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly IEnumerable<IWorksheetRelsPartWriter> _worksheetRelsPartWriters;
        
		public WorksheetRelsWriter(ExcelWriterContext excelWriterContext,
                                   WorksheetWriterContext worksheetWriterContext,
                                   IEnumerable<IWorksheetRelsPartWriter> worksheetRelsPartWriters)
		{
			_excelWriterContext = excelWriterContext;
			_worksheetWriterContext = worksheetWriterContext;
            _worksheetRelsPartWriters = worksheetRelsPartWriters;
        }

		public void Execute()
		{
			var writerInformation = _excelWriterContext.WriterInformation;

			// The worksheet paths must be collected before Execute runs; if none are recorded,
			// nothing is written.
			foreach (var relativePath in _worksheetWriterContext.WorksheetRelativePaths)
			{
                var relPathInfo = new WorksheetRelsPathInfo(
                    writerInformation.ExtractedArchivePath,
                    writerInformation.TargetArchiveFolderPath,
                    relativePath);

                foreach (var relsWriter in _worksheetRelsPartWriters)
                {
                    // Each part writer is called for every worksheet, with no filtering on whether
                    // that worksheet has relationships of its kind.
                    relsWriter.WriteRelationships(relativePath, relPathInfo);
                }
			}
		}
    }
}
