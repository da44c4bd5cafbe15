/*
 * Writes a presentation's classic comment parts after translation, and stops at once when modern
 * comments are on. Existing comment parts are rewritten through CommentsTextFileWriter. Comments
 * still held in the comments context then go, one part per slide, into new parts written as XML
 * straight into the unpacked package. A slide is found through the slide ids of the presentation
 * context and the slide relationships recorded while paths were loaded, and its name is recorded
 * so that the slide can be linked to the new part later. Comments are removed from the context as
 * they are written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
    /// <summary>
    /// Writes the comment parts of a presentation with classic comments: the translated comment
    /// parts, and, when comments added during translation are to be written, a comment part of
    /// their own for each slide that had none, the file-level comments going onto the first
    /// slide. It does nothing when the presentation uses modern comments.
    /// </summary>
    internal class CommentsWriter : IArchivePartWriter
    {
        /// <summary>
        /// The root declares the a, r and p namespaces so that the entries written inside it may
        /// use those prefixes.
        /// </summary>
        private const string CommentListStartTag = "<p:cmLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\">";
        private const string CommentListEndTag = "</p:cmLst>";

        private readonly CommentsDispatcherConfiguration _commentsDispatcherConfiguration;
        private readonly StudioCommentsDispatcherConfiguration _studioCommentsDispatcherConfiguration;
        private readonly CommentsWriterContext _commentsWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly CommentsTextFileWriter _textFileWriter;
        private readonly IFileService _fileService;
        private readonly CommentBuilder _commentBuilder;
        /// <summary>
        /// Set once a new part for the first slide is written, so file-level comments don't get a
        /// second part; nothing in this class clears it.
        /// </summary>
        private bool _firstSlideCommentsWritten;

        public CommentsWriter(CommentsDispatcherConfiguration commentsDispatcherConfiguration,
            StudioCommentsDispatcherConfiguration studioCommentsDispatcherConfiguration,
            CommentsWriterContext commentsWriterContext,
            PowerPointWriterContext powerPointWriterContext,
            PresentationWriterContext presentationWriterContext,
            CommentsTextFileWriter textFileWriter,
            IFileService fileService,
            CommentBuilder commentBuilder)
        {
            _commentsDispatcherConfiguration = commentsDispatcherConfiguration;
            _studioCommentsDispatcherConfiguration = studioCommentsDispatcherConfiguration;
            _commentsWriterContext = commentsWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _presentationWriterContext = presentationWriterContext;
            _textFileWriter = textFileWriter;
            _fileService = fileService;
            _commentBuilder = commentBuilder;
        }

        public void Execute()
        {
            if (_presentationWriterContext.IsModernComentsFeatureEnabled)
            {
                return;
            }

            // Comment parts that were read as translatable content are rewritten with the comments
            // configuration. Added comments left over then go to new parts, and that method checks
            // the write setting itself.
            if (_commentsWriterContext.FoundCommentsParagraphUnits)
            {
                _textFileWriter.WriteFile(_presentationWriterContext.CommentRelationships, _commentsDispatcherConfiguration);
                WriteCommentsOfSlidesWithoutComments();
                return;
            }

            // Without the setting, or with no added comments of either kind, the comment parts in
            // the package stay as they are.
            if (!_powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget ||
                (!_commentsWriterContext.ExistStudioComments() && !_commentsWriterContext.ExistFileLevelComments()))
            {
                return;
            }

            // The comment parts there are still need writing, with the comments added to them.
            if (_presentationWriterContext.CommentRelationships.Count > 0)
            {
                _textFileWriter.WriteFile(_presentationWriterContext.CommentRelationships, _studioCommentsDispatcherConfiguration);
            }

            WriteCommentsOfSlidesWithoutComments();
        }

        /// <summary>
        /// The comments the comment parts there are could not take go into new comment parts,
        /// one a slide; the slide's relationship to it is added when its relationships are written.
        /// </summary>
        private void WriteCommentsOfSlidesWithoutComments()
        {
            // This check is needed because the first branch of Execute reaches here without
            // testing the setting.
            if (!_powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget)
            {
                return;
            }

            foreach (var slideComments in _commentsWriterContext.GroupStudioCommentsByCorrespondingSlideId())
            {
                // Each group holds one slide's comments, so its first comment names the slide; a
                // group whose slide can't be matched is skipped and stays in the context.
                var slideRelationship = GetSlideRelationship(slideComments[0].CorrespondingSlideId);
                if (slideRelationship == null)
                {
                    continue;
                }

                // Both values are presentation-relative slide paths, and a match decides whether
                // the file-level comments join this part.
                var isFirstSlide = slideRelationship.Target == _presentationWriterContext.FirstSlideRelativePath;
                WriteCommentPart(slideRelationship.Target, slideComments, isFirstSlide);
                _firstSlideCommentsWritten |= isFirstSlide;
            }

            // If no group fell on the first slide, file-level comments still get a part there,
            // holding only them; nothing is written while the first slide's path is unknown.
            if (!_firstSlideCommentsWritten && _commentsWriterContext.ExistFileLevelComments() && _presentationWriterContext.FirstSlideRelativePath != null)
            {
                WriteCommentPart(_presentationWriterContext.FirstSlideRelativePath, new List<Comment>(), true);
            }
        }

        private void WriteCommentPart(string slideRelativePath, List<Comment> slideComments, bool withFileLevelComments)
        {
            // Example: "slides/slide3.xml" gives "slide3", and the part becomes
            // "commentslide3.xml".
            var slideName = Path.GetFileNameWithoutExtension(slideRelativePath);
            var commentAuthor = _commentsWriterContext.StudioAuthor;
            using (var textWriter = _fileService.Write(CreateCommentPartPath(slideName), Encoding.UTF8))
            {
                var markupWriter = new MarkupWriter(textWriter);
                markupWriter.WriteStandardXmlDeclaration();
                markupWriter.Write(CommentListStartTag);

                // Positions start over for each part. The author's next comment index is set
                // before each entry is built, and the position is advanced after it.
                _commentsWriterContext.ResetStudioCommentPosition();
                foreach (var studioComment in slideComments)
                {
                    _commentsWriterContext.SetNextCommentIndex(commentAuthor);
                    markupWriter.Write(_commentBuilder.CreateSegmentLevelCommentEntity(commentAuthor, studioComment));
                    _commentsWriterContext.IncrementStudioCommentPosition();
                    // Removing each written comment keeps it out of any later part.
                    _commentsWriterContext.RemoveStudioComment(studioComment);
                }

                if (withFileLevelComments)
                {
                    _commentsWriterContext.ResetFileLevelCommentPosition();
                    // A copy is walked because each comment is removed from the context as it is
                    // written.
                    foreach (var fileLevelComment in _commentsWriterContext.FileLevelComments.ToList())
                    {
                        _commentsWriterContext.SetNextCommentIndex(commentAuthor);
                        markupWriter.Write(_commentBuilder.CreateFileLevelCommentEntity(commentAuthor, fileLevelComment));
                        _commentsWriterContext.IncrementFileLevelCommentPosition();
                        _commentsWriterContext.RemoveFileLevelComment(fileLevelComment);
                    }
                }

                markupWriter.Write(CommentListEndTag);
            }

            // The name is added only after the part has been closed, so a failed write leaves it
            // unrecorded.
            _powerPointWriterContext.SlideNamesWithoutComments.Add(slideName);
        }

        /// <summary>
        /// The part is made in the unpacked package beside the comment authors part, as
        /// "comments/comment" and the slide name; it goes into the target with the parts not
        /// rewritten.
        /// </summary>
        private string CreateCommentPartPath(string slideName)
        {
            var commentPartPath = Path.Combine(_powerPointWriterContext.WriterInformation.ExtractedArchivePath,
                _powerPointWriterContext.GetPresentationFolder(), "comments", "comment" + slideName + ".xml");
            // The parent of the part's path is the "comments" folder, created the first time a
            // part is written there.
            var commentFolder = _fileService.GetDirectoryInfo(commentPartPath).Parent;
            if (!commentFolder.Exists)
            {
                commentFolder.Create();
            }

            return commentPartPath;
        }

        private Relationship GetSlideRelationship(string slideId)
        {
            // A null or unknown slide id gives null, and the caller then skips the group.
            if (slideId == null || !_presentationWriterContext.SlideIds.TryGetValue(slideId, out var slideRelationshipId))
            {
                return null;
            }

            // SlideRelationships is filled by PresentationPathsIdentifier.LoadPaths; the first
            // relationship with the matching id is taken.
            return _powerPointWriterContext.SlideRelationships.FirstOrDefault(relationship => relationship.Id == slideRelationshipId);
        }
    }
}
