/*
 * Writes a Word footnotes or endnotes part by running a new DocumentWriter over the paragraph
 * units the context supplies, and checks whether such a part exists in the extracted archive. The
 * shared writer context is pointed at the notes path before the writer is initialised, and each
 * Process call comes after the current unit is selected.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.FootnoteAndEndnotes
{
	using System;
	using System.IO;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;
	using DocumentWriter = Writer.DocumentWriter;

	internal class FootnotesAndEndnotesWriterService
	{
		private readonly DocxWriterContext _docxWriterContext;
		private readonly Func<DocumentWriter> _documentWriterFactory;
		private readonly IFileService _fileService;

		public FootnotesAndEndnotesWriterService(DocxWriterContext docxWriterContext,
			Func<DocumentWriter> documentWriterFactory,
			IFileService fileService)
		{
			_docxWriterContext = docxWriterContext;
			_documentWriterFactory = documentWriterFactory;
			_fileService = fileService;
		}

		public bool FileExistsAt(string extractedArchivePath, string notesPath)
		{
			// notesPath is relative to the extracted archive root, and existence is read from the
			// file info that the file service returns.
			var notesFilePath = Path.Combine(extractedArchivePath, notesPath);

			return _fileService.GetFileInfo(notesFilePath).Exists;
		}

		public virtual void WriteFootnoteOrEndnoteFile(string extractedArchivePath, string targetFolderPath, IFootnoteAndEndnoteWriterContext context, string notesPath)
		{
			// A new writer is created for each notes part and disposed when the part is done, even
			// if processing throws.
			using (var writer = _documentWriterFactory.Invoke())
			{
				// Set before Initialize so that code reading the shared context sees the notes
				// part as the current file.
				_docxWriterContext.CurrentFilePath = notesPath;

				writer.Initialize(extractedArchivePath, targetFolderPath, notesPath);

				// Each unit is made current on the context before Process handles it.
				while (context.HasParagraphUnits())
				{
					context.SetCurrentParagraphUnit();
					writer.Process();
				}

				// One more Process after the last unit lets the writer handle whatever follows the
				// final paragraph unit in the part; with no unit left, none is current then.
				context.SetCurrentParagraphUnit();
				writer.Process();
			}
		}
	}
}
