/*
 * Builds the preview page in phases set by the host's call order. SetFileProperties parses the
 * document's source file once into a fresh parser and keeps an HTML generator only when a skeleton
 * was found. ProcessParagraphUnit feeds each content unit's target to that generator by its group
 * id. FileComplete writes the page to the path that SetOutputProperties stored. A null generator
 * is the single flag for the unsupported case: units are then ignored and the fallback page is
 * written.
 */
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Helpers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewParser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview
{
    /// <summary>
    /// Writes the in-context preview of an MXliff document: the HTML skeleton it carries, with the
    /// span of each unit group filled with the group's content, the translation where there is one.
    /// A document without a skeleton gets the page that says the preview is not supported.
    /// </summary>
    internal class MXliffPreviewWriter : IBilingualWriter, INativeOutputSettingsAware
    {
        private readonly IOutputAdapter _outputAdapter;
        private readonly IFileService _fileService;
        private INativeOutputFileProperties _outputFileProperties;
        private MXliffPreviewParser _previewParser;
        private HtmlGenerator _htmlGenerator;

        public MXliffPreviewWriter(Container container)
        {
            _outputAdapter = container.Resolve<IOutputAdapter>();
            _fileService = container.Resolve<IFileService>();
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            var conversionProperties = fileInfo.FileConversionProperties;
            // The original file is preferred when it exists on disk. A null original path is
            // checked as an empty path, which does not exist as a file, so the input file is used
            // instead.
            var sourcePath = File.Exists(conversionProperties.OriginalFilePath ?? string.Empty) ? conversionProperties.OriginalFilePath : conversionProperties.InputFilePath;
            _previewParser = new MXliffPreviewParser();
            using (var reader = _fileService.Open(_outputAdapter.ExtractFile(sourcePath)))
            {
                // DTD declarations are skipped instead of processed while the file is read.
                reader.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                _previewParser.Parse(reader);
            }

            _htmlGenerator = _previewParser.IsPreviewSupported ? new HtmlGenerator(_previewParser.NodesMap, _previewParser.Skeleton) : null;
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (_htmlGenerator == null || paragraphUnit.IsStructure)
            {
                return;
            }

            // A unit with no contexts, an empty context list or no group id metadata on its first
            // context yields null and is not passed on. Only the first context is read.
            var groupId = paragraphUnit.Properties.Contexts?.Contexts.Count > 0 ? paragraphUnit.Properties.Contexts.Contexts[0].GetMetaData(MXliffConstants.GroupIdMetadata) : null;
            if (groupId != null)
            {
                _htmlGenerator.ProcessParagraphUnit(paragraphUnit.Target, groupId);
            }
        }

        public void FileComplete()
        {
            // Overwrites any existing file, and UTF8Encoding(false) writes no byte order mark.
            // _outputFileProperties must already have been set by SetOutputProperties.
            using (var writer = new StreamWriter(_outputFileProperties.OutputFilePath, false, new UTF8Encoding(false)))
            {
                if (_htmlGenerator != null)
                {
                    _htmlGenerator.SaveHtml(writer, true);
                }
                else
                {
                    new HtmlGenerator(null, null).SaveHtml(writer, false);
                }
            }
        }

        public void Complete()
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputFileProperties = properties;
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void Dispose()
        {
        }
    }
}
