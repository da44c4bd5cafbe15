using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer
{
    /// <summary>
    /// Writes a part of the workbook given by its path relative to the workbook's folder (as the
    /// parser records the paths of tables and pivot tables): the writer routes of the
    /// configuration write the original part, with what they change, to the same place in the
    /// target.
    /// </summary>
    internal class ExcelTargetFileWriter
    {
        private readonly TargetFileWriter _targetFileWriter;

        public ExcelTargetFileWriter(TargetFileWriter targetFileWriter)
        {
            _targetFileWriter = targetFileWriter;
        }

        public void WriteTargetFileRelativeToWorkbook(WriterInformation writerInformation, string relativePath,
            IDispatcherConfiguration writerDispatcherConfiguration, Action<MarkupWriter> setMarkupWriter)
        {
            _targetFileWriter.WriteTargetFile(writerInformation,
                folder => Path.GetFullPath(Path.Combine(folder, ArchiveConstants.WorkbookDirectory, relativePath)),
                writerDispatcherConfiguration, setMarkupWriter);
        }
    }
}
