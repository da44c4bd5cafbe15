/*
 * Writes each drawing text file back into the target archive. For each path it first records the
 * path on the shared DrawingTextWriterContext and advances to the next paragraph unit. It then
 * resolves the path inside the archive and lets TargetFileWriter run the dispatcher configuration
 * over the file. A callback stores the MarkupWriter in the context, so services that write through
 * that context emit into the current file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
	internal class DrawingTextFileWriter
	{
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly DrawingTextWriterContext _drawingTextWriterContext;
		private readonly TargetFileWriter _targetFileWriter;

		public DrawingTextFileWriter(
			PowerPointWriterContext powerPointWriterContext,
			DrawingTextWriterContext drawingTextWriterContext,
			TargetFileWriter targetFileWriter)
		{
			_powerPointWriterContext = powerPointWriterContext;
			_drawingTextWriterContext = drawingTextWriterContext;
			_targetFileWriter = targetFileWriter;
		}

		/// <summary>
		/// Same rule as in DrawingTextDirectionalitySetter: true only when the language types
		/// differ and one of them is Bidi.
		/// </summary>
		public bool ShouldChangeAlignmentAndDirectionality()
		{
			LanguageType sourceLanguageType = LanguageCulture.GetLanguageType(_powerPointWriterContext.SourceLanguage);
			LanguageType targetLanguageType = LanguageCulture.GetLanguageType(_powerPointWriterContext.TargetLanguage);

			return sourceLanguageType != targetLanguageType &&
			       (sourceLanguageType == LanguageType.Bidi || targetLanguageType == LanguageType.Bidi);
		}

		public void WriteFiles(
			IEnumerable<string> relativeFilePaths,
			IDispatcherConfiguration writerDispatcherConfiguration)
		{
			string presentationFolder = _powerPointWriterContext.GetPresentationFolder();

			foreach (string relativeFilePath in relativeFilePaths)
			{
				// Runs before WriteTargetFile, so the context already names the current file and
				// paragraph unit when dispatching starts.
				SetupWriterContext(relativeFilePath);
				string filePathRelativeToArchive =
					DetermineFilePathRelativeToArchive(relativeFilePath, presentationFolder);

				_targetFileWriter.WriteTargetFile(
					_powerPointWriterContext.WriterInformation,
					archivePath => Path.Combine(archivePath, filePathRelativeToArchive),
					writerDispatcherConfiguration,
					(MarkupWriter markupWriter) =>
					{
						_drawingTextWriterContext.MarkupWriter = markupWriter;
					});
			}
		}

		/// <summary>
		/// Example: rooted "/ppt/diagrams/drawing1.xml" has its leading separator trimmed to
		/// "ppt/diagrams/drawing1.xml". A relative "drawing1.xml" with presentation folder "ppt" is
		/// combined into "ppt" followed by a separator and "drawing1.xml". Path.Combine does not
		/// resolve ".." segments.
		/// </summary>
		private static string DetermineFilePathRelativeToArchive(string relativeFilePath, string presentationFolder)
		{
			string filePathRelativeToArchive;
			if (Path.IsPathRooted(relativeFilePath))
			{
				filePathRelativeToArchive = relativeFilePath.TrimStart(
					Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			}
			else
			{
				filePathRelativeToArchive = Path.Combine(presentationFolder, relativeFilePath);
			}

			return filePathRelativeToArchive;
		}

		private void SetupWriterContext(string relativeFilePath)
		{
			_drawingTextWriterContext.CurrentRelativeDrawingFilePath = relativeFilePath;
			_drawingTextWriterContext.MoveToNextDrawingTextParagraphUnit();
		}
	}
}
