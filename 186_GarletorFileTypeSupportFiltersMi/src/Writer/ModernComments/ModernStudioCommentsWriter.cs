/*
 * Creates new modern comment XML files for slides. One public entry point writes segment-level
 * comments only, and the other, for the first slide, writes optional segment-level comments
 * followed by all pending file-level comments. Both pass a callback to the private
 * CreateCommentFileForSlide, which builds the target path inside the extracted archive, ensures
 * its folder exists and opens a UTF-8 writer. It then emits the XML declaration and the p188:cmLst
 * root, runs the callback and closes the root. Each comment becomes markup through the static
 * CreateCommentEntity, which ModernFileLevelCommentListRoute also uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernStudioCommentsWriter
    {
        private readonly IFileService _fileService;
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly ModernCommentsWriterContext _commentsWriterContext;
        private readonly PresentationWriterContext _presentationWriterContext;

        public ModernStudioCommentsWriter(
            ModernCommentsWriterContext modernCommentsWriterContext,
            PowerPointWriterContext powerPointWriterContext,
            PresentationWriterContext presentationWriterContext,
            IFileService fileService)
        {
            _commentsWriterContext = modernCommentsWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
            _presentationWriterContext = presentationWriterContext;
            _fileService = fileService;
        }

        public void CreateCommentFileForSlide(string slideName, List<Comment> studioComments)
        {
            CreateCommentFileForSlide(slideName,
                markupWriter => { WriteSegmentLevelComments(studioComments, markupWriter); });
        }        

        /// <summary>
        /// A null studioComments means the first slide has no segment-level comments, so only
        /// file-level comments are written.
        /// </summary>
        public void CreateCommentFileForFirstSlide(string slideName, List<Comment> studioComments = null)
        {
            CreateCommentFileForSlide(slideName, markupWriter =>
            {
                if (studioComments != null)
                {
                    // add segment level comments for the first slide (if any)
                    WriteSegmentLevelComments(studioComments, markupWriter);
                }              

                WriteFileLevelComments(markupWriter);
            });
        }

        /// <summary>
        /// The callback writes the comments between the opening and closing root tags. The using
        /// block disposes the stream writer after the closing tag is written, and also if the
        /// callback throws.
        /// </summary>
        private void CreateCommentFileForSlide(string slideName, Action<MarkupWriter> writeCommentsToFile)
        {
            var commentFilePath = CreateCommentsFilePathForSlide(slideName);
            using (var streamWriter = _fileService.Write(commentFilePath, Encoding.UTF8))
            {                
                var markupWriter = new MarkupWriter(streamWriter);
                markupWriter.WriteStandardXmlDeclaration();
                markupWriter.Write(
                    "<p188:cmLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p188=\"http://schemas.microsoft.com/office/powerpoint/2018/8/main\">");
                
                writeCommentsToFile(markupWriter);

                markupWriter.Write(
                    $"</p188:cmLst>");
            }
        }

        private string CreateCommentsFilePathForSlide(string slideName)
        {                
            string targetArchiveFolderPath = _powerPointWriterContext.WriterInformation.ExtractedArchivePath;
            string presentationFolder = _powerPointWriterContext.GetPresentationFolder();
            // For slideName slide3, the relative path is comments/modernComment_slide3.xml under
            // the presentation folder, which is then joined to the extracted archive path.
            string relativePath = Path.Combine(presentationFolder, $@"comments/modernComment_{slideName}.xml");
            return BuildTargetFilePath(targetArchiveFolderPath, relativePath);
        }

        private string BuildTargetFilePath(string targetArchiveFolderPath, string relativePath)
        {
            string targetFilePath = Path.Combine(targetArchiveFolderPath, relativePath);
            EnsureTargetFolderExists(targetFilePath);
            return targetFilePath;
        }

        private void EnsureTargetFolderExists(string targetPath)
        {
            // GetDirectoryInfo is given the file path, so Parent is the folder that will hold the
            // file. That folder is created when it is missing so the writer can open the file.
            IDirectoryInfo targetDirectory = _fileService.GetDirectoryInfo(targetPath).Parent;
            if (!targetDirectory.Exists)
            {
                targetDirectory.Create();
            }
        }


        private void WriteFileLevelComments(MarkupWriter markupWriter)
        {
            // File-level comments attach to the first pair in SlideIds' enumeration order: its key
            // becomes the slide id, and its value, a relationship id, selects the creation id.
            var slideId = _presentationWriterContext.SlideIds.FirstOrDefault();
            var creationId = GetSlideCreationId(slideId.Value);
            // Unlike the route for existing files, this loop leaves the comments in the pending
            // collection.
            foreach (var comment in _commentsWriterContext.FileLevelComments)
            {
                comment.CorrespondingSlideId = slideId.Key;
                comment.SlideCreationId = creationId;
                var newCommentEntity = CreateCommentEntity(comment, _powerPointWriterContext.TargetLanguage.CultureInfo.Name);
                markupWriter.Write(newCommentEntity);
            }
        }

        private void WriteSegmentLevelComments(List<Comment> studioComments, MarkupWriter markupWriter)
        {
            foreach (var comment in studioComments)
            {
                // Each comment's CorrespondingSlideId has to be a key of SlideIds, and the
                // relationship id found there selects the slide creation id.
                var relationship = _presentationWriterContext.SlideIds[comment.CorrespondingSlideId];
                comment.SlideCreationId = GetSlideCreationId(relationship);
                var newCommentEntity = CreateCommentEntity(comment, _powerPointWriterContext.TargetLanguage.CultureInfo.Name);
                markupWriter.Write(newCommentEntity);
            }
        }        

        /// <summary>
        /// Returns null when no creation id is recorded for the relationship id, and string
        /// interpolation then writes an empty cId attribute.
        /// </summary>
        private string GetSlideCreationId(string relId)
        {
            if (_powerPointWriterContext.SlideCreationIds.ContainsKey(relId))
            {
                return _powerPointWriterContext.SlideCreationIds[relId];
            }

            return null;
        }

        public static string CreateCommentEntity(Comment studioComment, string targetLanguage)
        {
            // SecurityElement.Escape turns characters such as &, < and quotes into XML entities so
            // that the author id and text stay inside their attribute or element, e.g. Q&A becomes
            // Q&amp;A.
            string author = SecurityElement.Escape(studioComment.Author.Id);
            string created = CommentBuilder.CreateCommentDate(studioComment.Created);
            string commentText = SecurityElement.Escape(studioComment.Content);

            // Builds one p188:cm element: a pc:sldMkLst that names the slide by creation id and
            // slide id, then a txBody with a single paragraph and run tagged with the target
            // language.
            return $"<p188:cm id=\"{studioComment.Id}\" authorId=\"{author}\" created=\"{created}\" >" +
                      "<pc:sldMkLst xmlns:pc=\"http://schemas.microsoft.com/office/powerpoint/2013/main/command\">" +
                       "<pc:docMk/>" +
                       $"<pc:sldMk cId=\"{studioComment.SlideCreationId}\" sldId=\"{studioComment.CorrespondingSlideId}\"/>" +
                      "</pc:sldMkLst>" +
                      "<p188:txBody>" +
                        "<a:bodyPr/>" +
                        "<a:lstStyle/>" +
                        "<a:p>" +
                          "<a:r>" +
                            $"<a:rPr lang =\"{targetLanguage}\" />" +
                            $"<a:t>{commentText}</a:t>" +
                          "</a:r>" +
                        "</a:p>" +
                      "</p188:txBody>" +
                    "</p188:cm>";
        }
    }
}
