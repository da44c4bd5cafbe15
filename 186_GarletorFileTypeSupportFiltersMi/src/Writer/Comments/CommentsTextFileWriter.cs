/*
 * Opens target comment part files inside the presentation archive and points the shared comments
 * context at each one. For a set of slide comment relationships, it first records the current file
 * path and relationship id on the context. It then writes each file through TargetFileWriter,
 * whose callback places the active markup writer on the same context. Code that reads the context
 * during that write therefore sees the file currently being produced.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentsTextFileWriter
	{
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly CommentsWriterContextBase _commentsWriterContext;
		private readonly TargetFileWriter _targetFileWriter;

		public CommentsTextFileWriter(PowerPointWriterContext powerPointWriterContext, CommentsWriterContextBase commentsWriterContext, TargetFileWriter targetFileWriter)
		{
			_powerPointWriterContext = powerPointWriterContext;
			_commentsWriterContext = commentsWriterContext;
			_targetFileWriter = targetFileWriter;
		}

		public void WriteFile(Dictionary<string, Relationship> commentRelationships, IDispatcherConfiguration writerDispatcherConfiguration)
		{
			string presentionFolder = _powerPointWriterContext.GetPresentationFolder();

			// Files are handled one after another. The context fields are overwritten on each
			// pass, so they only describe the file currently being written.
			foreach (KeyValuePair<string, Relationship> relationship in commentRelationships)
			{
				// These values are set before the write starts, so they are already current when
				// the target file writer runs. The key is the part path and the relationship
				// supplies the id.
				_commentsWriterContext.CurrentRelativeCommentFilePath = relationship.Key;
				_commentsWriterContext.CurrentSlideRelId = relationship.Value.Id;
				PrepareNewTargetFileWriter(presentionFolder, relationship.Key, writerDispatcherConfiguration);
			}
		}

		public void WriteFile(string relativeFilePath, IDispatcherConfiguration writerDispatcherConfiguration)
		{
			string presentationFolder = _powerPointWriterContext.GetPresentationFolder();
			PrepareNewTargetFileWriter(presentationFolder, relativeFilePath, writerDispatcherConfiguration);
		}

		private void PrepareNewTargetFileWriter(string presentationFolder, string relativeFilePath, IDispatcherConfiguration dispatcherConfiguration)
		{
			string filePathRelativeToArchive = DetermineFilePathRelativeToArchive(relativeFilePath, presentationFolder);

			// TargetFileWriter supplies the archive path. For example, archive path C:\x combined
			// with ppt\comments\comment1.xml gives C:\x\ppt\comments\comment1.xml.
			_targetFileWriter.WriteTargetFile(_powerPointWriterContext.WriterInformation, archivePath => Path.Combine(archivePath, filePathRelativeToArchive), dispatcherConfiguration,
				markupWriter =>
				{
					// Each new file replaces the markup writer left on the context by the previous
					// one.
					_commentsWriterContext.MarkupWriter = markupWriter;
				});
		}

		private static string DetermineFilePathRelativeToArchive(string relativeFilePath, string presentationFolder)
		{
			string filePathRelativeToArchive;
			// A rooted path is treated as relative to the archive root, and the presentation
			// folder is ignored. For example, "/ppt/comments/comment1.xml" becomes
			// "ppt/comments/comment1.xml". Trimming the separators keeps the later Path.Combine
			// with the archive path from discarding the archive path.
			if (Path.IsPathRooted(relativeFilePath))
			{
				filePathRelativeToArchive = relativeFilePath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			}
			else
			{
				// A relative path is resolved against the presentation folder. For example, folder
				// "ppt" and "comments/comment1.xml" give "ppt/comments/comment1.xml", joined with
				// the platform separator.
				filePathRelativeToArchive = Path.Combine(presentationFolder, relativeFilePath);
			}

			return filePathRelativeToArchive;
		}
	}
}
