/*
 * Writes the shared strings table part into the target archive folder from the items collected in
 * SharedStringsWriterContext. Execute takes the path from the context, or the default relative
 * path when the context holds none. It combines that path with the target folder from the writer
 * information, creates the folder if it is missing, and then writes the table. The table is
 * written only when at least one item was recorded. It consists of an XML declaration, an sst
 * start tag that declares the SpreadsheetML namespace, each item in index order, and the closing
 * sst tag, all through a UTF-8 writer that is disposed at the end.
 */
#region

using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
	internal class SharedStringsWriter : IArchivePartWriter
	{
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly IFileService _fileService;
		private readonly MarkupWriterContext _markupWriterContext;
		private readonly SharedStringsWriterContext _sharedStringsWriterContext;

		public SharedStringsWriter(MarkupWriterContext markupWriterContext, ExcelWriterContext excelWriterContext,
			SharedStringsWriterContext sharedStringsWriterContext, IFileService fileService)
		{
			_markupWriterContext = markupWriterContext;
			_excelWriterContext = excelWriterContext;
			_sharedStringsWriterContext = sharedStringsWriterContext;
			_fileService = fileService;
		}

		public void Execute()
		{
			var writerInformation = _excelWriterContext.WriterInformation;
			var targetArchiveFolderPath = writerInformation.TargetArchiveFolderPath;

			var sharedStringsTargetPath = _sharedStringsWriterContext.SharedStringsPath;
			if (string.IsNullOrEmpty(sharedStringsTargetPath))
			{
				// Use the default SST part if nothing else is specified.
				sharedStringsTargetPath = ArchivePaths.RelativeSharedStringsFilePath();
			}

			// If sharedStringsTargetPath is rooted, Path.Combine returns it as is and ignores the
			// target folder.
			var combinedPath = Path.Combine(targetArchiveFolderPath, sharedStringsTargetPath);

			// Make sure the target folder exists.
			var directoryInfo = _fileService.GetDirectoryInfo(targetArchiveFolderPath);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}

			// Write out the shared strings part.
			WriteNewSharedStringsTable(combinedPath);
		}

		private void WriteNewSharedStringsTable(string sharedStringsTargetPath)
		{
			// With zero items no file is created at all, although Execute has already created the
			// folder.
			if (_sharedStringsWriterContext.SharedStringsCount() == 0)
			{
				// If no items are found, don't bother generating the SST.
				return;
			}

			// The using block closes the writer even if writing an item throws.
			using (var textWriter = _fileService.Write(sharedStringsTargetPath, Encoding.UTF8))
			{
				var markupWriter =
					new MarkupWriter(textWriter, _markupWriterContext.SharedStringsXmlNamespaceMap);

				markupWriter.WriteStandardXmlDeclaration();

				// The start and end tags must bracket the items so the output has a single sst
				// root.
				WriteStartSst(markupWriter);

				WriteSharedStringItems(markupWriter);

				WriteEndSst(markupWriter);
			}
		}

		private static void WriteEndSst(MarkupWriter markupWriter)
		{
			var openXmlNamespace = markupWriter.GetSpreadsheetMLNamespace();
			markupWriter.WriteEndTag("sst", openXmlNamespace);
		}

		private static void WriteStartSst(MarkupWriter markupWriter)
		{
			var openXmlNamespace = markupWriter.GetSpreadsheetMLNamespace();
			// The xmlns declaration goes on this tag because sst is the document's root element.
			markupWriter.WriteStartTagWithXmlnsDeclaration("sst", openXmlNamespace);
		}

		private void WriteSharedStringItems(MarkupWriter markupWriter)
		{
			// In SpreadsheetML a cell's shared string value is a zero-based index into this
			// sequence, so items are written in ascending order from 0 to count-1.
			for (var i = 0; i < _sharedStringsWriterContext.SharedStringsCount(); i++)
			{
				_sharedStringsWriterContext.TryGetSharedString(i, out var currentSharedString);
				// The item is the string SharedStringItemBuilder produced in the paragraph unit
				// route.
				markupWriter.Write(currentSharedString);
			}
		}
	}
}
