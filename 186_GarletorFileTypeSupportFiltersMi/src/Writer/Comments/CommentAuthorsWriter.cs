/*
 * Produces the comment authors part in the extracted presentation when comments are to be written
 * back. Three conditions must hold: the setting is on, at least one studio or file-level comment
 * exists, and at least one slide relationship exists. If the presentation already names an authors
 * part, CommentsTextFileWriter runs the author routes over it, which adopt or append the
 * StudioAuthor. Otherwise a new commentAuthors.xml holds only the StudioAuthor as author 1, and
 * the presentation context is flagged to add a relationship to it. Either path fixes the
 * StudioAuthor Id that CommentBuilder puts in each new comment's authorId.
 */
using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentAuthorsWriter: IArchivePartWriter
	{
		private readonly CommentsWriterContext _commentsWriterContext;
		private readonly CommentsTextFileWriter _commentsTextFileWriter;
		private readonly CommentAuthorsDispatcherConfiguration _commentAuthorsDispatcherConfiguration;
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly PresentationWriterContext _presentationWriterContext;
		private readonly IFileService _fileService;

		public CommentAuthorsWriter(
			CommentsWriterContext commentsWriterContext,
			CommentsTextFileWriter commentsTextFileWriter,
			CommentAuthorsDispatcherConfiguration commentAuthorsDispatcherConfiguration,
			PowerPointWriterContext powerPointWriterContext,
			PresentationWriterContext presentationWriterContext,
			IFileService fileService)
		{
			_commentsWriterContext = commentsWriterContext;
			_commentsTextFileWriter = commentsTextFileWriter;
			_commentAuthorsDispatcherConfiguration = commentAuthorsDispatcherConfiguration;
			_powerPointWriterContext = powerPointWriterContext;
			_presentationWriterContext = presentationWriterContext;
			_fileService = fileService;
		}
		
		public void Execute()
		{
			// When any of the three conditions fails, nothing is written, not even an empty list.
			if (ShouldSkipCommentAuthorsWrite())
				return;

			// A non-empty path means the presentation already has an authors part. That part is
			// passed through the author routes rather than replaced by a fresh file.
			if (!String.IsNullOrEmpty(_presentationWriterContext.RelativeAuthorsPath))
			{
				AddExistingAuthorFileToTarget();
				return;
			}
			
			CreateCommentAuthorsFileToTarget();
		}

		private bool ShouldSkipCommentAuthorsWrite()
		{
			var settings = _powerPointWriterContext.Settings;

			if (ShouldWriteStudioCommentsToTarget(settings) == false)
				return true;
			
			if (CommentsDontExist())
				return true;
			
			if (PresentationSlidesDontExist())
				return true;
			
			return false;
		}
		
		private static bool ShouldWriteStudioCommentsToTarget(Settings.PowerPointSettings settings)
		{
			return settings.CommonSettings.WriteStudioCommentsToTarget;
		}
		
		private bool CommentsDontExist()
		{
			if (_commentsWriterContext.ExistStudioComments() || 
			    _commentsWriterContext.ExistFileLevelComments())
			{
				return false;
			}
			
			return true;
		}
		
		private bool PresentationSlidesDontExist()
		{
			// Without any slide relationship there is no slide that a comment could be attached
			// to.
			if (_powerPointWriterContext.SlideRelationships.Count == 0)
			{
				return true;
			}
			
			return false;
		}

		private void AddExistingAuthorFileToTarget()
		{
			var targetAuthorsFilePath = _presentationWriterContext.RelativeAuthorsPath;
			
			// CommentsTextFileWriter processes this part with the routes registered by
			// CommentAuthorsDispatcherConfiguration.
			_commentsTextFileWriter.WriteFile(targetAuthorsFilePath, _commentAuthorsDispatcherConfiguration);
		}

		private void CreateCommentAuthorsFileToTarget()
		{
			var targetFilePath = GenerateCommentAuthorsFilePath();

			CreateCommentAuthorsFile(targetFilePath);
		}

		private string GenerateCommentAuthorsFilePath()
		{
			var targetArchiveFolderPath = _powerPointWriterContext.WriterInformation.ExtractedArchivePath;
			var presentationFolder = _powerPointWriterContext.GetPresentationFolder();
			// The target is the extracted archive root plus the presentation folder plus
			// commentAuthors.xml. The containing folder is created if it is missing.
			var relativeTargetPath = Path.Combine(presentationFolder, "commentAuthors.xml");

			return BuildTargetFilePath(targetArchiveFolderPath, relativeTargetPath);
		}

		private void CreateCommentAuthorsFile(string targetFilePath)
		{
			using (var targetWriter = _fileService.Write(targetFilePath, Encoding.UTF8))
			{
				var newTargetMarkupWriter = new MarkupWriter(targetWriter);
				
				// Signals through the shared presentation context that a relationship to this new
				// part is needed.
				_presentationWriterContext.ShouldAddCommentAuthorsRelationship = true;
				
				newTargetMarkupWriter.WriteStandardXmlDeclaration();
				// The root element declares the a, r and p namespaces. The author element written
				// next uses the p prefix.
				newTargetMarkupWriter.Write("<p:cmAuthorLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\">");

				WriteCommentAuthorEntity(newTargetMarkupWriter);
				
				newTargetMarkupWriter.Write("</p:cmAuthorLst>");
			}
		}

		private void WriteCommentAuthorEntity(MarkupWriter markupWriter)
		{
			var authorEntity = CreateCommentAuthorEntity();
			markupWriter.Write(authorEntity);
		}
		
		private string CreateCommentAuthorEntity()
		{
			var author = _commentsWriterContext.StudioAuthor;
			
			// With no existing list, the StudioAuthor is the only author, so it takes Id 1 and
			// colour index 0. The shared StudioAuthor object itself is changed, so comments built
			// later carry authorId 1.
			author.Id = 1;
			// lastIdx counts all studio and file-level comments, for example 3 + 2 gives 5.
			author.NewLastIndex = _commentsWriterContext.StudioComments.Count +
			                      _commentsWriterContext.FileLevelComments.Count;
			author.ColourIndex = 0;
			
			return string.Format(
				"<p:cmAuthor id=\"{0}\" " +
				"name=\"{1}\" " +
				"initials=\"{2}\" " +
				"lastIdx=\"{3}\" " +
				"clrIdx=\"{4}\">" +
				"<p:extLst>" +
				"<p:ext uri=\"{{19B8F6BF-5375-455C-9EA6-DF929625EA0E}}\">" +
				"<p15:presenceInfo xmlns:p15=\"http://schemas.microsoft.com/office/powerpoint/2012/main\" userId=\"{1}\" providerId=\"None\"/>" +
				"</p:ext>" +
				"</p:extLst>" +
				"</p:cmAuthor>", 
				author.Id, author.Name.Replace("\"", "&quot;"), author.Initials.Replace("\"", "&quot;"), author.NewLastIndex, author.ColourIndex);
		}
		
		private string BuildTargetFilePath(string targetArchiveFolderPath, string relativePath)
		{
			var targetFilePath = Path.Combine(targetArchiveFolderPath, relativePath);
			
			EnsureTargetFolderExists(targetFilePath);

			return targetFilePath;
		}
		
		private void EnsureTargetFolderExists(string targetPath)
		{
			// The file path is wrapped as a directory, so its Parent is the folder that must exist
			// before the file is opened for writing.
			var directoryInfo = _fileService.GetDirectoryInfo(targetPath);
			
			var parentDirectoryPath = directoryInfo.Parent;
			if (!parentDirectoryPath.Exists)
			{
				parentDirectoryPath.Create();
			}
		}
	}
}
