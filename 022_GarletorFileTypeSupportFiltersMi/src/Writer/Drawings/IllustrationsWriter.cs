/*
 * Writes each illustration file that a subclass lists into the target archive. Before each write
 * it points the shared DrawingWriterContext at the file by setting its current file name and
 * moving to the next drawing text paragraph unit. TargetFileWriter then produces the file, and its
 * callback stores the markup writer in that context. Routes that handle the file's markup write
 * through that stored writer.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal abstract class IllustrationsWriter : IArchivePartWriter
	{
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly IDispatcherConfiguration _dispatcherConfiguration;
		private readonly TargetFileWriter _targetFileWriter;

		/// <summary>
		/// Protected so subclasses can use the same shared drawing context that the routes read and
		/// write.
		/// </summary>
		protected readonly DrawingWriterContext drawingWriterContext;

		protected IllustrationsWriter(
			ExcelWriterContext excelWriterContext,
			DrawingWriterContext drawingWriterContext,
			IDispatcherConfiguration dispatcherConfiguration,
			TargetFileWriter targetFileWriter)
		{
			_excelWriterContext = excelWriterContext;
			this.drawingWriterContext = drawingWriterContext;
			_dispatcherConfiguration = dispatcherConfiguration;
			_targetFileWriter = targetFileWriter;
		}

		public void Execute()
		{
			foreach (var relativeFilePath in GetRelativeIllustrationFilePaths())
			{
				// Must run before WriteTargetFile so the context already refers to this file while
				// its markup is being written.
				SetupWriterContext(relativeFilePath);

				_targetFileWriter.WriteTargetFile(
					_excelWriterContext.WriterInformation,
					archivePath => Path.Combine(archivePath, relativeFilePath),
					_dispatcherConfiguration,
					markupWriter =>
					{
						// Routes write through drawingWriterContext.MarkupWriter, so it is set to
						// the writer of the file now being produced.
						drawingWriterContext.MarkupWriter = markupWriter;
					});
			}
		}

		protected abstract IEnumerable<string> GetRelativeIllustrationFilePaths();

		private void SetupWriterContext(string relativeFilePath)
		{
			string fileName = Path.GetFileName(relativeFilePath);
			drawingWriterContext.CurrentIllustrationFileName = fileName;
			drawingWriterContext.MoveToNextDrawingTextParagraphUnit();
		}
	}
}
