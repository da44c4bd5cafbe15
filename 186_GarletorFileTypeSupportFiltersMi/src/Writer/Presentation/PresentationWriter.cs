/*
 * Writes the translated presentation part of a PowerPoint archive, but only when there is
 * something to change. Execute first checks whether any section paragraph units were collected,
 * whether alignment or directionality must change, whether either kind of comment exists in the
 * classic or modern comment contexts, and whether font mapping applies. If none of these holds,
 * the part is left untouched. Otherwise it builds the path of presentation.xml inside the
 * presentation folder and asks TargetFileWriter to rewrite it with the presentation dispatcher
 * configuration. A callback stores the markup writer in PresentationWriterContext, where routes
 * such as SectionWriterRoute write through it.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationWriter : IArchivePartWriter
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly CommentsWriterContext _commentsWriterContext;
        private readonly DrawingTextDirectionalitySetter _directionalitySetter;
        private readonly TargetFileWriter _targetFileWriter;
        private readonly PresentationDispatcherConfiguration _dispatcherConfiguration;
        private readonly ModernCommentsWriterContext _modernCommentsWriterContext;
        private readonly FontMappingRulesInterpreter _fontMappingInterpreter;

        public PresentationWriter(PowerPointWriterContext powerPointWriterContext,
            PresentationWriterContext presentationWriterContext,
            DrawingTextDirectionalitySetter directionalitySetter, TargetFileWriter targetFileWriter,
            PresentationDispatcherConfiguration dispatcherConfiguration,
            CommentsWriterContext commentsWriterContext,
            ModernCommentsWriterContext modernCommentsWriterContext,
            FontMappingRulesInterpreter fontMappingInterpreter)
        {
            _powerPointWriterContext = powerPointWriterContext;
            _presentationWriterContext = presentationWriterContext;
            _directionalitySetter = directionalitySetter;
            _targetFileWriter = targetFileWriter;
            _dispatcherConfiguration = dispatcherConfiguration;
            _commentsWriterContext = commentsWriterContext;
            _modernCommentsWriterContext = modernCommentsWriterContext;
            _fontMappingInterpreter = fontMappingInterpreter;
        }

        public void Execute()
        {
            // Each check is a separate reason to rewrite the part. For example, a presentation
            // with no sections but with file-level comments is still rewritten. A new kind of
            // change to presentation.xml needs a matching condition here, or it will be skipped.
            if (_presentationWriterContext.ParagraphUnits.Count == 0
                && !_directionalitySetter.ShouldChangeAlignmentAndDirectionality()
                && !_commentsWriterContext.ExistFileLevelComments()
                && !_commentsWriterContext.ExistStudioComments()
                && !_modernCommentsWriterContext.ExistFileLevelComments()
                && !_modernCommentsWriterContext.ExistStudioComments()
                && !_fontMappingInterpreter.CanApplyFontMapping())
            {
                return;
            }

            string presentationFolder = _powerPointWriterContext.GetPresentationFolder();

            string presentationFilePath =
                DetermineFilePathRelativeToArchive("presentation.xml", presentationFolder);

            // The first lambda joins the archive path supplied by TargetFileWriter with the
            // relative path. The last delegate hands the markup writer to the shared presentation
            // context.
            _targetFileWriter.WriteTargetFile(_powerPointWriterContext.WriterInformation,
                archivePath => Path.Combine(archivePath, presentationFilePath),
                _dispatcherConfiguration,
                markupWriter => { _presentationWriterContext.MarkupWriter = markupWriter; });
        }

        /// <summary>
        /// Execute always passes the literal "presentation.xml", so the rooted branch is not taken
        /// from there. A rooted path such as "/ppt/presentation.xml" would lose its leading
        /// separators and become "ppt/presentation.xml". A relative path is joined to the folder,
        /// so folder "ppt" gives ppt plus presentation.xml joined with the platform separator.
        /// </summary>
        private static string DetermineFilePathRelativeToArchive(string relativeFilePath,
            string presentationFolder)
        {
            string filePathRelativeToArchive;

            if (Path.IsPathRooted(relativeFilePath))
            {
                filePathRelativeToArchive =
                    relativeFilePath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
            else
            {
                filePathRelativeToArchive = Path.Combine(presentationFolder, relativeFilePath);
            }

            return filePathRelativeToArchive;
        }
    }
}
