/*
 * Produces a node tree preview for TTML input only. For any other extension it writes a notice
 * page to the output path, skips the base setup and ignores every paragraph unit. At completion it
 * disposes the writer. For TTML the base writer builds the file, and NodeTreePreviewTransformer
 * then rewrites that file in place.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Preview;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview
{
    internal class SubtitlesNodeTreePreviewWriter : SubtitlesWriter
    {
        /// <summary>
        /// Set in SetFileProperties and read by every later call to choose between the notice path
        /// and normal writing.
        /// </summary>
        private bool _isUnsupportedPreview;

        public SubtitlesNodeTreePreviewWriter(WriterService writerService, ParagraphWriterVisitor paragraphWriterVisitor) : base(writerService, paragraphWriterVisitor)
        {
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            var previewFileExtension = Path.GetExtension(fileInfo.FileConversionProperties.InputFilePath);

            // GetExtension includes the leading dot. When the check fails, the base setup is
            // skipped and the notice page is the whole output.
            if (!TtmlConstants.TtmlExtensions.Contains(previewFileExtension))
            {
                _isUnsupportedPreview = true;
                HelperService.CreateUnsupportedPreviewHtmlPage(OutputFileProperties.OutputFilePath, "Node tree preview is only supported for the TTML files.");
                return;
            }

            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
           if (_isUnsupportedPreview)
           {
               return;
           }

            base.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            if (_isUnsupportedPreview)
            {
                Dispose();
                return;
            }

            base.FileComplete();

            // Runs only after the base writer has finished the file, and reads from and writes to
            // the same path.
            NodeTreePreviewTransformer.Transform(OutputFileProperties.OutputFilePath, OutputFileProperties.OutputFilePath);
        }
    }
}
